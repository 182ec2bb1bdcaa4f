/*
 * Cycles a list of images in one Image control every five seconds while the control is loaded.
 * Setting Images jumps straight to the first picture. A null or empty list clears the picture.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace MelveLor.View.Controls
{
    /// <summary>
    /// 轮播图
    /// </summary>
    public class Slideshow : UserControl
    {
        private readonly Image image;
        private readonly DispatcherTimer timer;
        private List<ImageSource> images = new List<ImageSource>();
        private int index;

        public Slideshow()
        {
            image = new Image { Stretch = Stretch.Uniform };
            Content = image;
            timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
            timer.Tick += (s, e) => Next();
            // The timer runs only while the control is in the visual tree and restarts when it is
            // loaded again.
            Loaded += (s, e) => timer.Start();
            Unloaded += (s, e) => timer.Stop();
        }

        /// <summary>
        /// 轮播的图片
        /// </summary>
        public List<ImageSource> Images
        {
            get { return images; }
            set
            {
                // A null list is replaced with an empty one, so Next never has to check for null.
                images = value ?? new List<ImageSource>();
                // Starting at -1 makes the Next call below show index 0 straight away.
                index = -1;
                Next();
            }
        }

        private void Next()
        {
            if (images.Count == 0)
            {
                image.Source = null;
                return;
            }
            // The index wraps around, so with 3 images it runs 0, 1, 2, 0.
            index = (index + 1) % images.Count;
            image.Source = images[index];
        }
    }
}
