/*
 * Builds a clickable tab item in code from an optional icon and a label. A mouse press raises
 * Select with the item as sender. Set_Select and Set_Un_Select switch the label between green and
 * gray and swap the icon between its 2.png and 1.png file. Which item is selected is left to
 * whoever handles Select.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MelveLor.Member;

namespace MelveLor.View.Controls
{
    /// <summary>
    /// 标签菜单项: 图标 + 文字, 点击时选中
    /// </summary>
    /// <remarks>
    /// 图标名以 1.png 结尾为未选中, 以 2.png 结尾为选中 (如 会员列表1.png / 会员列表2.png).
    /// </remarks>
    public class TabMenuItem : UserControl, ITabMenuItem
    {
        private readonly string imageUri;
        private readonly Image image;
        private readonly TextBlock label;

        /// <summary>
        /// 点击选中
        /// </summary>
        public event EventHandler Select;

        /// <param name="imageUri">图标 (可为空)</param>
        /// <param name="name">名称</param>
        public TabMenuItem(string imageUri, string name)
        {
            this.imageUri = imageUri;
            image = new Image { Width = 20, Height = 20, Margin = new Thickness(0, 0, 6, 0), VerticalAlignment = VerticalAlignment.Center };
            label = new TextBlock { Text = name, FontSize = 16, VerticalAlignment = VerticalAlignment.Center, Foreground = Brushes.Gray };
            var panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(15, 10, 15, 10) };
            // With no image path, the icon is left out of the panel and SetImage returns at once.
            if (!string.IsNullOrEmpty(imageUri)) panel.Children.Add(image);
            panel.Children.Add(label);
            Content = panel;
            // A transparent but non-null background makes the whole padded area respond to clicks,
            // not just the text and icon.
            Background = Brushes.Transparent;
            Cursor = Cursors.Hand;
            // Starts in the unselected state: gray label and the 1.png icon.
            SetImage(false);
            // Any mouse button raises Select; nothing here changes the highlight, so the handler
            // must call Set_Select or Set_Un_Select.
            MouseDown += (s, e) => Select?.Invoke(this, e);
        }

        /// <summary>
        /// 显示的文字
        /// </summary>
        public string LabelContent
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Get_Name()
        {
            // Returns the current label text, so a changed LabelContent changes this name too.
            return label.Text;
        }

        /// <summary>
        /// 设为选中
        /// </summary>
        public void Set_Select()
        {
            label.Foreground = new SolidColorBrush(Color.FromRgb(48, 193, 122));
            SetImage(true);
        }

        /// <summary>
        /// 设为未选中
        /// </summary>
        public void Set_Un_Select()
        {
            label.Foreground = Brushes.Gray;
            SetImage(false);
        }

        private void SetImage(bool selected)
        {
            if (string.IsNullOrEmpty(imageUri)) return;
            var uri = imageUri;
            // Only names ending in 1.png or 2.png are switched, by cutting the last five
            // characters. For example, "tab1.png" becomes "tab2.png" when selected. Other names
            // load the same file in both states.
            if (uri.EndsWith("1.png") || uri.EndsWith("2.png"))
                uri = uri.Substring(0, uri.Length - 5) + (selected ? "2.png" : "1.png");
            // RelativeOrAbsolute lets the icon path be either a relative or an absolute URI.
            image.Source = new BitmapImage(new Uri(uri, UriKind.RelativeOrAbsolute));
        }
    }
}
