/*
 * A row in a list of selected dishes that shows the dish name and its remaining and selected
 * counts from a DishesItemEntity. Assigning entity redraws the labels. IsSelete switches the
 * background between light grey and white. Clicking the grid raises Z_Cancel with the row as
 * sender, and clicking label1 raises Z_MouseDown with the entity as sender. Print mode hides both
 * count labels.
 */
using MelveLor.Counter;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.OutOfSomething
{
	/// <summary>
	/// OutProductItem.xaml 的交互逻辑
	/// </summary>
	public partial class OutProductItem : UserControl, IEvent
	{
		#region Constructor

		public OutProductItem(DishesItemEntity e, bool IsPrint = false)
		{
			this.InitializeComponent();
            if (IsPrint) {
                label1.Visibility = System.Windows.Visibility.Hidden;
                label2.Visibility = System.Windows.Visibility.Hidden;
            }
            // Assigned after InitializeComponent because the setter calls Redraw, which writes to
            // the labels.
            entity = e;
		}

		/// <summary>
		/// Leaves entity null, so Redraw does not run and the labels keep their XAML content.
		/// </summary>
		public OutProductItem()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Prop

		private DishesItemEntity _entity = null;
		public DishesItemEntity entity
		{
			set
			{
				this._entity = value;
				this.Redraw();
			}
			get { return _entity; }
		}

		private bool isSelete = false;
		public bool IsSelete
		{
			get { return isSelete; }
			set
			{
				isSelete = value;
				if (isSelete)
				{
					this.grid.Background = new SolidColorBrush(Color.FromRgb(0xEE, 0xEE, 0xEE));
				}
				else
				{
					this.grid.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
				}
			}
		}

		#endregion

		/// <summary>
		/// 刷新UI
		/// </summary>
		private void Redraw()
		{
			// Requires entity and its info to be non-null.
			this.label.Text = this.entity.info.sv_p_name;
			this.label1.Text = this.entity.info.sv_select_remaining + "";
			this.label2.Text = this.entity.info.sv_select_count + "";
		}

		#region MyRegion
		public event EventHandler Z_Cancel;
		#endregion
		private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
		{
            // Marking the click handled keeps it from reaching parent elements.
            e.Handled = true;
			if (this.Z_Cancel != null)
				this.Z_Cancel(this, e);
		}

		public event EventHandler Z_MouseDown;

		private void label1_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (this.Z_MouseDown != null)
			{
				// The entity is passed as sender, so handlers get the dish data rather than the
				// row.
				this.Z_MouseDown(this.entity, e);
			}
		}
	}
}
