/*
 * Shows one employee as a tile with a name and a photo, and lets a quick click toggle a selection
 * mark. Setting the model redraws the label at once, while the photo is downloaded and resized off
 * the UI thread and then applied on it. The three mouse handlers share the down timestamp: a press
 * records it, any movement zeroes it, and a release toggles the mark only when the press was short
 * and unbroken. IsSelect lets callers set the mark directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MelveLor.common;
using Selvania.Common;
using Selvania.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Selvania.BLL;
using Selvania.Model.Constant;
using System.Net.Sockets;

namespace MelveLor.cashier
{
    /// <summary>
    /// Employees.xaml 的交互逻辑
    /// </summary>
    public partial class Employees : UserControl
    {
        private EmployeeModel _employeeModel;

        public Employees()
        {
            InitializeComponent();
        }

        public Employees(EmployeeModel employeeModel)
        {
            InitializeComponent();
            EmployeeModel = employeeModel;
        }

        private EmployeeModel EmployeeModel
        {
            get { return _employeeModel; }
            // Assigning the model always runs Redraw, so the parameterized constructor shows the
            // employee right away.
            set
            {
                _employeeModel = value;
                Redraw();
            }
        }

        /// <summary>
        /// 重绘
        /// </summary>
        public void Redraw()
        {
            label.Text = _employeeModel.sv_employee_name;
            if (!string.IsNullOrEmpty(_employeeModel.sv_employee_photo))
            {
                // The download runs on a worker thread, and only the brush assignment is sent back
                // to the dispatcher, since WPF objects must be touched on their own thread. A
                // failed load leaves the previous image in place.
                ThreadHelper.QueueUserWorkItem(() =>
                {
                    ResultInfo<Uri> result = ImageHelper.LoadImage(Global.ImagesUrl + _employeeModel.sv_employee_photo,
                        stream => ImageHelper.ResizeImage(stream, 70, 70));
                    DispatcherHelper.Invoke(() =>
                    {
                        if (result.IsSucc) imageBrush.ImageSource = new BitmapImage(result.Data);
                    });
                });
            }
        }

        long down = 0;

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
           down = PublicResources.TimeStamp();
        }

        bool isselect = false;
        public bool IsSelect
        {
            get { return isselect; }
            set
            {
                isselect = value;
                if (!isselect)
                {
                    image.Visibility = Visibility.Hidden;
                }
                else
                {
                    image.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// 单机观察
        /// </summary>
        private void Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A release counts as a click only if the press is still recorded (nonzero) and fewer
            // than 150 TimeStamp units have passed; e.g. down at 1000 and release at 1100 toggles,
            // while release at 1200 does not.
            if (PublicResources.TimeStamp() - down < 150 && down != 0)
            {
                if (image.Visibility == Visibility.Visible)
                {
                    image.Visibility = Visibility.Hidden;
                    isselect = false;
                }
                else
                {
                    image.Visibility = Visibility.Visible;
                    isselect = true;
                }
            }
        }
        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            down = 0;
        }
    }
}
