// Stand-in for MvvmCross.Forms, which NuGet does not serve here: the Forms application, pages,
// presentation attribute, navigation and the setup a platform head runs, written from this
// project's callers.
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Core
{
    public class MvxFormsApplication : Application
    {
    }
}

namespace MvvmCross.Forms.Views
{
    public class MvxContentPage<TViewModel> : ContentPage where TViewModel : MvxViewModel
    {
        public TViewModel ViewModel => BindingContext as TViewModel;
    }
}

namespace MvvmCross.Forms.Presenters.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxContentPagePresentationAttribute : Attribute
    {
        /// <summary>The page leaves the back stack once another page is shown.</summary>
        public bool NoHistory { get; set; }

        public bool Animated { get; set; } = true;
    }
}

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        Task Navigate(Type viewModelType);

        Task Navigate<TViewModel>() where TViewModel : MvxViewModel;

        Task Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : MvxViewModel, IMvxViewModel<TParameter>;
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        public Task Navigate(Type viewModelType) => Show(viewModelType, viewModel => { });

        public Task Navigate<TViewModel>() where TViewModel : MvxViewModel => Navigate(typeof(TViewModel));

        public Task Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : MvxViewModel, IMvxViewModel<TParameter> =>
            Show(typeof(TViewModel), viewModel => ((TViewModel)viewModel).Prepare(param));

        /// <summary>
        /// Builds the view model through the IoC, prepares and loads it, then shows the page made for
        /// it on the application's NavigationPage.
        /// </summary>
        private static async Task Show(Type viewModelType, Action<MvxViewModel> prepare)
        {
            var viewModel = (MvxViewModel)Mvx.IoCProvider.IoCConstruct(viewModelType);
            prepare(viewModel);
            await viewModel.Initialize();

            var pageBase = typeof(MvxContentPage<>).MakeGenericType(viewModelType);
            var page = (Page)Activator.CreateInstance(
                viewModelType.Assembly.GetTypes().Single(t => !t.IsAbstract && pageBase.IsAssignableFrom(t)));
            page.BindingContext = viewModel;

            var navigationPage = (NavigationPage)Application.Current.MainPage;
            var previous = navigationPage.CurrentPage;
            await navigationPage.PushAsync(page, Presentation(page)?.Animated ?? true);
            if (previous != null && Presentation(previous)?.NoHistory == true)
                navigationPage.Navigation.RemovePage(previous);
        }

        private static MvxContentPagePresentationAttribute Presentation(Page page) =>
            page.GetType().GetCustomAttribute<MvxContentPagePresentationAttribute>();
    }
}

namespace MvvmCross.Forms.Platforms
{
    /// <summary>What a platform head runs when it launches the app.</summary>
    public abstract class MvxFormsSetup<TApplication, TFormsApplication>
        where TApplication : IMvxApplication, new()
        where TFormsApplication : Application, new()
    {
        /// <summary>The head registers its platform services here.</summary>
        protected abstract void InitializeFirstChance(MvxIoCContainer ioc);

        /// <summary>
        /// Makes the IoC and the MvvmCross application once a process, then creates the Forms
        /// application on a NavigationPage and runs the app start.
        /// </summary>
        public async Task<TFormsApplication> Start()
        {
            if (Mvx.IoCProvider == null)
            {
                var ioc = Mvx.IoCProvider = new MvxIoCContainer();
                InitializeFirstChance(ioc);
                ioc.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
                var application = new TApplication();
                ioc.RegisterSingleton<IMvxApplication>(application);
                application.Initialize();
            }

            var formsApplication = new TFormsApplication { MainPage = new NavigationPage() };
            await Mvx.IoCProvider.Resolve<MvxAppStart>().Start();
            return formsApplication;
        }
    }
}
