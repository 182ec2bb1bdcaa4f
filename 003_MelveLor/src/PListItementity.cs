/*
 * A plain data holder for a list row, with default values used when the parameterless constructor
 * is called.
 */
namespace MelveLor
{
    public class PListItementity
    {
        public int Id = 1;
        public string ItemName = "默认名称";
        public int count = 10;

        public PListItementity()
        { }

        /// <summary>
        /// The arguments come in the order name, count, id, not the field order.
        /// </summary>
        public PListItementity(string ItemName, int count,int Id)
        {
            this.ItemName = ItemName;
            this.count = count;
            this.Id = Id;
        }
    }
}
