/*
 * Kinds of layout block: paragraph, table, row, cell and line.
 */
namespace Selvania.Model
{
    public enum BlockType { Paragraph, Table, TableRow, TableCell, Line }
}
