// Stand-in for Rg.Plugins.Popup: popup pages kept on a stack over the app's pages; the device shows
// the top one.
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    /// <summary>
    /// animate is ignored and the page only joins the stack, unlike Rg.Plugins.Popup, which shows
    /// it on the device, animated when asked.
    /// </summary>
    public static class Popup
    {
        public static void Init(Android.Content.Context context, Bundle bundle) => PopupNavigation.Instance.Clear();
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        readonly List<PopupPage> popupStack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack => popupStack;

        internal void Clear() => popupStack.Clear();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            popupStack.Add(page);
            page.IsPlatformEnabled = true;
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            var page = popupStack[popupStack.Count - 1];
            popupStack.RemoveAt(popupStack.Count - 1);
            page.SendDisappearing();
            return Task.CompletedTask;
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true) =>
            PopupNavigation.Instance.PushAsync(page, animate);
    }
}
