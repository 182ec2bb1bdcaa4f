using System.Windows;

namespace MelveLor.Counter
{
    /// <summary>
    /// 纵向列表（购物车）中的一行
    /// </summary>
    public interface ILongitudinalListItem
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        bool IsSelect { get; set; }

        /// <summary>
        /// 获取行对应的界面元素
        /// </summary>
        /// <returns></returns>
        UIElement GetElement();
    }
}
