/*
 * Code-behind for a login page bound to LoginViewModel, shown with animation and with NoHistory
 * set, so it is not kept for back navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DalteMex.SmartCard.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;

namespace DalteMex.SmartCard.Views
{
    [MvxContentPagePresentation(NoHistory = true, Animated = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : PageView<LoginViewModel>
    {
        public LoginPage()
        {
            InitializeComponent();
        }
    }
}
