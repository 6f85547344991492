// What the Silverlight build generates from App.xaml and Page.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SilverlightApplication1
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightApplication1;component/App.xaml", UriKind.Relative));
        }
    }

    public partial class Page : UserControl
    {
        internal RadGridView radGridViewCustomHierarchy;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightApplication1;component/Page.xaml", UriKind.Relative));
            this.radGridViewCustomHierarchy = (RadGridView)this.FindName("radGridViewCustomHierarchy");
        }
    }
}
