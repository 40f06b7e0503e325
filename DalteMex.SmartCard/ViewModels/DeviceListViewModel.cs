/*
 * Lists the readers and hands the tapped one to the main screen. Initialize loads Devices before
 * the page is shown, and SetSelection navigates to MainViewModel with the reader's Id, which its
 * Prepare stores.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DalteMex.SmartCard.Models;
using DalteMex.SmartCard.Services;
using MvvmCross.Navigation;

namespace DalteMex.SmartCard.ViewModels
{
    public class DeviceListViewModel : BaseViewModel
    {
        private readonly IMvxNavigationService navigationService;
        private readonly IDeviceService deviceService;

        public DeviceListViewModel(IMvxNavigationService navigationService, IDeviceService deviceService)
        {
            this.navigationService = navigationService;
            this.deviceService = deviceService;
        }

        public IEnumerable<Device> Devices { get; private set; }

        public override async Task Initialize()
        {
            Devices = await deviceService.GetDevicesAsync();
        }

        /// <summary>Opens the main screen with the tapped reader; a null item opens nothing.</summary>
        public async void SetSelection(object item)
        {
            // Anything that is not a Device, null included, falls through, so the list stays on
            // screen.
            if (item is Device device)
                await navigationService.Navigate<MainViewModel, string>(device.Id);
        }
    }
}
