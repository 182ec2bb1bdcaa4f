using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 标签页面. 尺寸和边距单位为厘米
    /// </summary>
    public class PageInfoOfLabel : FontInfo
    {
        public PageInfoOfLabel()
        {
            PageWidth = 4;
            PageHeight = 3;
            PagePadding = new Padding(0.1);
            Blocks = new Dictionary<string, BlockInfoOfLabel>();
        }

        /// <summary>
        /// 宽 (厘米)
        /// </summary>
        public double PageWidth { get; set; }
        /// <summary>
        /// 高 (厘米)
        /// </summary>
        public double PageHeight { get; set; }
        /// <summary>
        /// 边距 (厘米)
        /// </summary>
        public Padding PagePadding { get; set; }
        /// <summary>
        /// 区块, 键为数据字段名 (Title, Taste, Barcode...)
        /// </summary>
        public Dictionary<string, BlockInfoOfLabel> Blocks { get; set; }
    }

    /// <summary>
    /// 标签上的一个区块 (文字或条码)
    /// </summary>
    public class BlockInfoOfLabel : FontInfo
    {
        /// <summary>
        /// 类型
        /// </summary>
        public BlockOfLabelType Type { get; set; }
        /// <summary>
        /// 内容 (条码为条码号)
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 左 (磅)
        /// </summary>
        public double Left { get; set; }
        /// <summary>
        /// 上 (磅)
        /// </summary>
        public double Top { get; set; }
        /// <summary>
        /// 宽 (厘米), 为空时占满可打印宽度
        /// </summary>
        public double? Width { get; set; }
        /// <summary>
        /// 高 (厘米)
        /// </summary>
        public double? Height { get; set; }
        /// <summary>
        /// 隐藏
        /// </summary>
        public bool IsHide { get; set; }
    }
}
