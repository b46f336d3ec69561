// Stands in for the Windows Phone 7.1 platform: the phone's part. It starts the app in its own AppDomain (the app's
// folder as base, ServiceReferences.ClientConfig as configuration), takes typed taps and prints the screen as text.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Controls.Maps;
using Microsoft.Phone.Controls.Maps.Core;
using Microsoft.Phone.Shell;

namespace PhoneHost
{
    /// <summary>
    /// Start gives a host whose calls go to the app's AppDomain. Run carries out one command and returns what was
    /// printed during it (message boxes, calls, tiles, navigation failures, errors) followed by the screen.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        // In the caller's domain.
        AppDomain domain;
        Host inner;

        // In the app's domain.
        readonly BlockingCollection<Action> commands = new BlockingCollection<Action>();
        readonly StringBuilder printed = new StringBuilder();
        readonly Queue<string> answers = new Queue<string>();
        TextReader input;
        TextWriter output;
        bool inCommand, stopped;

        public static int Main(string[] args)
        {
            var stdin = new StreamReader(Console.OpenStandardInput(), new UTF8Encoding(false));
            var stdout = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false)) { AutoFlush = true };
            var host = Start(args.Length > 0 ? args[0] : null, stdin, stdout);
            string line;
            while (!host.Closed && (line = stdin.ReadLine()) != null)
            {
                if (line.Trim().Length == 0) continue;
                if (line.Trim() == "quit") break;
                stdout.WriteLine("> " + line.Trim());
                host.Run(line);
            }
            host.Quit();
            return 0;
        }

        /// <summary>
        /// Starts the app found in appDir (default: this program's folder). With input, OK/Cancel boxes that Run's
        /// answers do not cover read their answer from it; with output, everything is also written there as it happens.
        /// </summary>
        public static Host Start(string appDir = null, TextReader input = null, TextWriter output = null)
        {
            appDir = Path.GetFullPath(appDir ?? Path.GetDirectoryName(typeof(Host).Assembly.Location));
            var setup = new AppDomainSetup { ApplicationBase = appDir, ConfigurationFile = Path.Combine(appDir, "ServiceReferences.ClientConfig") };
            var domain = AppDomain.CreateDomain("phone", null, setup);
            var inner = (Host)domain.CreateInstanceFromAndUnwrap(typeof(Host).Assembly.Location, typeof(Host).FullName);
            var host = new Host { domain = domain, inner = inner };
            host.StartOutput = inner.Boot(appDir, input, output);
            return host;
        }

        /// <summary>What was printed while the app started, followed by the first screen.</summary>
        public string StartOutput { get; private set; }

        /// <summary>True once the app has closed (Back on its first page).</summary>
        public bool Closed => inner != null ? inner.Closed : AppClosed();

        /// <summary>Runs one command; answers feed the OK/Cancel message boxes in order ("ok" or "cancel").</summary>
        public string Run(string command, params string[] answers) =>
            inner != null ? inner.Run(command, answers) : OnUi(() => Execute(command.Trim()), answers);

        public string Show() => Run("show");

        /// <summary>The stored setting (IsolatedStorageSettings) as text, null when absent.</summary>
        public string Setting(string key) => inner != null ? inner.Setting(key) : StoredSetting(key);

        public string[] SettingKeys() => inner != null ? inner.SettingKeys() : StoredKeys();

        /// <summary>The pinned tiles' NavigationUris, in the order "tile N" takes them.</summary>
        public string[] Tiles() => inner != null ? inner.Tiles() : PinnedTiles();

        // These touch the phone's types, so they run only in the app's domain.
        static bool AppClosed() => Platform.Closed;
        static string StoredSetting(string key) => IsolatedStorageSettings.ApplicationSettings.values.TryGetValue(key, out var v) ? Dump(v, 0) : null;
        static string[] StoredKeys() => IsolatedStorageSettings.ApplicationSettings.values.Keys.ToArray();
        static string[] PinnedTiles() => ShellTile.ActiveTiles.Select(t => t.NavigationUri.OriginalString).ToArray();

        public void Quit()
        {
            if (inner == null) { stopped = true; commands.Add(() => { }); return; }
            try { inner.Quit(); } catch { }
            inner = null;
            try { AppDomain.Unload(domain); } catch { }
        }

        public override object InitializeLifetimeService() => null;

        internal string Boot(string appDir, TextReader input, TextWriter output)
        {
            this.input = input;
            this.output = output;
            Directory.SetCurrentDirectory(appDir);
            Platform.Print = Print;
            Platform.Answer = Answer;
            WebRequest.DefaultWebProxy = new WatchedProxy(WebRequest.DefaultWebProxy);
            ServicePointManager.DefaultConnectionLimit = 1000;
            // Mono's WCF client blocks a pool thread per call; with few threads a call would wait queued (unseen by
            // the idle check) until the pool grows.
            ThreadPool.GetMinThreads(out int workers, out int io);
            ThreadPool.SetMinThreads(Math.Max(workers, 32), Math.Max(io, 32));
            WarmUpWcf();
            AppDomain.CurrentDomain.UnhandledException += (s, e) => { Platform.ReplyArrived(); Print("[error] " + Platform.Describe((Exception)e.ExceptionObject)); };
            new Thread(Loop) { IsBackground = true, Name = "UI" }.Start();
            return OnUi(() =>
            {
                var app = Assembly.Load("com.dalterix.V2");
                string cls;
                using (var xaml = app.GetManifestResourceStream("App.xaml"))
                    cls = (string)XDocument.Load(xaml).Root.Attribute(XNamespace.Get("http://schemas.microsoft.com/winfx/2006/xaml") + "Class");
                Activator.CreateInstance(app.GetType(cls, true));
                PhoneApplicationService.Current?.RaiseLaunching();
                var page = (string)XDocument.Load(Path.Combine(appDir, "WMAppManifest.xml")).Root.Element("App").Element("Tasks").Element("DefaultTask").Attribute("NavigationPage");
                var frame = (PhoneApplicationFrame)Application.Current.GetType().GetProperty("RootFrame").GetValue(Application.Current);
                frame.Navigate(new Uri("/" + page.TrimStart('/'), UriKind.Relative));
            }, null);
        }

        /// <summary>The UI thread: runs the dispatcher, and the host's commands when they come.</summary>
        void Loop()
        {
            var dispatcher = Deployment.Current.Dispatcher;
            dispatcher.thread = Thread.CurrentThread;
            dispatcher.pumped = true;
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(dispatcher));
            while (!stopped)
            {
                if (commands.TryTake(out var command)) command();
                else dispatcher.RunOne(50);
            }
        }

        string OnUi(Action action, string[] given)
        {
            if (AppClosed()) return "[host] the app has closed\n";
            string result = null;
            using (var done = new ManualResetEventSlim())
            {
                commands.Add(() =>
                {
                    inCommand = true;
                    foreach (var a in given ?? new string[0]) answers.Enqueue(a);
                    int busy = BusyWorkers();
                    try { action(); } catch (Exception e) { Platform.Unhandled(e); }
                    RunUntilIdle(busy);
                    string screen = Screen();
                    lock (printed)
                    {
                        output?.Write(screen);
                        result = printed.ToString() + screen;
                        printed.Clear();
                    }
                    answers.Clear();
                    inCommand = false;
                    done.Set();
                });
                done.Wait();
            }
            return result;
        }

        void Print(string line)
        {
            lock (printed)
            {
                printed.AppendLine(line);
                output?.WriteLine(line);
            }
        }

        string Answer()
        {
            if (answers.Count > 0) return answers.Dequeue();
            return inCommand ? input?.ReadLine() : null;
        }

        /// <summary>
        /// Runs queued UI work until the app is idle: nothing queued for a quiet period (KTV_IDLE_MS, 400 ms) in which
        /// the process also stayed nearly still (under a fifth of a core: a cold WCF call spends a second setting up on
        /// a pool thread before its request starts), no web request waiting for its response (given up KTV_REPLY_MS,
        /// 5000 ms, after the last request started), and no more pool threads at work than before the command;
        /// at most KTV_IDLE_MAX_MS (30000 ms).
        /// </summary>
        void RunUntilIdle(int busyBefore)
        {
            int quiet = Setting("KTV_IDLE_MS", 400), reply = Setting("KTV_REPLY_MS", 5000), cap = Setting("KTV_IDLE_MAX_MS", 30000);
            var dispatcher = Deployment.Current.Dispatcher;
            var process = Process.GetCurrentProcess();
            var clock = Stopwatch.StartNew();
            long last = 0;
            TimeSpan cpu = process.TotalProcessorTime;
            while (true)
            {
                if (dispatcher.RunOne(20)) { last = clock.ElapsedMilliseconds; process.Refresh(); cpu = process.TotalProcessorTime; continue; }
                bool waiting = Platform.pending > 0 && Environment.TickCount - Platform.lastRequest < reply || BusyWorkers() > busyBefore;
                if (!waiting && clock.ElapsedMilliseconds - last >= quiet)
                {
                    process.Refresh();
                    var used = process.TotalProcessorTime - cpu;
                    cpu += used;
                    if (used.TotalMilliseconds < (clock.ElapsedMilliseconds - last) / 5) { Platform.pending = 0; return; }
                    last = clock.ElapsedMilliseconds;
                }
                if (clock.ElapsedMilliseconds >= cap) { Print("[host] still busy after " + cap + " ms"); return; }
            }
        }

        [ServiceContract] interface IWarmUp { [OperationContract] void Nothing(); }
        [System.Runtime.Serialization.DataContract] class WarmUpRow { }

        /// <summary>
        /// Opens and drops one channel of a contract of the host's own, so the WCF client code is ready before the
        /// app's first calls: Mono's client channel lets a second call start while the first is still opening the
        /// channel, and that call fails ("not at created state but at Opening state"); a cold first open makes this
        /// likely, a warm one all but never. It also serializes one data contract, so Mono reads the serializers'
        /// config section once here: two first calls reading it at once can fail ("Item has already been added").
        /// </summary>
        static void WarmUpWcf()
        {
            new System.Runtime.Serialization.DataContractSerializer(typeof(WarmUpRow)).WriteObject(Stream.Null, new WarmUpRow());
            var factory = new ChannelFactory<IWarmUp>(new BasicHttpBinding(), "http://127.0.0.1:9/");
            var channel = (ICommunicationObject)factory.CreateChannel();
            channel.Open();
            channel.Abort();
            factory.Abort();
        }

        /// <summary>Pool threads at work: a web call being set up or its reply being read.</summary>
        static int BusyWorkers()
        {
            ThreadPool.GetAvailableThreads(out int workers, out int io);
            ThreadPool.GetMaxThreads(out int maxWorkers, out int maxIo);
            return maxWorkers - workers + maxIo - io;
        }

        static int Setting(string variable, int fallback) =>
            int.TryParse(Environment.GetEnvironmentVariable(variable), out var v) && v > 0 ? v : fallback;

        static PhoneApplicationFrame Frame => PhoneApplicationFrame.Current;

        void Execute(string command)
        {
            var words = command.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string verb = words.Length > 0 ? words[0] : "", name = words.Length > 1 ? words[1] : null, rest = words.Length > 2 ? words[2] : null;
            switch (verb)
            {
                case "show": return;
                case "back": Frame.BackKey(); return;
                case "tap": Tap(name, rest); return;
                case "type":
                    var box = Find(name);
                    if (box is TextBox t) t.Text = rest ?? "";
                    else if (box is PasswordBox p) p.Password = rest ?? "";
                    else if (box != null) Print("[host] " + name + " takes no text");
                    return;
                case "enter":
                    var target = Find(name);
                    var key = new KeyEventArgs { Key = Key.Enter, PlatformKeyCode = 13, OriginalSource = target };
                    for (var e = target; e != null && !key.Handled; e = e.Parent) e.RaiseKeyUp(key);
                    return;
                case "select":
                    var found = Find(name);
                    if (found is Selector list) { if (int.TryParse(rest, out var i)) list.SelectedIndex = i; else Print("[host] select NAME INDEX"); }
                    else if (found != null) Print("[host] " + name + " is no list");
                    return;
                case "menu": Menu(command.Substring(4).Trim()); return;
                case "tile":
                    var tiles = ShellTile.ActiveTiles.ToList();
                    if (int.TryParse(name, out var n) && n >= 0 && n < tiles.Count) Frame.Navigate(tiles[n].NavigationUri);
                    else Print("[host] no tile " + name + " (" + tiles.Count + " pinned)");
                    return;
                default: Print("[host] unknown command: " + command + " (tap, type, enter, select, menu, back, tile, show, quit)"); return;
            }
        }

        /// <summary>A shown element of the current page by x:Name; prints why not when there is none.</summary>
        FrameworkElement Find(string name)
        {
            var page = Frame.Page;
            var e = name == null ? null : page?.FindName(name) as FrameworkElement;
            if (e == null) Print("[host] no element " + name + " on this page");
            else if (!Shown(e, page)) { Print("[host] " + name + " is not shown"); return null; }
            return e;
        }

        static bool Shown(FrameworkElement e, FrameworkElement page)
        {
            for (; e != null; e = e.Parent)
            {
                if (e.Visibility == Visibility.Collapsed) return false;
                if (e == page) return true;
            }
            return false;
        }

        void Tap(string name, string rest)
        {
            var e = Find(name);
            if (e == null) return;
            var args = (rest ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (args.Length > 0)
            {
                if (!(e is ItemsControl list)) { Print("[host] " + name + " has no rows"); return; }
                if (!int.TryParse(args[0], out var row) || row < 0 || row >= list.rows.Count) { Print("[host] " + name + " has no row " + args[0] + " (" + list.rows.Count + " rows)"); return; }
                e = list.rows[row];
                if (list is ContextMenu) { (e as MenuItem)?.RaiseClick(); return; }
                (list as Selector)?.Select(row, true);
                if (args.Length > 1)
                {
                    e = e.FindName(args[1]) as FrameworkElement;
                    if (e == null) { Print("[host] row " + row + " of " + name + " has no element " + args[1]); return; }
                }
            }
            (e as Button)?.RaiseClick();
            (e as MenuItem)?.RaiseClick();
            var tap = new GestureEventArgs { OriginalSource = e };
            for (; e != null && !tap.Handled; e = e.Parent) e.RaiseTap(tap);
        }

        void Menu(string text)
        {
            var page = Frame.Page;
            var bar = page?.ApplicationBar;
            var item = bar == null ? null : bar.Buttons.Cast<object>().Concat(bar.MenuItems.Cast<object>()).OfType<ApplicationBarMenuItem>().FirstOrDefault(i => i.Text == text);
            if (item != null)
            {
                if (!bar.IsVisible) Print("[host] the application bar is hidden");
                else if (!item.IsEnabled) Print("[host] " + text + " is disabled");
                else item.RaiseClick();
                return;
            }
            var button = Elements(page).OfType<Button>().FirstOrDefault(b => Equals(b.Content, text) && Shown(b, page));
            if (button == null) { Print("[host] no application bar item or button " + text); return; }
            button.RaiseClick();
            var tap = new GestureEventArgs { OriginalSource = button };
            for (FrameworkElement e = button; e != null && !tap.Handled; e = e.Parent) e.RaiseTap(tap);
        }

        static IEnumerable<FrameworkElement> Elements(FrameworkElement root) =>
            root == null ? Enumerable.Empty<FrameworkElement>() : new[] { root }.Concat(root.LogicalChildren().SelectMany(Elements));

        // The screen: the page's shown named elements with their texts, and each list's rows.

        string Screen()
        {
            var sb = new StringBuilder();
            var page = Frame?.Page;
            if (page == null) return "== (no page) ==\n";
            sb.Append("== ").Append(page.uri.OriginalString).Append(" (back stack ").Append(Frame.BackDepth).Append(") ==\n");
            foreach (var child in page.LogicalChildren()) Render(child, 1, sb);
            var bar = page.ApplicationBar;
            if (bar != null && bar.IsVisible)
            {
                var buttons = bar.Buttons.OfType<ApplicationBarMenuItem>().Select(b => b.Text).ToList();
                var menu = bar.MenuItems.OfType<ApplicationBarMenuItem>().Select(b => b.Text).ToList();
                sb.Append("  appbar:").Append(buttons.Count > 0 ? " buttons " + string.Join(" | ", buttons) : "").Append(menu.Count > 0 ? (buttons.Count > 0 ? ";" : "") + " menu " + string.Join(" | ", menu) : "").Append('\n');
            }
            return sb.ToString();
        }

        static void Line(StringBuilder sb, int depth, string text) => sb.Append(' ', depth * 2).Append(OneLine(text)).Append('\n');

        static string OneLine(string s) => (s ?? "").Replace("\r\n", "\\n").Replace("\n", "\\n");

        static string Text(object o) => o is string s ? s : o is FrameworkElement ? null : o?.ToString();

        static string Label(FrameworkElement e) => string.IsNullOrEmpty(e.Name) ? "(" + e.GetType().Name + ")" : e.Name + " [" + e.GetType().Name + "]";

        void Render(FrameworkElement e, int depth, StringBuilder sb)
        {
            if (e.Visibility == Visibility.Collapsed) return;
            bool named = !string.IsNullOrEmpty(e.Name);
            if (e is ItemsControl list)
            {
                string title = Text((e as Pivot)?.Title ?? (e as Panorama)?.Title ?? (e as ListPicker)?.Header);
                Line(sb, depth, Label(e) + (title != null ? ": " + title : "") + (e is Selector s ? (title != null ? "," : "") + " selected " + s.SelectedIndex : ""));
                for (int i = 0; i < list.rows.Count; i++)
                {
                    var row = list.rows[i];
                    if (row.Visibility == Visibility.Collapsed) continue;
                    if (row is PivotItem || row is PanoramaItem)
                    {
                        string header = Text((row as PivotItem)?.Header ?? (row as PanoramaItem)?.Header);
                        Line(sb, depth + 1, "[" + i + "]" + (string.IsNullOrEmpty(row.Name) ? "" : " " + row.Name) + (header != null ? ": " + header : ""));
                        foreach (var child in row.LogicalChildren()) Render(child, depth + 2, sb);
                    }
                    else Line(sb, depth + 1, "[" + i + "] " + string.Join(" | ", RowTexts(row)));
                }
                return;
            }
            string line = null;
            if (e is TextBlock tb) line = named ? e.Name + ": " + tb.Text : null;
            else if (e is TextBox tx) line = named ? e.Name + ": " + tx.Text : null;
            else if (e is PasswordBox pw) line = named ? e.Name + ": " + pw.Password : null;
            else if (e is Button b && Text(b.Content) != null) line = named ? e.Name + ": " + Text(b.Content) : null;
            else if (e is Image img) line = named ? Label(e) + " " + img.Source : null;
            else if (e is WebBrowser web) line = Label(e) + " " + Browser(web);
            else if (e is MapBase map) line = Label(e) + " " + (map.Center == null ? "no location" : map.Center + " zoom " + map.ZoomLevel);
            else if (e is Pushpin pin) line = Label(e) + " " + (pin.Location?.ToString() ?? "no location");
            else if (e is MenuItem mi) line = Label(e) + ": " + Text(mi.Header);
            if (line != null) Line(sb, depth, line);
            foreach (var child in e.LogicalChildren()) Render(child, line != null ? depth + 1 : depth, sb);
        }

        static string Browser(WebBrowser web) => web.html != null ? "html " + web.html : web.Source != null ? "source " + web.Source.OriginalString : "blank";

        /// <summary>The texts a row shows, named elements labelled.</summary>
        static IEnumerable<string> RowTexts(FrameworkElement e)
        {
            if (e.Visibility == Visibility.Collapsed) yield break;
            string text = null;
            if (e is TextBlock tb) text = tb.Text;
            else if (e is TextBox tx) text = tx.Text;
            else if (e is PasswordBox pw) text = pw.Password;
            else if (e is Button b) text = Text(b.Content);
            else if (e is MenuItem mi) text = Text(mi.Header);
            else if (e is PivotItem pi) text = Text(pi.Header);
            else if (e is Image img && !string.IsNullOrEmpty(e.Name)) text = Path.GetFileName(img.Source?.ToString() ?? "");
            else if (e is WebBrowser web) text = Browser(web);
            else if (e is ItemsControl list) text = "(" + list.rows.Count + " rows)";
            if (!string.IsNullOrEmpty(text)) yield return string.IsNullOrEmpty(e.Name) ? text : e.Name + "=" + text;
            if (e is ItemsControl) yield break;
            foreach (var child in e.LogicalChildren())
                foreach (var t in RowTexts(child)) yield return t;
        }

        /// <summary>A stored value as text: dictionaries and lists by entry, other objects by public property.</summary>
        static string Dump(object v, int depth)
        {
            if (v == null) return "null";
            if (v is string || v.GetType().IsPrimitive || depth > 3) return v.ToString();
            if (v is IDictionary d) return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + "=" + Dump(d[k], depth + 1))) + "}";
            if (v is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(x => Dump(x, depth + 1))) + "]";
            var props = v.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0);
            return "{" + string.Join(", ", props.Select(p => p.Name + "=" + Dump(p.GetValue(v), depth + 1))) + "}";
        }
    }
}
