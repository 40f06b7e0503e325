/*
 * Sets up the Xamarin.Forms application and the MvvmCross startup, which chooses the first screen
 * from the user's sign-in state. CoreApp registers AppStart, whose constructor receives the
 * navigation and user services, and NavigateToFirstViewModel then opens the main view when the
 * user service reports an authenticated user and the login view otherwise.
 */
using DalteMex.SmartCard.Services;
using DalteMex.SmartCard.ViewModels;
using MvvmCross.Forms.Core;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DalteMex.SmartCard
{
    public partial class App : MvxFormsApplication
    {
        public static IServiceProvider Services { get; private set; }

        public App()
        {
            // Loads the XAML part of this partial class.
            InitializeComponent();
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }

    /// <summary>The MvvmCross application: registers the app start.</summary>
    public class CoreApp : MvxApplication
    {
        public override void Initialize()
        {
            // Registering by type lets the framework build AppStart and supply its constructor
            // services.
            RegisterAppStart<AppStart>();
        }
    }

    class AppStart : MvxAppStart
    {
        private readonly IUserService userService;

        public AppStart(IMvxApplication app, IMvxNavigationService navigationService, IUserService userService)
            : base(app, navigationService)
        {
            this.userService = userService;
        }

        protected override async Task NavigateToFirstViewModel(object hint = null)
        {
            // If the authentication check throws, the exception propagates and no first view is
            // opened.
            var firstViewModel = await userService.IsAuthenticatedAsync()
                ? typeof(MainViewModel)
                : typeof(LoginViewModel);

            await this.NavigationService.Navigate(firstViewModel);
        }
    }
}
