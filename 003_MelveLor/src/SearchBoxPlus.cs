using Selvania.Common;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace MelveLor
{
    public class SearchBoxPlus : UserControl, IComponentConnector
    {
        private bool isReadCard = false;

        internal TextBlock label;

        internal TextBox text;

        internal Grid cardLine;

        internal TextBlock lbReadCard;

        private bool _contentLoaded;

        public SearchBoxPlus()
        {
            InitializeComponent();
        }

        public event EventHandler SearchEvent;

        public string Str
        {
            get
            {
                return text.Text;
            }
            set
            {
                text.Text = value;
            }
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SearchEvent(this, null);
        }

        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SearchEvent(this, null);
        }

        public string prompt
        {
            get
            {
                return label.Text.ToString();
            }
            set
            {
                label.Text = value;
            }
        }

        public bool IsReadCard
        {
            get 
            {
                return this.isReadCard; 
            }
            set 
            {
                this.isReadCard = value;

                if (value)
                {
                    this.label.Margin = new Thickness(35, 4, 111, 4);
                    this.text.Margin = new Thickness(35, 4, 111, 4);

                    this.cardLine.Visibility = System.Windows.Visibility.Visible;
                    this.lbReadCard.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        private void text_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(text.Text))
            {
                label.Visibility = Visibility.Visible;
                text.SelectionStart = text.Text.Length;
                return;
            }
            label.Visibility = Visibility.Hidden;
        }

        private void text_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SearchEvent.Invoke(this, null);
            }
        }

        private void ReadCard_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.RedCard();
        }


        /// <summary>
        /// 读卡
        /// </summary>
        private void RedCard()
        {
            bool isOpenDevice = DataHelper.GetUserConfigIsEnable("SetTardware", "SetTardware_port", false);
            if (isOpenDevice)
            {
                var result = Selvania.Common.URFHelper.URFCheckICDevice(0, 115200);
                if (result.Success)
                {
                    result = Selvania.Common.URFHelper.URFReadCardNo(DataHelper.GetUserConfigValue("SetTardware", "SetTardware_pwd", ""), 0, 115200);

                    if (result.Success && !string.IsNullOrEmpty(result.Message))
                    {
                        if (result.Message.Length > 0)
                        {
                            int strLength = Convert.ToInt32(result.Message.Substring(0, 2));
                            this.text.Text = result.Message.Substring(2, strLength);
                            this.SearchEvent.Invoke(this, null);
                        }
                    }
                    else
                    {
                        PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt(result.Message, 1000));
                    }
                }
                else
                {
                    PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt(result.Message, 1000));
                }
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        [CompilerGenerated]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            Uri resourceLocator = new Uri("/MelveLor;component/searchboxplus.xaml", UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        [CompilerGenerated]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((Image)target).MouseDown += Image_MouseDown;
                    break;
                case 2:
                    label = (TextBlock)target;
                    break;
                case 3:
                    text = (TextBox)target;
                    text.KeyDown += text_KeyDown;
                    text.TextChanged += text_TextChanged;
                    break;
                case 4:
                    cardLine = (Grid)target;
                    break;
                case 5:
                    lbReadCard = (TextBlock)target;
                    lbReadCard.MouseDown += ReadCard_MouseDown;
                    break;
                case 6:
                    ((TextBlock)target).MouseDown += Label_MouseDown;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
