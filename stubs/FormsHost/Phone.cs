// Stand-in for the phone and Xamarin.Forms' Android platform: Forms.Init with the platform's
// services, the activity's start of the app, the renderers' part in the pages' life cycle (a page
// shown appears, a page hidden disappears), and the platform's alerts and action sheets. Nothing is
// drawn: pages, bindings and navigation run in Xamarin.Forms itself; Describe tells what the screen
// holds.
//
// The main thread is the thread that calls Init (the start program's, or a test's). Work posted to
// it (BeginInvokeOnMainThread, the continuations of awaits begun on it, due timers) runs when that
// thread calls Pump, WaitUntil or WaitIdle, as a phone's main looper runs it between events.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public static partial class Phone
    {
        static readonly object gate = new object();
        static readonly Queue<Action> work = new Queue<Action>();
        static readonly List<PendingTimer> timers = new List<PendingTimer>();
        static readonly Stopwatch clock = new Stopwatch();
        static readonly Queue<string> answers = new Queue<string>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly List<string> toasts = new List<string>();
        static readonly object subscriber = new object();
        static Thread mainThread;
        static Application app;
        static Page shownRoot, shownPage;

        /// <summary>
        /// The app's data on the phone (Application.Properties, saved files); it outlives the run.
        /// </summary>
        public static string DataDirectory { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PatientPortalMobileApp");

        /// <summary>
        /// Assemblies the platform lists besides those loaded (Device.GetAssemblies).
        /// </summary>
        internal static List<Assembly> AppAssemblies { get; } = new List<Assembly>();

        public static bool IsMainThread => Thread.CurrentThread == mainThread;

        /// <summary>
        /// True once the app has closed itself; no more of its work runs.
        /// </summary>
        public static bool IsClosed { get; private set; }

        /// <summary>
        /// Forms.Init on a fresh phone: the calling thread becomes the main thread; queued work,
        /// timers, dialogs, queued answers and toasts of an earlier run are dropped.
        /// </summary>
        public static void Init()
        {
            lock (gate)
            {
                work.Clear();
                timers.Clear();
                answers.Clear();
                dialogs.Clear();
                toasts.Clear();
                IsClosed = false;
                clock.Restart();
            }
            mainThread = Thread.CurrentThread;
            idleWorkers = BusyWorkers();
            // A phone has its documents folder, where the app keeps its list caches (XmlHandler).
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents"));
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlags(new string[0]);
            Ticker.SetDefault(new PhoneTicker());
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IDeserializer, PropertiesFile>();
            MessagingCenter.Unsubscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, OnAlert);
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, OnActionSheet);
            RegisterAppServices();
        }

        static partial void RegisterAppServices();

        /// <summary>
        /// What the activity does: Init, create the application, start it and show its page.
        /// </summary>
        internal static Application Launch(Func<Application> create)
        {
            Init();
            shownRoot = shownPage = null;
            app = create();
            // The application of an earlier launch is no longer on the screen.
            app.PropertyChanged += (s, e) => { if (s == app && e.PropertyName == nameof(Application.MainPage)) { OnMainThreadOnly("MainPage"); ShowTop(); } };
            app.ModalPushing += (s, e) => OnMainThreadOnly("modal push");
            app.ModalPopping += (s, e) => OnMainThreadOnly("modal pop");
            app.ModalPushed += (s, e) => { if (s == app) ShowTop(); };
            app.ModalPopped += (s, e) => { if (s == app) ShowTop(); };
            app.SendStart();
            ShowTop();
            return app;
        }

        /// <summary>
        /// The app closes itself (the process ends on a phone): its queued work and timers are
        /// dropped and nothing more of it runs.
        /// </summary>
        public static void Close()
        {
            lock (gate)
            {
                IsClosed = true;
                work.Clear();
                timers.Clear();
            }
            Console.WriteLine("[closed]");
        }

        // ---- the main thread ----

        internal static void BeginInvokeOnMainThread(Action action)
        {
            lock (gate)
            {
                work.Enqueue(action);
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>
        /// Runs on the calling (main) thread the queued work and the due timers, until none is
        /// left; returns how many ran. An exception of that work comes out here, as it would crash
        /// the app on a phone.
        /// </summary>
        public static int Pump()
        {
            int count = 0;
            for (Action next; (next = Next()) != null; count++)
                next();
            return count;
        }

        static Action Next()
        {
            lock (gate)
            {
                if (IsClosed)
                    return null;
                if (work.Count > 0)
                    return work.Dequeue();
                var now = clock.Elapsed;
                var timer = timers.Where(t => t.Due <= now).OrderBy(t => t.Due).FirstOrDefault();
                if (timer == null)
                    return null;
                timers.Remove(timer);
                // As on Android, a timer that returns true is posted again, the interval after it ran.
                return () => { if (timer.Tick()) StartTimer(timer.Interval, timer.Tick); };
            }
        }

        /// <summary>
        /// Pumps until the condition (checked on the main thread) holds; false if it does not
        /// within the timeout.
        /// </summary>
        public static bool WaitUntil(Func<bool> condition, int timeoutMilliseconds = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
            while (true)
            {
                Pump();
                if (condition())
                    return true;
                if (DateTime.UtcNow >= end)
                    return false;
                Wait();
            }
        }

        /// <summary>
        /// Pumps until no work has come for quietMilliseconds (background work that posts back
        /// to the main thread is then taken as done).
        /// </summary>
        public static void WaitIdle(int quietMilliseconds = 200)
        {
            var quietSince = DateTime.UtcNow;
            // Background work of the app still running (on a slow machine) is waited for too,
            // a few seconds at most: some of it sleeps on purpose.
            var patience = quietSince.AddSeconds(3);
            while (DateTime.UtcNow - quietSince < TimeSpan.FromMilliseconds(quietMilliseconds))
            {
                if (Pump() > 0 || DateTime.UtcNow < patience && BusyWorkers() > idleWorkers)
                    quietSince = DateTime.UtcNow;
                Wait();
            }
        }

        // Thread-pool threads at work; idleWorkers is their number when the phone started.
        static int idleWorkers;

        static int BusyWorkers()
        {
            ThreadPool.GetMaxThreads(out var max, out _);
            ThreadPool.GetAvailableThreads(out var available, out _);
            return max - available + (int)ThreadPool.PendingWorkItemCount;
        }

        static void Wait()
        {
            lock (gate)
                if (work.Count == 0)
                    Monitor.Wait(gate, 10);
        }

        class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => BeginInvokeOnMainThread(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    BeginInvokeOnMainThread(() => { try { d(state); } finally { done.Set(); } });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }

        // ---- timers ----

        class PendingTimer
        {
            public TimeSpan Due, Interval;
            public Func<bool> Tick;
        }

        internal static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (gate)
                timers.Add(new PendingTimer { Due = clock.Elapsed + interval, Interval = interval, Tick = callback });
        }

        // ---- alerts, action sheets and toasts ----

        /// <summary>
        /// An alert or action sheet the app showed, and the button that answered it.
        /// </summary>
        public class Dialog
        {
            public string Title, Message, Answer;
            public string[] Buttons;
            public override string ToString() => $"{Title}: {Message} [{string.Join("|", Buttons)}] -> {Answer}";
        }

        /// <summary>
        /// Queues the buttons the user will tap on the next alerts or action sheets, one each. With
        /// none queued, an alert is answered with its cancel button (false) and an action sheet
        /// with its cancel button (or null if it has none), as when the user backs out of it.
        /// </summary>
        public static void Answer(params string[] buttons)
        {
            lock (gate)
                foreach (var button in buttons)
                    answers.Enqueue(button);
        }

        public static IReadOnlyList<Dialog> Dialogs
        {
            get { lock (gate) return dialogs.ToArray(); }
        }

        public static IReadOnlyList<string> Toasts
        {
            get { lock (gate) return toasts.ToArray(); }
        }

        static string Show(string kind, string title, string message, IEnumerable<string> buttons, string backOut)
        {
            var dialog = new Dialog { Title = title, Message = message, Buttons = buttons.Where(b => b != null).ToArray() };
            lock (gate)
            {
                dialog.Answer = answers.Count > 0 ? answers.Dequeue() : backOut;
                dialogs.Add(dialog);
            }
            Console.WriteLine($"[{kind}] {dialog}");
            return dialog.Answer;
        }

        static void OnAlert(Page page, AlertArguments alert)
        {
            var answer = Show("alert", alert.Title, alert.Message, new[] { alert.Accept, alert.Cancel }, alert.Cancel);
            // The user answers after the call that showed it has gone on to its await.
            BeginInvokeOnMainThread(() => alert.SetResult(alert.Accept != null && answer == alert.Accept));
        }

        static void OnActionSheet(Page page, ActionSheetArguments sheet)
        {
            var answer = Show("sheet", sheet.Title, null, new[] { sheet.Destruction }.Concat(sheet.Buttons).Concat(new[] { sheet.Cancel }), sheet.Cancel);
            BeginInvokeOnMainThread(() => sheet.SetResult(answer));
        }

        internal static void Toast(string text)
        {
            lock (gate)
                toasts.Add(text);
            Console.WriteLine("[toast] " + text);
        }

        // ---- the screen ----

        /// <summary>
        /// The page on the screen: the top modal page or the main page, inside its navigation.
        /// </summary>
        public static Page CurrentPage => shownPage;

        static void ShowTop()
        {
            var root = app.MainPage?.Navigation.ModalStack.LastOrDefault() ?? app.MainPage;
            var page = root;
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
                page = container.CurrentPage;
            var oldRoot = shownRoot;
            var oldPage = shownPage;
            shownRoot = root;
            shownPage = page;
            if (root != oldRoot)
            {
                if (oldRoot is NavigationPage oldNavigation)
                {
                    oldNavigation.Pushed -= OnNavigated;
                    oldNavigation.Popped -= OnNavigated;
                    oldNavigation.PoppedToRoot -= OnNavigated;
                    ((INavigationPageController)oldNavigation).PushRequested -= OnNavigationRequested;
                    ((INavigationPageController)oldNavigation).PopRequested -= OnNavigationRequested;
                }
                if (root is NavigationPage navigation)
                {
                    navigation.Pushed += OnNavigated;
                    navigation.Popped += OnNavigated;
                    navigation.PoppedToRoot += OnNavigated;
                    ((INavigationPageController)navigation).PushRequested += OnNavigationRequested;
                    ((INavigationPageController)navigation).PopRequested += OnNavigationRequested;
                }
                oldRoot?.SendDisappearing();
                Enable(root, page);
                root?.SendAppearing();
            }
            else if (page != oldPage)
            {
                oldPage?.SendDisappearing();
                Enable(root, page);
                page?.SendAppearing();
            }
        }

        static void OnNavigated(object sender, NavigationEventArgs e) => ShowTop();

        static void OnNavigationRequested(object sender, NavigationRequestedEventArgs e) => OnMainThreadOnly(e.RequestType.ToString());

        // As on Android, only the main thread may change the page shown.
        static void OnMainThreadOnly(string change)
        {
            if (!IsMainThread)
                throw new InvalidOperationException("Only the main thread may change the page shown (" + change + ").");
        }

        // A page with a renderer is "platform enabled"; its alerts go out only then.
        static void Enable(params Page[] pages)
        {
            foreach (var page in pages.Where(p => p != null))
                page.IsPlatformEnabled = true;
        }

        /// <summary>
        /// What the page (by default the current one) shows, in short: its title, then one line for
        /// each visible text (those of one grid row on one line): "text" of a label, [text] of a button, &lt;text or placeholder&gt; of an
        /// input, (n items) of a list.
        /// </summary>
        public static string Describe(Page page = null)
        {
            page = page ?? CurrentPage;
            if (page == null)
                return "(no page)";
            var text = new StringBuilder($"== {page.Title} ({page.GetType().Name})");
            Grid lastGrid = null;
            int lastRow = -1;
            foreach (var element in Shown(page))
            {
                string line;
                switch (element)
                {
                    case Label label: line = label.FormattedText?.ToString() ?? label.Text; break;
                    case Button button: line = "[" + button.Text + "]"; break;
                    case Entry entry: line = "<" + (string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.IsPassword ? new string('*', entry.Text.Length) : entry.Text) + ">"; break;
                    case Editor editor: line = "<" + (string.IsNullOrEmpty(editor.Text) ? editor.Placeholder : editor.Text) + ">"; break;
                    case SearchBar search: line = "<" + (string.IsNullOrEmpty(search.Text) ? search.Placeholder : search.Text) + ">"; break;
                    case Picker picker: line = "<" + (picker.SelectedItem ?? picker.Title) + ">"; break;
                    case DatePicker date: line = "<" + date.Date.ToString(date.Format) + ">"; break;
                    case ListView list: line = "(" + (list.ItemsSource?.Cast<object>().Count() ?? 0) + " items)"; break;
                    case ItemsView items: line = "(" + (items.ItemsSource?.Cast<object>().Count() ?? 0) + " items)"; break;
                    default: line = null; break;
                }
                if (string.IsNullOrWhiteSpace(line) || line == "[]" || line == "<>")
                    continue;
                // The texts of one grid row share a line.
                var grid = element.Parent as Grid;
                text.Append(grid != null && grid == lastGrid && Grid.GetRow(element) == lastRow ? " | " : "\n  ").Append(line.Trim().Replace('\n', ' '));
                lastGrid = grid;
                lastRow = grid == null ? -1 : Grid.GetRow(element);
            }
            return text.ToString();
        }

        // The visible elements under the parent, in the order of the screen.
        static IEnumerable<Element> Shown(Element parent)
        {
            foreach (var child in parent.LogicalChildren)
                if (!(child is VisualElement visual) || visual.IsVisible)
                {
                    yield return child;
                    foreach (var descendant in Shown(child))
                        yield return descendant;
                }
        }
    }
}
