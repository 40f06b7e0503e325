/*
 * Pulses the `hint` element's opacity while the bound `MainViewModel` reports busy. When the
 * binding context is set, the page subscribes to the view model's property changes, and a change
 * to `IsBusy` starts a fade loop.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using DalteMex.SmartCard.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalteMex.SmartCard.Views
{
    [MvxContentPagePresentation(NoHistory = true, Animated = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainView : PageView<MainViewModel>
    {
        public MainView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        private async void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(ViewModel.IsBusy))
                return;

            // The flag is checked only between cycles, so the current fade-out and fade-in always
            // finish and the hint ends fully opaque.
            while (ViewModel.IsBusy)
            {
                await hint.FadeTo(0, 1000, Easing.CubicInOut);
                await hint.FadeTo(1, 1000, Easing.CubicInOut);

                // Each cycle takes about 2.1 seconds: 1000 ms out, 1000 ms in, then a 100 ms
                // pause.
                await Task.Delay(100);
            }
        }
    }
}
