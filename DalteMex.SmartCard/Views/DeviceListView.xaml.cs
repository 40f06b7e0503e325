/*
 * Code-behind for a device list page bound to DeviceListViewModel: it loads its XAML, sets the
 * title, and passes list selections to the view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DalteMex.SmartCard.Models;
using DalteMex.SmartCard.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;

namespace DalteMex.SmartCard.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceListView : PageView<DeviceListViewModel>
    {
        public DeviceListView()
        {
            InitializeComponent();
            Title = Strings.Devices;
        }

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The selected item is passed on unchanged, so it can be null when the list's
            // selection is cleared.
            ViewModel.SetSelection(e.SelectedItem);
        }
    }
}
