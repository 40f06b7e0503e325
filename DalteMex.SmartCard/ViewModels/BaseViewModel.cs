/*
 * Base for the app's view models: IsBusy notifies only when its value changes, and subclasses fill
 * Commands in their constructors for views to bind by name.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.ViewModels;

namespace DalteMex.SmartCard.ViewModels
{
    public abstract class BaseViewModel : MvxViewModel
    {
        private bool isBusy;

        public bool IsBusy
        {
            get => isBusy;
            set => SetProperty(ref isBusy, value);
        }

        /// <summary>The commands, keyed by the names the views bind (Commands[SignIn]).</summary>
        public Dictionary<string, ICommand> Commands { get; } = new Dictionary<string, ICommand>();
    }
}
