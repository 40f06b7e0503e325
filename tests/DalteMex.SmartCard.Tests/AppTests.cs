/*
 * Drives the app end to end through its pages: each test resets the IoC and launches the app, then
 * finds controls among the current page's descendants and executes their commands directly,
 * checking page types, labels and the hint. Parallel runs are turned off because the tests share
 * the static application and IoC.
 */
using System.Linq;
using DalteMex.SmartCard.Phone;
using DalteMex.SmartCard.ViewModels;
using DalteMex.SmartCard.Views;
using MvvmCross;
using Xamarin.Forms;
using Xunit;

// The tests share the app's static state: Application.Current and the IoC.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalteMex.SmartCard.Tests
{
    public class AppTests
    {
        public AppTests()
        {
            // Each test launches the app in a new process's state: nobody signed in.
            Mvx.IoCProvider = null;
            Program.Start();
        }

        private static T[] Views<T>() => Program.Descendants(Program.CurrentPage).OfType<T>().ToArray();

        /// <summary>
        /// Runs the bound command with the button's own parameter rather than raising a click.
        /// </summary>
        private static void Tap(Button button) => button.Command.Execute(button.CommandParameter);

        /// <summary>
        /// Throws unless exactly one button on the current page has this text.
        /// </summary>
        private static void Tap(string text) => Tap(Views<Button>().Single(b => b.Text == text));

        private static void TapImage(string file)
        {
            // Image buttons are told apart by the file name of their image source.
            var button = Views<ImageButton>().Single(b => ((FileImageSource)b.Source).File == file);
            button.Command.Execute(button.CommandParameter);
        }

        private static string[] Labels() => Views<Label>().Select(l => l.Text).ToArray();

        /// <summary>
        /// Takes the page's first label as the typed code.
        /// </summary>
        private static string CodeLabel() => Views<Label>().First().Text;

        /// <summary>
        /// The hint label is found by its StyleId.
        /// </summary>
        private static string HintLabel() => Views<Label>().Single(l => l.StyleId == "hint").Text;

        [Fact]
        public void StartsOnLoginWhenNobodyIsSignedIn()
        {
            Assert.IsType<LoginPage>(Program.CurrentPage);
            Assert.NotNull(Views<Button>().Single(b => b.Text == "Sign In").Command);
        }

        [Fact]
        public void SignInOpensMainAndDropsLoginFromTheBackStack()
        {
            Tap("Sign In");

            Assert.IsType<MainView>(Program.CurrentPage);
            Assert.DoesNotContain(Program.CurrentPage.Navigation.NavigationStack, page => page is LoginPage);

            // A second launch keeps the IoC and so the signed-in user service; the new navigation
            // stack must start at MainView.
            Program.Start();
            Assert.IsType<MainView>(((NavigationPage)Application.Current.MainPage).RootPage);
        }

        [Fact]
        public void ChosenReaderShowsInTheDeviceBar()
        {
            Tap("Sign In");
            Assert.Contains(Strings.NoDevice, Labels());

            TapImage("device.png");
            var page = Assert.IsType<DeviceListView>(Program.CurrentPage);
            Assert.Equal("Devices", page.Title);
            var list = Program.Descendants(page).OfType<ListView>().Single();
            var shown = list.TemplatedItems.Select(cell => Program.Descendants(((ViewCell)cell).View).OfType<Label>().Single().Text);
            Assert.Equal(new[] { "Front door", "Server room", "Car park" }, shown);

            // A null selection must leave the list page on top.
            page.ViewModel.SetSelection(null);
            Assert.Same(page, Program.CurrentPage);

            // Selecting the second item, Server room, navigates back with id RD-0102.
            list.SelectedItem = list.ItemsSource.Cast<object>().ElementAt(1);
            Assert.IsType<MainView>(Program.CurrentPage);
            Assert.Contains("RD-0102", Labels());
        }

        [Fact]
        public void KeypadAppendsAndRemovesDigits()
        {
            Tap("Sign In");
            TapImage("backspace.png");
            Assert.Equal("", CodeLabel());

            Tap("1");
            Tap("0");
            Tap("9");
            Assert.Equal("109", CodeLabel());
            TapImage("backspace.png");
            Assert.Equal("10", CodeLabel());
        }

        [Fact]
        public void AuthenticateTellsWhetherTheReaderAcceptedTheCode()
        {
            Tap("Sign In");
            Assert.Equal(Strings.EnterCode, HintLabel());
            TapImage("enter.png");
            Assert.Equal(Strings.ChooseDevice, HintLabel());

            TapImage("device.png");
            Program.Descendants(Program.CurrentPage).OfType<ListView>().Single().SelectedItem =
                ((DeviceListView)Program.CurrentPage).ViewModel.Devices.First();
            foreach (var digit in "4321")
                Tap(digit.ToString());
            TapImage("enter.png");
            Assert.Equal(Strings.CodeAccepted, HintLabel());
            // A successful attempt also clears the typed code.
            Assert.Equal("", CodeLabel());

            // Same reader, wrong code.
            foreach (var digit in "1234")
                Tap(digit.ToString());
            TapImage("enter.png");
            Assert.Equal(Strings.CodeRejected, HintLabel());
        }
    }
}
