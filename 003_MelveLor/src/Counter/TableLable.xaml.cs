/*
 * Shows one dining region from a CateringRegionModel as a clickable label. It has a hover
 * highlight, and the brushes saved at Loaded are restored by UnSelect unless the label is
 * selected. Selection is exclusive among the sibling labels in the parent Panel. Clicking selects
 * the label, then raises SelectHandler if anyone listens.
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
    /// TableLable.xaml 的交互逻辑
    /// </summary>
    public partial class TableLable : UserControl
    {
        private CateringRegionModel entity;

        private Brush gridOldBursh;
        private Brush labelOldBursh;
        public TableLable(CateringRegionModel _entity)
        {
            InitializeComponent();
            Entity = _entity;
        }


        public CateringRegionModel Entity
        {
            get { return entity; }
            // Redraws immediately, so a null entity would fail inside Redraw.
            set { entity = value; Redraw(); }
        }

        public event EventHandler SelectHandler;

        public void Redraw()
        {

            label.Text = entity.sv_region_name;
        }
        public void Select()
        {
            grid.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x66, 0x66));
            label.Foreground = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0xff));
        }
        public void UnSelect()
        {
            // Moving the mouse away does not clear the highlight of the selected label.
            if (!isSelect)
            {
                grid.Background = gridOldBursh;
                label.Foreground = labelOldBursh;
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

        private bool isSelect;
        public bool IsSelect
        {
            get
            {
                return isSelect;
            }
            set
            {
                isSelect = value;
                if (isSelect)
                {
                    // Every child of the parent Panel must be a TableLable, or the cast in this
                    // loop throws. Siblings set to false only restore their brushes.
                    foreach (TableLable item in (Parent as Panel).Children)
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
            // Raised only after the selection and highlight are in place.
            if (SelectHandler != null)
                SelectHandler(this, e);
        }

        private void grid_Loaded(object sender, RoutedEventArgs e)
        {
            labelOldBursh = label.Foreground;
            gridOldBursh = grid.Background;
        }
    }
}
