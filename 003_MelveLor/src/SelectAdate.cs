using Selvania.Common;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace MelveLor
{
    public class SelectAdate : UserControl, IComponentConnector
    {
        private bool yearVisibility;

        private bool mothVisibility;

        private bool dayVisibility;

        private bool isShortDate;

        private DateTime timeValue;

        internal Grid mainGrid;

        internal ColumnDefinition colYear;

        internal ColumnDefinition colMoth;

        internal ColumnDefinition colDay;

        internal ColumnDefinition colSplit;

        internal ColumnDefinition colhh;

        internal ColumnDefinition colmm;

        internal ColumnDefinition colss;

        internal TextBlock yyu;

        internal TextBlock MMu;

        internal TextBlock ddu;

        internal TextBlock hhu;

        internal TextBlock mmu;

        internal TextBlock ssu;

        internal TextBlock yyd;

        internal TextBlock MMd;

        internal TextBlock ddd;

        internal TextBlock hhd;

        internal TextBlock mmd;

        internal TextBlock ssd;

        internal TextBox yy;

        internal TextBox MM;

        internal TextBox DD;

        internal TextBox hh;

        internal TextBox mm;

        internal TextBox ss;

        internal Z_Button btnOk;

        internal Z_Button cancel;

        private bool _contentLoaded;

        public bool YearVisibility
        {
            get
            {
                return yearVisibility;
            }
            set
            {
                yearVisibility = value;
                if (!yearVisibility)
                {
                    colYear.Width = new GridLength(0.0);
                    mainGrid.Width -= 100.0;
                }
            }
        }

        public bool MothVisibility
        {
            get
            {
                return mothVisibility;
            }
            set
            {
                mothVisibility = value;
                if (!mothVisibility)
                {
                    colMoth.Width = new GridLength(0.0);
                    mainGrid.Width -= 100.0;
                }
            }
        }

        public bool DayVisibility
        {
            get
            {
                return dayVisibility;
            }
            set
            {
                dayVisibility = value;
                if (!dayVisibility)
                {
                    colDay.Width = new GridLength(0.0);
                    mainGrid.Width -= 100.0;
                }
            }
        }

        public bool IsShortDate
        {
            get
            {
                return isShortDate;
            }
            set
            {
                isShortDate = value;
                if (isShortDate)
                {
                    colmm.Width = new GridLength(0.0);
                    colhh.Width = new GridLength(0.0);
                    colss.Width = new GridLength(0.0);
                    colSplit.Width = new GridLength(0.0);
                    mainGrid.Width -= 400.0;
                }
            }
        }

        public DateTime TimeValue
        {
            get
            {
                return timeValue;
            }
            set
            {
                timeValue = value;
                yy.Text = timeValue.Year.ToString();
                MM.Text = timeValue.Month.ToString();
                DD.Text = timeValue.Day.ToString();
                hh.Text = timeValue.Hour.ToString();
                mm.Text = timeValue.Minute.ToString();
                ss.Text = timeValue.Second.ToString();
            }
        }

        public SelectAdate()
        {
            InitializeComponent();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            yy.Text = Convert.ToString(PublicResources.ToInt32(yy.Text) + 1);
        }

        private void Grid_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            yy.Text = Convert.ToString(PublicResources.ToInt32(yy.Text) - 1);
        }

        private void Grid_MouseDown_2(object sender, MouseButtonEventArgs e)
        {
            MM.Text = Convert.ToString(PublicResources.ToInt32(MM.Text) + 1);
        }

        private void Grid_MouseDown_3(object sender, MouseButtonEventArgs e)
        {
            MM.Text = Convert.ToString(PublicResources.ToInt32(MM.Text) - 1);
        }

        private void Grid_MouseDown_4(object sender, MouseButtonEventArgs e)
        {
            if (DateTime.DaysInMonth(PublicResources.ToInt32(yy.Text), PublicResources.ToInt32(MM.Text)) > PublicResources.ToInt32(DD.Text))
            {
                DD.Text = Convert.ToString(PublicResources.ToInt32(DD.Text) + 1);
            }
        }

        private void Grid_MouseDown_5(object sender, MouseButtonEventArgs e)
        {
            DD.Text = Convert.ToString(PublicResources.ToInt32(DD.Text) - 1);
        }

        private void Grid_MouseDown_6(object sender, MouseButtonEventArgs e)
        {
            hh.Text = Convert.ToString(PublicResources.ToInt32(hh.Text) + 1);
        }

        private void Grid_MouseDown_7(object sender, MouseButtonEventArgs e)
        {
            hh.Text = Convert.ToString(PublicResources.ToInt32(hh.Text) - 1);
        }

        private void Grid_MouseDown_8(object sender, MouseButtonEventArgs e)
        {
            mm.Text = Convert.ToString(PublicResources.ToInt32(mm.Text) + 1);
        }

        private void Grid_MouseDown_9(object sender, MouseButtonEventArgs e)
        {
            mm.Text = Convert.ToString(PublicResources.ToInt32(mm.Text) - 1);
        }

        private void Grid_MouseDown_10(object sender, MouseButtonEventArgs e)
        {
            ss.Text = Convert.ToString(PublicResources.ToInt32(ss.Text) + 1);
        }

        private void Grid_MouseDown_11(object sender, MouseButtonEventArgs e)
        {
            ss.Text = Convert.ToString(PublicResources.ToInt32(ss.Text) - 1);
        }

        private void yy_TextChanged(object sender, TextChangedEventArgs e)
        {
            if ((sender as TextBox).Name == "yy")
            {
                yyu.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) + 1).ToString();
                yyd.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) - 1).ToString();
            }
            if ((sender as TextBox).Name == "MM")
            {
                MMu.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) + 1).ToString();
                MMd.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) - 1).ToString();
            }
            if ((sender as TextBox).Name == "DD")
            {
                ddu.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) + 1).ToString();
                ddd.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) - 1).ToString();
            }
            if ((sender as TextBox).Name == "hh")
            {
                hhu.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) + 1).ToString();
                hhd.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) - 1).ToString();
            }
            if ((sender as TextBox).Name == "mm")
            {
                mmu.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) + 1).ToString();
                mmd.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) - 1).ToString();
            }
            if ((sender as TextBox).Name == "ss")
            {
                ssu.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) + 1).ToString();
                ssd.Text = (PublicResources.ToInt32((sender as TextBox).Text.ToString()) - 1).ToString();
            }
            try
            {
                if (((sender as TextBox).Name == "hh") || ((sender as TextBox).Name == "mm") || ((sender as TextBox).Name == "ss"))
                {
                    if (!Regex.IsMatch((sender as TextBox).Text, "^[0-5]?[0-9]$"))
                    {
                        (sender as TextBox).Text = "0";
                    }
                }
                else
                {
                    if (PublicResources.ToInt32((sender as TextBox).Text) < 1)
                    {
                        (sender as TextBox).Text = "1";
                    }
                }


                if ((sender as TextBox).Name == "MM" && PublicResources.ToInt32((sender as TextBox).Text) > 12)
                    (sender as TextBox).Text = "12";

                if (((sender as TextBox).Name == "mm") || ((sender as TextBox).Name == "ss"))
                {
                    if (PublicResources.ToInt32((sender as TextBox).Text) > 59)
                        (sender as TextBox).Text = "59";
                }

                if ((sender as TextBox).Name == "hh" && PublicResources.ToInt32((sender as TextBox).Text) > 23)
                    (sender as TextBox).Text = "23";

                if ((sender as TextBox).Name == "DD")
                {
                    if (DateTime.DaysInMonth(PublicResources.ToInt32(yy.Text), PublicResources.ToInt32(MM.Text)) <
                        PublicResources.ToInt32(DD.Text))
                    {
                        DD.Text = Convert.ToString(DateTime.DaysInMonth(PublicResources.ToInt32(yy.Text), PublicResources.ToInt32(MM.Text)));
                    }
                }
                if ((sender as TextBox).Name == "yy" || (sender as TextBox).Name == "MM")
                {
                    if (yy != null && MM != null && DD != null)
                    {
                        if (DateTime.DaysInMonth(PublicResources.ToInt32(yy.Text), PublicResources.ToInt32(MM.Text)) < PublicResources.ToInt32(DD.Text))
                        {
                            DD.Text = (DateTime.DaysInMonth(PublicResources.ToInt32(yy.Text), PublicResources.ToInt32(MM.Text))).ToString();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void yy_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta > 0)
            {
                (sender as TextBox).Text = Convert.ToString(PublicResources.ToInt32((sender as TextBox).Text) + 1);

            }
            else
            {
                (sender as TextBox).Text = Convert.ToString(PublicResources.ToInt32((sender as TextBox).Text) - 1);
            }
            yy_TextChanged(sender, null);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            PublicResources.remove(this);
        }

        public event EventHandler Z_OK;

        public void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            Z_OK(yy.Text + "-" + MM.Text + "-" + DD.Text + " " + hh.Text + ":" + mm.Text + ":" + ss.Text, e);

            PublicResources.remove(this);
        }

        [DebuggerNonUserCode]
        [CompilerGenerated]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/MelveLor;component/selectadate.xaml", UriKind.Relative);
                System.Windows.Application.LoadComponent(this, resourceLocator);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [CompilerGenerated]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [CompilerGenerated]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.mainGrid = (Grid)target;
                    break;
                case 2:
                    this.colYear = (ColumnDefinition)target;
                    break;
                case 3:
                    this.colMoth = (ColumnDefinition)target;
                    break;
                case 4:
                    this.colDay = (ColumnDefinition)target;
                    break;
                case 5:
                    this.colSplit = (ColumnDefinition)target;
                    break;
                case 6:
                    this.colhh = (ColumnDefinition)target;
                    break;
                case 7:
                    this.colmm = (ColumnDefinition)target;
                    break;
                case 8:
                    this.colss = (ColumnDefinition)target;
                    break;
                case 9:
                    ((Grid)target).MouseDown += this.Grid_MouseDown;
                    break;
                case 10:
                    this.yyu = (TextBlock)target;
                    break;
                case 11:
                    ((Grid)target).MouseDown += this.Grid_MouseDown_2;
                    break;
                case 12:
                    this.MMu = (TextBlock)target;
                    break;
                case 13:
                    ((Grid)target).MouseDown += this.Grid_MouseDown_4;
                    break;
                case 14:
                    this.ddu = (TextBlock)target;
                    break;
                case 15:
                    ((Grid)target).MouseDown += this.Grid_MouseDown_6;
                    break;
                case 16:
                    this.hhu = (TextBlock)target;
                    break;
                case 17:
                    ((Grid)target).MouseDown += this.Grid_MouseDown_8;
                    break;
                case 18:
                    this.mmu = (TextBlock)target;
                    break;
                case 19:
                    ((Grid)target).MouseDown += this.Grid_MouseDown_10;
                    break;
                case 20:
                    this.ssu = (TextBlock)target;
                    break;
                case 21:
                    ((Grid)target).MouseDown += this.Grid_MouseDown_1;
                    break;
                case 22:
                    this.yyd = (TextBlock)target;
                    break;
                case 23:
                    ((Grid)target).MouseDown += this.Grid_MouseDown_3;
                    break;
                case 24:
                    this.MMd = (TextBlock)target;
                    break;
                case 25:
                    ((Grid)target).MouseDown += this.Grid_MouseDown_5;
                    break;
                case 26:
                    this.ddd = (TextBlock)target;
                    break;
                case 27:
                    ((Grid)target).MouseDown += this.Grid_MouseDown_7;
                    break;
                case 28:
                    this.hhd = (TextBlock)target;
                    break;
                case 29:
                    ((Grid)target).MouseDown += this.Grid_MouseDown_9;
                    break;
                case 30:
                    this.mmd = (TextBlock)target;
                    break;
                case 31:
                    ((Grid)target).MouseDown += this.Grid_MouseDown_11;
                    break;
                case 32:
                    this.ssd = (TextBlock)target;
                    break;
                case 33:
                    this.yy = (TextBox)target;
                    this.yy.TextChanged += new TextChangedEventHandler(this.yy_TextChanged);
                    this.yy.MouseWheel += new MouseWheelEventHandler(this.yy_MouseWheel);
                    break;
                case 34:
                    this.MM = (TextBox)target;
                    this.MM.TextChanged += new TextChangedEventHandler(this.yy_TextChanged);
                    this.MM.MouseWheel += new MouseWheelEventHandler(this.yy_MouseWheel);
                    break;
                case 35:
                    this.DD = (TextBox)target;
                    this.DD.TextChanged += new TextChangedEventHandler(this.yy_TextChanged);
                    this.DD.MouseWheel += new MouseWheelEventHandler(this.yy_MouseWheel);
                    break;
                case 36:
                    this.hh = (TextBox)target;
                    this.hh.TextChanged += new TextChangedEventHandler(this.yy_TextChanged);
                    this.hh.MouseWheel += new MouseWheelEventHandler(this.yy_MouseWheel);
                    break;
                case 37:
                    this.mm = (TextBox)target;
                    this.mm.TextChanged += new TextChangedEventHandler(this.yy_TextChanged);
                    this.mm.MouseWheel += new MouseWheelEventHandler(this.yy_MouseWheel);
                    break;
                case 38:
                    this.ss = (TextBox)target;
                    this.ss.TextChanged += new TextChangedEventHandler(this.yy_TextChanged);
                    this.ss.MouseWheel += new MouseWheelEventHandler(this.yy_MouseWheel);
                    break;
                case 39:
                    this.btnOk = (Z_Button)target;
                    break;
                case 40:
                    this.cancel = (Z_Button)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }

    }
}
