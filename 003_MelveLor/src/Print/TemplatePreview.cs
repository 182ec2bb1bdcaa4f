/*
 * Base class for the template previews. Subclasses pass AllLabel and these three handlers to
 * PublicResources.findEle. Hover turns a label grey, a click keeps that label grey as the shared
 * PublicResources.SelectLabel, and leaving restores white unless the label is the selected one.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Print
{
    /// <summary>
    /// 小票模板预览的基类: 标签的悬停与选中高亮
    /// </summary>
    public class TemplatePreview : UserControl
    {
        public PrintEntity entity;

        /// <summary>
        /// Te_MouseDown walks this list to whiten every label, so a label missing from it keeps its
        /// grey background after another one is clicked.
        /// </summary>
        protected List<TextBlock> AllLabel = new List<TextBlock>();

        /// <summary>
        /// 选中标签: 其余标签恢复白色, 选中的标签变灰并记为 PublicResources.SelectLabel
        /// </summary>
        protected void Te_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Whitening every label first leaves the clicked label as the only grey one in this
            // preview.
            foreach (TextBlock item in AllLabel)
            {
                item.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
            TextBlock tb = sender as TextBlock;
            PublicResources.SelectLabel = tb;
            tb.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

        protected void Te_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock tb = sender as TextBlock;
            // The selected label stays grey when the pointer leaves it; only unselected labels go
            // back to white.
            if (PublicResources.SelectLabel != tb)
            {
                tb.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        protected void Te_MouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock tb = sender as TextBlock;
            tb.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }
    }
}
