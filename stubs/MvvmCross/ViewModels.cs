// Stand-in for MvvmCross, which NuGet does not serve here: application, app start and view model
// base types, written from this project's callers.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
    }

    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected void RegisterAppStart<TMvxAppStart>() where TMvxAppStart : MvxAppStart =>
            Mvx.IoCProvider.RegisterSingleton<MvxAppStart>((TMvxAppStart)Mvx.IoCProvider.IoCConstruct(typeof(TMvxAppStart)));
    }

    public abstract class MvxAppStart
    {
        protected MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        protected IMvxNavigationService NavigationService { get; }

        public Task Start(object hint = null) => NavigateToFirstViewModel(hint);

        protected abstract Task NavigateToFirstViewModel(object hint = null);
    }

    public abstract class MvxViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Loads what the view model shows; navigation awaits it before the page is shown.</summary>
        public virtual Task Initialize() => Task.CompletedTask;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
                return false;
            storage = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }

    /// <summary>A view model that takes a navigation parameter, handed to it before Initialize.</summary>
    public interface IMvxViewModel<TParameter>
    {
        void Prepare(TParameter parameter);
    }
}
