/*
 * Builds the SignIn command: it marks the view model busy while the user service signs in, then
 * opens the main screen.
 */
using DalteMex.SmartCard.Services;
using MvvmCross.Navigation;
using Xamarin.Forms;

namespace DalteMex.SmartCard.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        public LoginViewModel(IMvxNavigationService navigationService, IUserService userService)
        {
            Commands["SignIn"] = new Command(async () =>
            {
                IsBusy = true;
                await userService.SignInAsync();
                // Busy is cleared before navigating, so it is already false when the next screen
                // appears.
                IsBusy = false;
                await navigationService.Navigate<MainViewModel>();
            });
        }
    }
}
