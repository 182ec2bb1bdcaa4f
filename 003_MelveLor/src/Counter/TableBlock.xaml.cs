/*
 * Shows one dining table from a CateringTableModel as a tile with its seat count, usage-state text
 * and name. Hovering tints the tile. Clicking selects it, clears selection on every sibling tile
 * in the same Panel, then raises SelectHandler. UnSelect restores the brushes captured at Loaded,
 * and a selected tile keeps its highlight when the mouse leaves. SetisShow hides a tile by moving
 * it far off-screen rather than removing it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


using Selvania.Model;

namespace MelveLor.Counter
{
    /// <summary>
    /// TableBlock.xaml 的交互逻辑
    /// </summary>
    public partial class TableBlock : UserControl
    {
        private CateringTableModel entity;
        private bool show = true;
        private Brush gridOldBursh;
        private Brush labelOldBursh;
        public TableBlock()
        {
            InitializeComponent();
        }
        public TableBlock(CateringTableModel _entity)
        {
            InitializeComponent();
            Entity = _entity;

        }


        public CateringTableModel Entity
        {
            get { return entity; }
            // Setting the entity redraws at once, so it must not be null. The parameterless
            // constructor leaves it unset until it is assigned.
            set { entity = value; Redraw(); }
        }


        public event EventHandler SelectHandler;

        private void Redraw()
        {
            label.Text = entity.sv_table_number + "人桌";
            // States other than these three leave label2's previous text unchanged.
            if (entity.sv_table_using_state == EnumTableUsingState.NoUsed)
            {
                label2.Text = "空闲";
            }
            else if (entity.sv_table_using_state == EnumTableUsingState.Used)
            {
                label2.Text = "正在使用中";
            }
            else if (entity.sv_table_using_state == EnumTableUsingState.Reservation)
            {
                label2.Text = "以开台等待点餐";
            }
            label1.Text = entity.sv_table_name;
        }
        private void Select()
        {
            grid.Background = new SolidColorBrush(Color.FromRgb(0xc9, 0xc9, 0xc9));
            label2.Foreground = label1.Foreground = label.Foreground = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0xff));
        }
        private void UnSelect()
        {
            // A selected tile keeps its highlight; only unselected tiles return to their original
            // brushes.
            if (!isselect)
            {
                grid.Background = gridOldBursh;
                // All three labels get label's original foreground, which grid_Loaded captured.
                label2.Foreground = label1.Foreground = label.Foreground = labelOldBursh;
            }
        }

        private void grid_MouseEnter(object sender, MouseEventArgs e)
        {
            Select();
        }

        private void grid_MouseLeave(object sender, MouseEventArgs e)
        {
            UnSelect();
        }

        private bool isselect;
        public bool IsSelect
        {
            get
            {
                return isselect;
            }
            set
            {
                isselect = value;
                if (isselect)
                {
                    // Parent must be a Panel whose children are all TableBlock. Each sibling's
                    // setter runs with false, which only restores its brushes, so the loop goes no
                    // deeper.
                    foreach (TableBlock item in (Parent as Panel).Children)
                    {
                        if (item != this)
                        {
                            item.IsSelect = false;
                        }
                    }
                    Select();
                }
                else
                {
                    UnSelect();
                }
            }
        }

        private void grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            IsSelect = true;
            // Selection is applied before subscribers are notified, so handlers already see
            // IsSelect as true.
            SelectHandler(this, e);
        }

        private void grid_Loaded(object sender, RoutedEventArgs e)
        {

            labelOldBursh = label.Foreground;
            gridOldBursh = grid.Background;
        }

        public bool Show
        {
            get { return show; }
            set
            {
                show = value;
            }
        }

        public void SetisShow(bool isShow)
        {
            Show = isShow;
            if (Show)
            {
                this.Margin = new Thickness(0, 0, 0, 0);
            }
            else
            {
                // The -10000 margin pushes the tile out of view while it stays among the parent's
                // children, so the selection loop still visits it.
                this.Margin = new Thickness(-10000, -10000, 0, 0);
            }
        }
    }
}
