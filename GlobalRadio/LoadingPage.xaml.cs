/*
 * Code-behind for a page whose content comes wholly from its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GlobalRadio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPage : ContentPage
    {
        public LoadingPage()
        {
            InitializeComponent();
        }
    }
}
