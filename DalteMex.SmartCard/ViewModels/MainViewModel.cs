/*
 * Backs the keypad screen: digit commands build up Value, and Authenticate sends Value with the
 * chosen reader's DeviceId to the device service and reports the outcome through Hint. DeviceId
 * arrives through Prepare when navigating here. SelectDevice opens the reader list, whose
 * selection navigates back here with a new id.
 */
using System.Threading.Tasks;
using DalteMex.SmartCard.Services;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DalteMex.SmartCard.ViewModels
{
    public class MainViewModel : BaseViewModel, IMvxViewModel<string>
    {
        private readonly IDeviceService deviceService;
        private string deviceId;
        /// <summary>
        /// Starts empty rather than null so that RemoveDigit can read Length and AddDigit can
        /// append.
        /// </summary>
        private string value = string.Empty;
        private string hint = Strings.EnterCode;

        public MainViewModel(IMvxNavigationService navigationService, IDeviceService deviceService)
        {
            this.deviceService = deviceService;
            Commands["SelectDevice"] = new Command(async () => await navigationService.Navigate<DeviceListViewModel>());
            Commands["Settings"] = new Command(AppInfo.ShowSettingsUI);
            // The command parameter is the digit text; tapping 1, 0 and 9 gives 109.
            Commands["AddDigit"] = new Command<string>(digit => Value += digit);
            Commands["RemoveDigit"] = new Command(() =>
            {
                // Guards an empty code, where Substring(0, -1) would throw.
                if (Value.Length > 0)
                    Value = Value.Substring(0, Value.Length - 1);
            });
            Commands["Authenticate"] = new Command(async () => await AuthenticateAsync());
        }

        /// <summary>The chosen reader's id; empty until one is chosen.</summary>
        public string DeviceId
        {
            get => deviceId;
            set => SetProperty(ref deviceId, value);
        }

        /// <summary>The code typed so far.</summary>
        public string Value
        {
            get => value;
            set => SetProperty(ref this.value, value);
        }

        public string Hint
        {
            get => hint;
            set => SetProperty(ref hint, value);
        }

        public void Prepare(string parameter) => DeviceId = parameter;

        private async Task AuthenticateAsync()
        {
            // With no reader chosen nothing is sent; only the hint changes.
            if (string.IsNullOrEmpty(DeviceId))
            {
                Hint = Strings.ChooseDevice;
                return;
            }

            IsBusy = true;
            var accepted = await deviceService.AuthenticateAsync(DeviceId, Value);
            Hint = accepted ? Strings.CodeAccepted : Strings.CodeRejected;
            // The code is cleared after either outcome, so the next attempt starts empty.
            Value = string.Empty;
            IsBusy = false;
        }
    }
}
