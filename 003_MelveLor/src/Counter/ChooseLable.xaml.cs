/*
 * Selectable label item that shows text or, for index -2, an image instead. A click toggles its
 * chosen state, recolouring background and text from the four public colours, and when exclude is
 * true it unchooses every other ChooseLable in the same panel; ChooseItem is raised afterwards.
 * Hover swaps in a derived brush and leaving restores the saved one, so setChoose and setUnChoose
 * also refresh that saved brush. The colour fields are read only when a state is applied, so
 * changes take effect on the next choose or unchoose.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Input;

namespace MelveLor.Counter
{
    /// <summary>
    /// 类型项
    /// </summary>
    public partial class ChooseLable : UserControl
    {
        #region 外观
        /// <summary>
        /// 背景颜色
        /// </summary>
        private Brush backcolor;
        /// <summary>
        /// Write-only: sets the grid background directly without changing the chosen state; the
        /// next hover saves this brush and restores it on leave.
        /// </summary>
        public Brush backColor
        {
            set
            {
                grid.Background = value;
                backcolor = value;
            }
        }
        #endregion
        private bool isChoose = false;
        /// <summary>
        /// When false, clicking a chosen item keeps it chosen instead of unchoosing it, which
        /// together with exclude gives radio-button behaviour.
        /// </summary>
        public bool isRemoveSelected = true;
        /// <summary>
        /// 选择框内字体颜色。
        /// </summary>
        public System.Windows.Media.Color SelectWordColor = System.Windows.Media.Color.FromRgb(0xFF, 0xFF, 0xFF);
        /// <summary>
        /// 未选中项时字体颜色。
        /// </summary>
        public System.Windows.Media.Color UnSelectWordColor = System.Windows.Media.Color.FromRgb(0x00, 0x00, 0x00);
        /// <summary>
        /// 选择项颜色。
        /// </summary>
        public System.Windows.Media.Color SelectBackColor = System.Windows.Media.Color.FromRgb(48, 193, 122);
        /// <summary>
        /// 未选择颜色。
        /// </summary>  
        public System.Windows.Media.Color UnSelectBackColor = System.Windows.Media.Color.FromRgb(255, 255, 255);

        #region 其他对同类进行限制
        /// <summary>
        /// 同类的选择，是否排他（两个内容中只有一个是选中的）
        /// </summary>
        public bool exclude { get; set; }
        /// <summary>
        /// 父面板
        /// </summary>
        public Panel panel { get; set; }

        #endregion

        #region Constructor
        public ChooseLable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Index -2 marks an image-only item: the text is still stored but hidden, and clicks on it
        /// never change the chosen state.
        /// </summary>
        public ChooseLable(string str, int index)
        {
            InitializeComponent();
            this.label.Text = str;
            this.Index = index;
            if (index == -2)
            {
                label.Visibility = Visibility.Hidden;
                this.image.Visibility = Visibility.Visible;
            }
            else
            {
                label.Visibility = Visibility.Visible;
                this.image.Visibility = Visibility.Hidden;
            }
        }
        #endregion

        #region 属性
        private int chIndex;

        public int Index
        {
            get { return chIndex; }
            set { this.chIndex = value; }
        }

        /// <summary>
        /// Setting it runs setChoose or setUnChoose, so colours follow at once; reading has no side
        /// effect.
        /// </summary>
        public bool IsChoose
        {
            get { return isChoose; }
            set
            {
                isChoose = value;
                if (isChoose)
                {
                    setChoose();
                }
                else
                {
                    setUnChoose();
                }
            }

        }

        private object model;

        public object Model
        {
            get { return model; }
            set { model = value; }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 点击菜单项改变事件。
        /// </summary>
        public event EventHandler ChooseItem = null;
        #endregion

        #region 方法
        /// <summary>
        /// Also replaces oldBackground: the pointer is over the item during a click, so without
        /// this grid_MouseLeave would restore the colour saved on entry instead of the chosen one.
        /// </summary>
        public void setChoose()
        {
            isChoose = true;
            grid.Background = new SolidColorBrush(SelectBackColor);
            this.oldBackground = new System.Windows.Media.SolidColorBrush(SelectBackColor);
            label.Foreground = new SolidColorBrush(SelectWordColor);
        }
        /// <summary>
        /// Mirror of setChoose with the unchosen colours; chosen siblings get this call when
        /// exclude is set.
        /// </summary>
        public void setUnChoose()
        {
            isChoose = false;
            grid.Background = new SolidColorBrush(this.UnSelectBackColor);
            this.oldBackground = new System.Windows.Media.SolidColorBrush(UnSelectBackColor);
            label.Foreground = new SolidColorBrush(UnSelectWordColor);
        }
        #endregion

        /// <summary>
        /// Example: with isRemoveSelected true, clicking a chosen item unchooses it; with it false
        /// the item is chosen again and, under exclude, its siblings are unchosen. ChooseItem fires
        /// in every case, index -2 included.
        /// </summary>
        private void label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.Index != -2)
            {
                if (isChoose && isRemoveSelected)//如果已经是选中的，则改变为未选择
                {
                    this.setUnChoose();
                }
                else
                {
                    this.setChoose();
                    //同面板中的同类选取进行了限制
                    if (panel == null)
                    {
                        // panel is taken from the parent on the first exclusive click and then
                        // kept, so assigning it beforehand lets exclusion act on a different
                        // panel.
                        panel = this.Parent as Panel;
                    }
                    if (this.exclude)
                    {
                        // Children that are not ChooseLable are skipped.
                        foreach (object o in panel.Children)
                        {
                            if (o is ChooseLable)
                            {
                                ChooseLable cl = (ChooseLable)o;
                                if (cl != this)
                                {
                                    cl.setUnChoose();
                                }
                            }
                        }
                    }
                }
            }
            if (ChooseItem != null)
                this.ChooseItem(this, e);
        }

        private Brush oldBackground;
        /// <summary>
        /// The cast requires the current background to be a SolidColorBrush, since its colour is
        /// read.
        /// </summary>
        private void grid_MouseEnter(object sender, MouseEventArgs e)
        {
            oldBackground = grid.Background;
            grid.Background = new SolidColorBrush(PublicResources.GetDark((oldBackground as SolidColorBrush).Color, 30));

        }

        /// <summary>
        /// Restores whatever was saved on entry or by the latest setChoose or setUnChoose.
        /// </summary>
        private void grid_MouseLeave(object sender, MouseEventArgs e)
        {
            grid.Background = oldBackground;
        }
    }
}
