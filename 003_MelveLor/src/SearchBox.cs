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
using System.Windows.Media.Animation;

namespace MelveLor
{
	public class SearchBox : UserControl, IComponentConnector
	{
		internal TextBox textBox;

		internal Image image;

		internal Image image1;

		private bool _contentLoaded;

		public string text => textBox.Text;

		public SearchBox()
		{
			InitializeComponent();
		}

		public event EventHandler search;

		private void image1_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.search(this, e);
		}

		private void image_MouseDown(object sender, MouseButtonEventArgs e)
		{
			textBox.Text = "";
		}

		private void textBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				this.search(this, e);
			}
		}

        [CompilerGenerated]
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
		{
			if (!this._contentLoaded)
			{
				this._contentLoaded = true;
				Uri resourceLocator = new Uri("/MelveLor;component/searchbox.xaml", UriKind.Relative);
				System.Windows.Application.LoadComponent(this, resourceLocator);
			}
		}

        [DebuggerNonUserCode]
        [CompilerGenerated]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				this.textBox = (TextBox)target;
				this.textBox.KeyUp += this.textBox_KeyUp;
				break;
			case 2:
				this.image = (Image)target;
				this.image.MouseDown += this.image_MouseDown;
				break;
			case 3:
				this.image1 = (Image)target;
				this.image1.MouseDown += this.image1_MouseDown;
				break;
			default:
				this._contentLoaded = true;
				break;
			}
		}
	}
}
