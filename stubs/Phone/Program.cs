// Stand-in for the app's Android head: sets up the phone's platform services, registers the
// sign-in and reader stand-ins as the head's setup does, starts the app and prints the page shown.
using System;
using System.Collections.Generic;
using System.Linq;
using DalteMex.SmartCard.Services;
using MvvmCross.Forms.Platforms;
using MvvmCross.IoC;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DalteMex.SmartCard.Phone
{
    class Setup : MvxFormsSetup<CoreApp, App>
    {
        protected override void InitializeFirstChance(MvxIoCContainer ioc)
        {
            ioc.RegisterSingleton<IUserService>(new UserService());
            ioc.RegisterSingleton<IDeviceService>(new DeviceService());
        }
    }

    public static class Program
    {
        /// <summary>Launches the app as the phone does; the IoC lives on across launches.</summary>
        public static App Start()
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            return new Setup().Start().GetAwaiter().GetResult();
        }

        /// <summary>The page on top of the app's navigation stack.</summary>
        public static Page CurrentPage => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        /// <summary>Every element below the given one.</summary>
        public static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(Descendants(child)));

        public static void Main()
        {
            Start();
            var page = CurrentPage;
            Console.WriteLine(page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : ": " + page.Title));
            foreach (var element in Descendants(page))
            {
                var text = (element as Label)?.Text ?? (element as Button)?.Text;
                if (!string.IsNullOrEmpty(text))
                    Console.WriteLine($"  {element.GetType().Name}: {text}");
            }
        }
    }
}
