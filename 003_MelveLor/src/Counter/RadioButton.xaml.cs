/*
 * Shows a row of equally wide ChooseLable options, filled from either a string list or an
 * int-keyed dictionary, and keeps one of them highlighted. Assigning ListData or ListDic rebuilds
 * the row from scratch, so jiange, the colours and isRemoveSelected must be set before that
 * assignment to reach the new items. Clicking an option clears the others, records its index and
 * text, and raises Select. Setting SelectIndex changes only the highlighting and does not raise
 * Select.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelveLor.Counter
{
    /// <summary>
    /// RadioButton.xaml 的交互逻辑
    /// </summary>
    public partial class RadioButton : UserControl {
		private string selectText;
        private List<string> listData = new List<string>();
        private Dictionary<int, string> listDic = new Dictionary<int, string>();
        Color SelectWordColor=Color.FromRgb(0xff,0xff,0xff),
UnSelectWordColor=Color.FromRgb(0x00,0x00,0x00),
SelectBackColor=Color.FromRgb(0x30,0xc1,0x7a),
UnSelectBackColor=Color.FromRgb(0xff,0xff,0xff);
        /// <summary>
        /// Gap before the first option and between neighbours. It is used both in the width formula
        /// and when advancing x.
        /// </summary>
        public double jiange = 2;
        public bool isRemoveSelected = false;
        /// <summary>
        /// With list data this is a position in the list. With dictionary data it is compared
        /// against keys, so it holds a key.
        /// </summary>
        private int selectIndex = 0;
        public RadioButton()
        {
            InitializeComponent();
            SelectWordColor = Color.FromRgb(0xff, 0xff, 0xff);
UnSelectWordColor = Color.FromRgb(0x00, 0x00, 0x00);
SelectBackColor = Color.FromRgb(0x30, 0xc1, 0x7a);
UnSelectBackColor = Color.FromRgb(0xff, 0xff, 0xff);
        }
        public List<string> ListData
        {
            get { return listData; }
            set
            {
                listData = value;
                Rearrange();
            }
        }

        public Dictionary<int, string> ListDic
        {
            get { return listDic; }
            set
            {
                listDic = value;
                RearrangeDic();
            }
        }
        
		private void Rearrange() {
		    fromgrid.Children.Clear();
            border.BorderBrush = new SolidColorBrush(UnSelectBackColor);
		    label.Visibility = Visibility.Hidden;
			double x = jiange;
			// Splits the width left after n+1 gaps evenly among the items. For example,
			// ActualWidth 300, jiange 2 and three items give (300 - 8) / 3 ≈ 97.3 each, placed at
			// x = 2, 101.3 and 200.7.
			double w = (ActualWidth - jiange * (listData.Count + 1)) / Convert.ToDouble(listData.Count);
            for (int i = 0; i < listData.Count; i++)
            {
				// The list position becomes the item's Index, which selectIndex and SelectIndex
				// are compared against.
				ChooseLable v = new ChooseLable(listData[i],i);

				if(i==listData.Count-1)
                v.Margin = new Thickness(x, 2, 2, 2);
              
                else v.Margin = new Thickness(x, 2, 0, 2);
				// Returning here keeps items already added but drops the current one and all later
				// ones. Before layout, ActualWidth is 0, so two items give w = (0 - 6) / 2 = -3
				// and the row stays empty.
				if(w<0)
                {
					return;
                }
				v.Width = w;
				v.Height = Height;
				x += w;
				x += jiange;
				v.label.Margin = new Thickness(0,0,0,0);
				v.ChooseItem += new EventHandler(Lable_ChooseItem);
				v.HorizontalAlignment = HorizontalAlignment.Left;
				v.VerticalAlignment = VerticalAlignment.Top;
				v.SelectBackColor = SelectBackColor;
				v.SelectWordColor = SelectWordColor;
				v.UnSelectBackColor = UnSelectBackColor;
				v.UnSelectWordColor = UnSelectWordColor;
                v.isRemoveSelected = isRemoveSelected;
                label.Padding = new Thickness(0, 0, 0, 0);
				fromgrid.Children.Add(v);
				if (i == selectIndex) v.setChoose();
			}
		}

        /// <summary>
        /// 根据后台传来数据进行绑定
        /// </summary>
        private void RearrangeDic() {
		    fromgrid.Children.Clear();
            border.BorderBrush = new SolidColorBrush(UnSelectBackColor);
            label.Visibility = Visibility.Hidden;
			double x = jiange;
			double w = (ActualWidth - jiange * (ListDic.Count + 1)) / Convert.ToDouble(ListDic.Count);
            int i = 0;
            foreach (KeyValuePair<int, string> kvp in ListDic)
            {
				// Here the dictionary key becomes the Index, not the position. Only the counter i
				// follows position, and it decides which item gets the right margin.
				ChooseLable v = new ChooseLable(kvp.Value,kvp.Key);

				if(i==ListDic.Count-1)
                v.Margin = new Thickness(x, 2, 2, 2);
              
                else v.Margin = new Thickness(x, 2, 0, 2);
				if(w<0)
                {
					return;
                }
				v.Width = w;
				v.Height = Height;
				x += w;
				x += jiange;
				v.label.Margin = new Thickness(0,0,0,0);
				v.ChooseItem += new EventHandler(Lable_ChooseItem);
				v.HorizontalAlignment = HorizontalAlignment.Left;
				v.VerticalAlignment = VerticalAlignment.Top;
				v.SelectBackColor = SelectBackColor;
				v.SelectWordColor = SelectWordColor;
				v.UnSelectBackColor = UnSelectBackColor;
				v.UnSelectWordColor = UnSelectWordColor;
                v.isRemoveSelected = isRemoveSelected;
				fromgrid.Children.Add(v);
				if (kvp.Key == selectIndex) v.setChoose();
                i++;
			}
		}

		public event EventHandler Select;

		/// <summary>
		/// Attached to every option. It clears all other options, then stores the clicked option's
		/// Index and text before raising Select, so subscribers can already read the updated
		/// SelectIndex and SelectText.
		/// </summary>
		private void Lable_ChooseItem(object sender, EventArgs e) {
			foreach (var c in fromgrid.Children) {
				if (c is ChooseLable) {
					ChooseLable cl = (ChooseLable)c;
					if (sender != c) {
						cl.setUnChoose();
					}
				}
			}
			ChooseLable l=(ChooseLable)sender;

		    selectIndex = l.Index;
			//选选的字符串
			selectText = l.label.Text.ToString();
			if (Select != null) {
				Select(this, e);
			}
		}

        public int SelectIndex
        {
            get { return selectIndex; }
            set
            {
                selectIndex = value;
                foreach (var c in fromgrid.Children)
                {
                    if (c is ChooseLable)
                    {
                        ChooseLable cl = (ChooseLable)c;
                        // Matching is by Index, so with dictionary data the value must be a key. A
                        // value that matches nothing leaves every option unselected.
                        if (cl.Index == selectIndex)
                        {
                            cl.setChoose();
                        }else{
                            cl.setUnChoose(); 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set only by a click. It stays null until the first click, even if an option was
        /// highlighted through selectIndex during a rebuild.
        /// </summary>
        public string SelectText
        {
            get { return selectText; }
           
        }
    }
}
