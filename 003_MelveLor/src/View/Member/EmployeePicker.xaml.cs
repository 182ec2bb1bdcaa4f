/*
 * Overlay for choosing an employee. Show adds it to PublicResources.MainGrid and Close removes it.
 * An EmployeePickerController built around this view is the data context, and Picked holds an
 * Action taking an Employee.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using System;
using System.Windows.Controls;

namespace MelveLor.View.Member
{
    /// <summary>
    /// EmployeePicker.xaml 的交互逻辑
    /// </summary>
    public partial class EmployeePicker : UserControl
    {
        public EmployeePicker()
        {
            InitializeComponent();
            this.DataContext = new ViewModel.Member.EmployeePickerController(this);
        }

        public void Show()
        {
            PublicResources.MainGrid.Children.Add(this);
        }
        public void Close()
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        public Action<Employee> Picked { get; set; }
    }
}
