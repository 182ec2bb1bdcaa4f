/*
 * Draws a CODE128 barcode as a WPF element. The constructor encodes the text once with ZXing's
 * Code128Writer into a module array and sizes the element at 1.5 units per module. OnRender then
 * paints each run of black modules as one rectangle, scaled to the element's actual size.
 */
using System.Windows;
using System.Windows.Media;

namespace MelveLor.Print
{
    /// <summary>
    /// 条形码控件 (CODE128), 按控件大小画出条码
    /// </summary>
    public class Barcode : FrameworkElement
    {
        /// <summary>
        /// 每个条码模块 (最窄的条或空) 的宽度
        /// </summary>
        private const double ModuleWidth = 1.5;

        /// <summary>
        /// 编码后的模块, true 为黑条
        /// </summary>
        private readonly bool[] modules;

        /// <summary>
        /// 条码内容
        /// </summary>
        public string Code { get; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="code">条码内容</param>
        /// <param name="height">条码高度</param>
        public Barcode(string code, double height)
        {
            Code = code;
            // A null or empty code gives zero modules, so the width becomes 0 and OnRender returns
            // without drawing.
            modules = string.IsNullOrEmpty(code) ? new bool[0] : new ZXing.OneD.Code128Writer().encode(code);
            // For example, 200 modules give a width of 300.
            Width = modules.Length * ModuleWidth;
            Height = height;
            HorizontalAlignment = HorizontalAlignment.Left;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (modules.Length == 0) return;
            // Each module gets an equal share of the rendered width, so a stretched element scales
            // every bar evenly; 200 modules in 400 px give 2 px each.
            double unit = ActualWidth / modules.Length;
            for (int i = 0; i < modules.Length; i++)
            {
                if (!modules[i]) continue;
                // 相邻的黑条合并成一个矩形
                int start = i;
                while (i + 1 < modules.Length && modules[i + 1]) i++;
                // After the inner loop, i is the last black module of the run, so the rectangle
                // covers i - start + 1 modules and the for loop resumes after the run.
                drawingContext.DrawRectangle(Brushes.Black, null, new Rect(start * unit, 0, (i - start + 1) * unit, ActualHeight));
            }
        }
    }
}
