// Stand-in for Xamarin.Forms (not served here): pages, navigation, the application and Device.
// Dialogs are answered by the text screen (TextScreen.cs), which plays the phone's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public class Page : VisualElement
    {
        public string Title { get; set; }
        public ImageSource IconImageSource { get; set; }
        [Obsolete("Icon is obsolete as of 4.0.0. Please use IconImageSource instead.")]
        public ImageSource Icon { get => IconImageSource; set => IconImageSource = value; }
        public Thickness Padding { get; set; }

        public INavigation Navigation => FindParent<NavigationPage>()?.Navigator;

        internal T FindParent<T>() where T : Element
        {
            for (Element e = this; e != null; e = e.Parent)
                if (e is T found)
                    return found;
            return null;
        }

        protected virtual void OnAppearing()
        {
        }

        protected virtual void OnDisappearing()
        {
        }

        protected virtual bool OnBackButtonPressed() => false;

        internal virtual void SendAppearing() => OnAppearing();

        internal void SendDisappearing() => OnDisappearing();

        public bool SendBackButtonPressed() => OnBackButtonPressed();

        public Task DisplayAlert(string title, string message, string cancel) =>
            TextMode.TextScreen.Ask(new TextMode.Dialog(title, message, cancel));

        public async Task<bool> DisplayAlert(string title, string message, string accept, string cancel) =>
            await TextMode.TextScreen.Ask(new TextMode.Dialog(title, message, accept, cancel)) == accept;

        public Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons) =>
            TextMode.TextScreen.Ask(new TextMode.Dialog(title, null, new[] { destruction }.Concat(buttons).Append(cancel).Where(b => b != null).ToArray()));

        /// <summary>
        /// placeholder, keyboard and initialValue are not passed to the text screen, whereas Forms
        /// shows the placeholder and starts the field with initialValue.
        /// </summary>
        public Task<string> DisplayPromptAsync(string title, string message, string accept = "OK", string cancel = "Cancel",
            string placeholder = null, int maxLength = -1, Keyboard keyboard = null, string initialValue = "") =>
            TextMode.TextScreen.Ask(new TextMode.Dialog(title, message, accept, cancel) { IsPrompt = true, MaxLength = maxLength });
    }

    [ContentProperty(nameof(Content))]
    public class ContentPage : Page
    {
        View content;

        public View Content
        {
            get => content;
            set { content = value; if (value != null) value.Parent = this; }
        }

        internal override IEnumerable<BindableObject> LogicalChildren() => content == null ? new BindableObject[0] : new[] { content };
    }

    [ContentProperty(nameof(Children))]
    public class TabbedPage : Page
    {
        Page currentPage;

        public TabbedPage() => Children = new ElementCollection<Page>(this);

        public IList<Page> Children { get; }
        public Color BarTextColor { get; set; }
        public Color BarBackgroundColor { get; set; }

        public Page CurrentPage
        {
            get => currentPage ?? Children.FirstOrDefault();
            // Only the new tab is sent appearing. Forms also raises CurrentPageChanged, which this
            // stub doesn't have.
            set
            {
                currentPage = value;
                value.SendAppearing();
            }
        }

        internal override void SendAppearing()
        {
            base.SendAppearing();
            CurrentPage?.SendAppearing();
        }
    }

    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        Task PushAsync(Page page);
        Task PushModalAsync(Page page);
        Task<Page> PopAsync();
        void RemovePage(Page page);
    }

    public class NavigationPage : Page
    {
        readonly List<Page> stack = new List<Page>();

        public NavigationPage(Page root)
        {
            Navigator = new Stack(this);
            root.Parent = this;
            stack.Add(root);
        }

        public Color BarBackgroundColor { get; set; }
        public Color BarTextColor { get; set; }
        public Page CurrentPage => stack[stack.Count - 1];
        internal INavigation Navigator { get; }

        internal override void SendAppearing() => CurrentPage.SendAppearing();

        protected override bool OnBackButtonPressed()
        {
            if (CurrentPage.SendBackButtonPressed())
                return true;
            if (stack.Count == 1)
                return false;
            Navigator.PopAsync();
            return true;
        }

        public static void SetHasBackButton(BindableObject page, bool value) => ((Element)page).Attached["HasBackButton"] = value;
        public static void SetHasNavigationBar(BindableObject page, bool value) => ((Element)page).Attached["HasNavigationBar"] = value;
        public static void SetTitleView(BindableObject page, View value)
        {
            ((Element)page).Attached["TitleView"] = value;
            value.Parent = (Element)page;
        }
        public static View GetTitleView(BindableObject page) => ((Element)page).GetAttached<View>("TitleView", null);

        sealed class Stack : INavigation
        {
            readonly NavigationPage owner;

            public Stack(NavigationPage owner) => this.owner = owner;

            public IReadOnlyList<Page> NavigationStack => owner.stack.ToList();

            public Task PushAsync(Page page)
            {
                owner.CurrentPage.SendDisappearing();
                page.Parent = owner;
                owner.stack.Add(page);
                page.SendAppearing();
                return Task.CompletedTask;
            }

            /// <summary>
            /// Modal pages share the navigation stack here, so they show up in NavigationStack and
            /// a plain PopAsync or the back button removes them. Forms keeps them on the separate
            /// ModalStack, where they are closed with PopModalAsync.
            /// </summary>
            public Task PushModalAsync(Page page) => PushAsync(page);

            public Task<Page> PopAsync()
            {
                var page = owner.CurrentPage;
                if (owner.stack.Count > 1)
                {
                    owner.stack.Remove(page);
                    page.SendDisappearing();
                    owner.CurrentPage.SendAppearing();
                }
                return Task.FromResult(page);
            }

            /// <summary>Removing the page on top pops it.</summary>
            public void RemovePage(Page page)
            {
                if (page == owner.CurrentPage)
                    PopAsync();
                else
                    owner.stack.Remove(page);
            }
        }
    }

    public class Application : Element
    {
        Page mainPage;

        public Application() => Current = this;

        public static Application Current { get; set; }

        public Page MainPage
        {
            get => mainPage;
            set
            {
                mainPage = value;
                value.Parent = this;
                if (TextMode.TextScreen.Running)
                    value.SendAppearing();
            }
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnSleep()
        {
        }

        protected virtual void OnResume()
        {
        }

        internal void SendStart()
        {
            OnStart();
            MainPage.SendAppearing();
        }
    }

    public static class Device
    {
        /// <summary>Runs the action on the main thread, after what runs there now.</summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            var context = SynchronizationContext.Current ?? TextMode.TextScreen.MainThread;
            if (context == null)
                action();
            else
                context.Post(_ => action(), null);
        }

        /// <summary>Calls back on the main thread every interval, as the phone's time passes, for as long as the callback returns true.</summary>
        public static void StartTimer(TimeSpan interval, Func<bool> callback) => TextMode.TextScreen.StartTimer(interval, callback);
    }
}
