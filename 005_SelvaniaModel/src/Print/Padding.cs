/*
 * Holds four page margins whose unit is set by the page that uses them. The one-value constructor
 * applies that value to all four sides.
 */
namespace Selvania.Model
{
    /// <summary>
    /// 页边距 (单位由所属页面决定: 小票为毫米, 标签为厘米)
    /// </summary>
    public class Padding
    {
        /// <summary>
        /// The parameterless constructor leaves every side at 0.
        /// </summary>
        public Padding() { }

        public Padding(double uniform) : this(uniform, uniform, uniform, uniform) { }

        public Padding(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }
}
