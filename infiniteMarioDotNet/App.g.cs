// Stands for App.g.cs, which Silverlight's build generates from App.xaml.
namespace infiniteMarioDotNet
{
    public partial class App
    {
        private void InitializeComponent()
        {
        }
    }
}
