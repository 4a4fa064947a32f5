// Stand-in for the phone's screen: what the device shows of the app as lines of text, every
// element that can be tapped or typed into numbered from 1. The top popup is shown, else the top
// modal page, else the main page; a NavigationPage shows its current page, a TabbedPage its tabs
// and its current tab.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Device
{
    public sealed class Screen
    {
        readonly List<string> lines = new List<string>();
        readonly List<(string Text, Action<string> Act)> elements = new List<(string, Action<string>)>();

        Screen()
        {
            var application = Xamarin.Forms.Application.Current;
            Page page = PopupNavigation.Instance.PopupStack.LastOrDefault()
                ?? application.MainPage.Navigation.ModalStack.LastOrDefault()
                ?? application.MainPage;
            if (page is NavigationPage navigation)
                page = navigation.CurrentPage;
            if (page is TabbedPage tabs)
            {
                foreach (var tab in tabs.Children)
                    Add(tab.Title + (tab == tabs.CurrentPage ? " (current tab)" : ""), _ => tabs.CurrentPage = tab);
                page = tabs.CurrentPage;
            }
            Page = page;
            lines.Add("== " + page.Title + " ==");
            foreach (var item in page.ToolbarItems)
                Add("<" + item.Text + ">", _ => ((IMenuItemController)item).Activate());
            Walk((page as ContentPage)?.Content);
        }

        /// <summary>The page on the screen: the popup, the modal or the main page's current one.</summary>
        public Page Page { get; }

        public static Screen Read() => Launcher.Run(() => new Screen());

        public override string ToString() => string.Join(Environment.NewLine, lines);

        /// <summary>The number of the first element whose text is this, or 0.</summary>
        public int Find(string text) => elements.FindIndex(e => new[] { text, "<" + text + ">", "(" + text + ")", text + " (current tab)" }.Contains(e.Text)
            || e.Text.StartsWith(text + ":", StringComparison.Ordinal) || e.Text.StartsWith(text + " ", StringComparison.Ordinal)) + 1;

        /// <summary>Taps element N, or types the text into it when it is an entry.</summary>
        public bool Act(int number, string text)
        {
            if (number < 1 || number > elements.Count)
                return false;
            Launcher.Run(() => elements[number - 1].Act(text));
            return true;
        }

        void Add(string text, Action<string> act)
        {
            elements.Add((text, act));
            lines.Add($"[{elements.Count}] {text}");
        }

        void Walk(Element element)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                return;
            var tap = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            switch (element)
            {
                case View view when tap != null:
                    Add(Text(view), _ => tap.SendTapped(view));
                    return;
                case Label label:
                    lines.Add(label.Text);
                    return;
                case Entry entry:
                    Add($"{entry.Placeholder}: {(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}", text => entry.Text = text ?? "");
                    return;
                case Button button:
                    Add("(" + button.Text + ")", _ => ((IButtonController)button).SendClicked());
                    return;
                case WebView web:
                    lines.Add("Web view: " + (web.Source as UrlWebViewSource)?.Url);
                    return;
                case Map map:
                    foreach (var pin in map.Pins)
                        lines.Add(string.Format(CultureInfo.InvariantCulture, "Pin: {0}, {1} ({2}, {3})", pin.Label, pin.Address, pin.Position.Latitude, pin.Position.Longitude));
                    return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                Walk(child);
        }

        static string Text(Element element) => element is Label label
            ? label.Text
            : string.Join(" ", ((IElementController)element).LogicalChildren.Select(Text).Where(t => !string.IsNullOrEmpty(t)));
    }
}
