/*
 * Generic page base tying each page to its view model type.
 */
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;

namespace DalteMex.SmartCard.Views
{
    public class PageView<TViewModel> : MvxContentPage<TViewModel> where TViewModel : MvxViewModel
    {
    }
}
