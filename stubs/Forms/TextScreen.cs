// The phone's part, played in text mode (there is no phone here): runs an Application's MainPage, prints the
// page on top, reads commands one a line, and answers dialogs with the next line. The main thread's queue
// (awaited dialogs, BeginInvokeOnMainThread, timers) runs between commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Forms.TextMode
{
    /// <summary>An alert, action sheet or prompt waiting for its answer.</summary>
    public sealed class Dialog
    {
        public string Title { get; }
        public string Message { get; }
        public string[] Buttons { get; }
        public bool IsPrompt { get; set; }
        public int MaxLength { get; set; } = -1;
        internal TaskCompletionSource<string> Answer { get; } = new TaskCompletionSource<string>();

        public Dialog(string title, string message, params string[] buttons)
        {
            Title = title;
            Message = message;
            Buttons = buttons;
        }
    }

    public sealed class TextScreen
    {
        static TextScreen current;

        readonly Application app;
        readonly TextWriter output;
        readonly Func<string> nextAnswer;
        readonly MainThreadContext mainThread = new MainThreadContext();
        readonly Queue<Dialog> dialogs = new Queue<Dialog>();
        readonly List<Ticker> timers = new List<Ticker>();
        TimeSpan clock;

        /// <summary>Answers for dialogs, given in advance (tests); an interactive run reads them from its input.</summary>
        public Queue<string> Answers { get; } = new Queue<string>();

        /// <summary>Exceptions that reached the main thread unhandled.</summary>
        public List<Exception> Errors { get; } = new List<Exception>();

        public static bool Running => current != null;

        internal static SynchronizationContext MainThread => current?.mainThread;

        public TextScreen(Application app, TextWriter output) : this(app, output, null)
        {
        }

        TextScreen(Application app, TextWriter output, Func<string> nextAnswer)
        {
            this.app = app;
            this.output = output;
            this.nextAnswer = nextAnswer ?? (() => Answers.Count > 0 ? Answers.Dequeue()
                : throw new InvalidOperationException("No answer given for the dialog \"" + dialogs.Peek().Title + "\""));
            current = this;
            SynchronizationContext.SetSynchronizationContext(mainThread);
            app.SendStart();
            Settle();
        }

        /// <summary>Runs the app on the console until the end of input or "quit".</summary>
        public static void Run(Application app) => Run(app, Console.In, Console.Out, Console.IsInputRedirected);

        public static void Run(Application app, TextReader input, TextWriter output, bool echo)
        {
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string read;
                while ((read = input.ReadLine()) != null)
                    lines.Add(read);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            TextScreen screen = null;
            var watch = System.Diagnostics.Stopwatch.StartNew();
            string NextLine()
            {
                while (true)
                {
                    screen?.Elapse(watch.Elapsed - screen.clock);
                    screen?.Pump();
                    if (lines.TryTake(out var read, 50))
                    {
                        if (echo)
                            output.WriteLine("> " + read);
                        return read;
                    }
                    if (lines.IsCompleted)
                        return null;
                }
            }

            screen = new TextScreen(app, output, NextLine);
            output.WriteLine(screen.Show());
            string line;
            while ((line = NextLine()) != null && line.Trim() != "quit")
            {
                screen.Command(line);
                output.WriteLine(screen.Show());
            }
        }

        public static Task<string> Ask(Dialog dialog)
        {
            current.dialogs.Enqueue(dialog);
            return dialog.Answer.Task;
        }

        public static void Report(string text) => current?.output.WriteLine("(" + text + ")");

        internal static void StartTimer(TimeSpan interval, Func<bool> callback) =>
            current?.timers.Add(new Ticker { Interval = interval, Callback = callback, Due = current.clock + interval });

        /// <summary>Lets time pass on the phone: each timer fires on the main thread for every interval that ends meanwhile.</summary>
        public void Elapse(TimeSpan time)
        {
            // Time here is the screen's own clock, moved only by Elapse (in Run, from the
            // stopwatch while waiting for input), so timers never fire while a command runs,
            // unlike Device.StartTimer on a phone, which fires by wall-clock time.
            var end = clock + time;
            Ticker next;
            while ((next = timers.Where(t => t.Due <= end).OrderBy(t => t.Due).FirstOrDefault()) != null)
            {
                clock = next.Due;
                next.Due += next.Interval;
                mainThread.Post(_ =>
                {
                    if (!next.Callback())
                        timers.Remove(next);
                }, null);
                Pump();
            }
            clock = end;
        }

        /// <summary>Runs one command: tap VIEW, type VIEW TEXT, pick VIEW ITEM, toggle VIEW, row LIST N, tab TITLE, back.</summary>
        public void Command(string line)
        {
            var words = line.Trim().Split(' ', 2);
            var rest = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (words[0].ToLowerInvariant())
                {
                    case "tap": Tap(rest); break;
                    case "type": var (entry, text) = Split<InputView>(rest); Type(entry, text); break;
                    case "pick": var (picker, item) = Split<Picker>(rest); Pick(picker, item); break;
                    case "toggle": Toggle(rest); break;
                    case "row":
                        var at = rest.LastIndexOf(' ');
                        Row(at < 0 ? "" : rest.Substring(0, at), int.Parse(rest.Substring(at + 1)));
                        break;
                    case "tab": Tab(rest); break;
                    case "back": Back(); break;
                    case "": break;
                    default: output.WriteLine("Commands: tap VIEW, type VIEW TEXT, pick VIEW ITEM, toggle VIEW, row LIST N, tab TITLE, back, quit"); break;
                }
            }
            catch (Exception e) when (e is InvalidOperationException || e is FormatException || e is ArgumentOutOfRangeException)
            {
                output.WriteLine("! " + e.Message);
            }
        }

        /// <summary>Taps a button; "LIST N" taps the button in row N of a list.</summary>
        public void Tap(string view)
        {
            switch (Enabled(TryFind<View>(view, v => v is Button || v is ImageButton) ?? RowButton(view) ?? Find<View>(view, v => v is Button || v is ImageButton), view))
            {
                case Button button: button.SendClicked(); break;
                case ImageButton image: image.SendClicked(); break;
                default: throw new InvalidOperationException("\"" + view + "\" is not a button");
            }
            Settle();
        }

        /// <summary>A disabled view takes no tap, text, pick or toggle.</summary>
        static T Enabled<T>(T element, string name) where T : Element =>
            element is VisualElement visual && !visual.IsEnabled ? throw new InvalidOperationException("\"" + name + "\" is disabled") : element;

        View RowButton(string view)
        {
            var at = view.LastIndexOf(' ');
            if (at < 0 || !int.TryParse(view.Substring(at + 1), out var number) || !(TryFind<ListView>(view.Substring(0, at), null) is ListView list)
                || number < 1 || number > list.Rows.Count)
                return null;
            var row = new List<(Element Element, string Line)>();
            Walk(list.Rows[number - 1].Cell, row, new Dictionary<Element, string>());
            return row.Select(r => r.Element).OfType<View>().FirstOrDefault(v => v is Button || v is ImageButton);
        }

        public void Type(string view, string text)
        {
            Enabled(Find<InputView>(view), view).Text = text;
            Settle();
        }

        public void Pick(string view, string item)
        {
            var picker = Enabled(Find<Picker>(view), view);
            var index = picker.Items.Select(i => i.ToLowerInvariant()).ToList().IndexOf(item.Trim().ToLowerInvariant());
            if (index < 0)
                throw new InvalidOperationException("\"" + item + "\" is not one of " + string.Join(" | ", picker.Items));
            picker.SelectedIndex = index;
            Settle();
        }

        public void Toggle(string view)
        {
            switch (Enabled(Find<Element>(view, v => v is Switch || v is SwitchCell), view))
            {
                case Switch toggle: toggle.IsToggled = !toggle.IsToggled; break;
                case SwitchCell cell: cell.On = !cell.On; break;
                default: throw new InvalidOperationException("\"" + view + "\" is not a switch");
            }
            Settle();
        }

        /// <summary>Taps row <paramref name="number"/> (from 1) of the list; with no name, of the only list shown.</summary>
        public void Row(string list, int number)
        {
            var lists = Shown().Select(s => s.Element).OfType<ListView>().ToList();
            var view = list != "" ? Find<ListView>(list) : lists.Count == 1 ? lists[0]
                : throw new InvalidOperationException("Name the list: this page shows " + lists.Count + " lists");
            if (number < 1 || number > view.Rows.Count)
                throw new InvalidOperationException("The list has " + view.Rows.Count + " rows");
            view.TapRow(number - 1);
            Settle();
        }

        public void Tab(string title)
        {
            var tabs = TopPage() as TabbedPage ?? throw new InvalidOperationException("This page has no tabs");
            tabs.CurrentPage = tabs.Children.FirstOrDefault(p => string.Equals(p.Title, title.Trim(), StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException("No tab " + title);
            Settle();
        }

        /// <summary>The phone's back button.</summary>
        public void Back()
        {
            app.MainPage.SendBackButtonPressed();
            Settle();
        }

        /// <summary>The page on top as the screen prints it.</summary>
        public string Show()
        {
            var page = TopPage();
            var lines = new List<string> { "== " + page.Title + " ==" };
            if (page is TabbedPage tabs)
                lines.Add("tabs: " + string.Join(" | ", tabs.Children.Select(p => p == tabs.CurrentPage ? "[" + p.Title + "]" : p.Title)));
            lines.AddRange(Shown().Where(s => s.Line != null).Select(s => s.Line));
            return string.Join(Environment.NewLine, lines);
        }

        Page TopPage()
        {
            var page = app.MainPage;
            while (page is NavigationPage navigation)
                page = navigation.CurrentPage;
            return page;
        }

        /// <summary>Runs what waits on the main thread, then puts each dialog that shows up to the user.</summary>
        void Settle()
        {
            Pump();
            while (dialogs.Count > 0)
            {
                var dialog = dialogs.Peek();
                output.WriteLine("-- " + dialog.Title + " --");
                if (!string.IsNullOrEmpty(dialog.Message))
                    output.WriteLine(dialog.Message);
                output.WriteLine(dialog.IsPrompt ? "(type the answer, or cancel)" : string.Join(" ", dialog.Buttons.Select(b => "[" + b + "]")));
                var answer = nextAnswer();
                if (answer == null)
                    return;
                var button = dialog.Buttons.FirstOrDefault(b => string.Equals(b, answer.Trim(), StringComparison.OrdinalIgnoreCase));
                if (dialog.IsPrompt)
                    button = answer.Trim().Equals("cancel", StringComparison.OrdinalIgnoreCase) ? null
                        : dialog.MaxLength >= 0 && answer.Length > dialog.MaxLength ? answer.Substring(0, dialog.MaxLength) : answer;
                else if (button == null && dialog.Buttons.Length > 1)
                    continue;
                dialogs.Dequeue().Answer.SetResult(dialog.IsPrompt ? button : button ?? dialog.Buttons.FirstOrDefault());
                Pump();
            }
        }

        void Pump()
        {
            while (mainThread.Next(out var work))
            {
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    // Work on the main thread that throws is kept in Errors and printed, and the
                    // run goes on; on a phone an unhandled exception on the main thread ends the
                    // app.
                    Errors.Add(e);
                    output.WriteLine("! error: " + e.GetType().Name + ": " + e.Message);
                }
            }
        }

        (string, string) Split<T>(string rest) where T : Element
        {
            var words = rest.Split(' ');
            for (var n = words.Length; n >= 1; n--)
            {
                var name = string.Join(" ", words.Take(n));
                if (TryFind<T>(name, null) != null)
                    return (name, string.Join(" ", words.Skip(n)));
            }
            throw new InvalidOperationException("No view named at the start of \"" + rest + "\"");
        }

        T Find<T>(string name, Func<T, bool> kind = null) where T : Element =>
            TryFind(name, kind) ?? throw new InvalidOperationException("No view \"" + name + "\" on this page");

        /// <summary>A shown view by the page field that holds it, else by its visible text or placeholder.</summary>
        T TryFind<T>(string name, Func<T, bool> kind) where T : Element
        {
            var shown = Shown().Select(s => s.Element).OfType<T>().Where(e => kind == null || kind(e)).ToList();
            var page = TopPage();
            object field = null;
            for (var type = page.GetType(); type != null && field == null; type = type.BaseType)
                field = type.GetField(name.Trim(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)?.GetValue(page);
            return shown.FirstOrDefault(e => e == field)
                ?? shown.FirstOrDefault(e => string.Equals(Text(e), name.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        Dictionary<Element, string> FieldNames()
        {
            var names = new Dictionary<Element, string>();
            var page = TopPage();
            for (var type = page.GetType(); type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.GetValue(page) is Element element && !names.ContainsKey(element))
                        names[element] = field.Name;
            return names;
        }

        static string Text(Element element) => element switch
        {
            Button b => b.Text,
            ImageButton i => i.Source?.ToString(),
            InputView i => i.Placeholder,
            Picker p => p.Title,
            Label l => l.Text,
            SwitchCell s => s.Text,
            _ => null,
        };

        /// <summary>The visible views of the page on top, in layout order, each with its printed line.</summary>
        List<(Element Element, string Line)> Shown()
        {
            var shown = new List<(Element, string)>();
            var page = TopPage();
            var fields = FieldNames();
            if (NavigationPage.GetTitleView(page) is View title)
                Walk(title, shown, fields);
            Walk(page is TabbedPage tabs ? tabs.CurrentPage : page, shown, fields);
            return shown;
        }

        static void Walk(Element element, List<(Element, string)> shown, Dictionary<Element, string> fields)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                return;
            string Name() => fields.TryGetValue(element, out var field) ? field : Text(element);
            switch (element)
            {
                case ContentPage page: Walk(page.Content, shown, fields); break;
                case Layout<View> layout: foreach (var child in layout.Children) Walk(child, shown, fields); break;
                case ScrollView scroll: Walk(scroll.Content, shown, fields); break;
                case Frame frame: Walk(frame.Content, shown, fields); break;
                case ViewCell cell: Walk(cell.View, shown, fields); break;
                case Label label when !string.IsNullOrEmpty(label.Text): shown.Add((label, label.Text)); break;
                case Button button: shown.Add((button, "[" + button.Text + "]")); break;
                case ImageButton image: shown.Add((image, "[" + image.Source + "]")); break;
                case Image image: shown.Add((image, "<" + image.Source + ">")); break;
                case InputView input: shown.Add((input, (input.Placeholder ?? Name()) + ": \"" + input.Text + "\"")); break;
                case Picker picker:
                    shown.Add((picker, Name() + ": " + picker.Items.ElementAtOrDefault(picker.SelectedIndex) + " (items: " + string.Join(" | ", picker.Items) + ")"));
                    break;
                case Switch toggle: shown.Add((toggle, Name() + ": " + (toggle.IsToggled ? "on" : "off"))); break;
                case SwitchCell cell: shown.Add((cell, cell.Text + ": " + (cell.On ? "on" : "off"))); break;
                case TextCell cell: shown.Add((cell, cell.Text)); break;
                case ListView list:
                    shown.Add((list, null));
                    for (var i = 0; i < list.Rows.Count; i++)
                    {
                        var row = new List<(Element Element, string Line)>();
                        Walk(list.Rows[i].Cell, row, fields);
                        shown.Add((null, (i + 1) + ". " + string.Join(" | ", row.Where(r => r.Line != null).Select(r => r.Line))));
                        shown.AddRange(row.Select(r => (r.Element, (string)null)));
                    }
                    break;
                case TableView table:
                    foreach (var section in table.Root)
                    {
                        if (!string.IsNullOrEmpty(section.Title))
                            shown.Add((section, section.Title));
                        foreach (var cell in section)
                            Walk(cell, shown, fields);
                    }
                    break;
            }
        }

        sealed class Ticker
        {
            public TimeSpan Interval, Due;
            public Func<bool> Callback;
        }

        /// <summary>The main thread's queue: what is posted to it runs between commands, in order.</summary>
        sealed class MainThreadContext : SynchronizationContext
        {
            readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();

            public override void Post(SendOrPostCallback d, object state) => queue.Enqueue(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => d(state);

            public bool Next(out Action work) => queue.TryDequeue(out work);
        }
    }
}
