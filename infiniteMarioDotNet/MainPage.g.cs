// Stands for MainPage.g.cs, which Silverlight's build generates from MainPage.xaml.
using System.Windows.Controls;

namespace infiniteMarioDotNet
{
    public partial class MainPage
    {
        internal Canvas LayoutRoot;

        private void InitializeComponent()
        {
            Loaded += UserControl_Loaded;
            LayoutRoot = new Canvas();
            LayoutRoot.KeyDown += LayoutRoot_KeyDown;
            LayoutRoot.KeyUp += LayoutRoot_KeyUp;
            LayoutRoot.MouseLeftButtonDown += LayoutRoot_MouseLeftButtonDown;
            Content = LayoutRoot;
        }
    }
}
