using System.Windows.Controls;
using System.Windows.Media;

namespace MelveLor.OrderList
{
    /// <summary>
    /// Tab.xaml 的交互逻辑
    /// </summary>
    public partial class Tab : UserControl
    {
        public Tab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 序号（对应 Pay 的值）
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelect { get; set; }

        /// <summary>
        /// 是否随尺寸变化
        /// </summary>
        public bool IsSizeChanged { get; set; }

        /// <summary>
        /// 图标宽度
        /// </summary>
        public double ImageWidth
        {
            get { return image.Width; }
            set { image.Width = value; }
        }

        /// <summary>
        /// 图标
        /// </summary>
        public ImageSource ImagePath
        {
            get { return image.Source; }
            set { image.Source = value; }
        }

        /// <summary>
        /// 文字
        /// </summary>
        public string LableContent
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public Brush GridBackground
        {
            get { return grid.Background; }
            set { grid.Background = value; }
        }
    }
}
