// Stands in for the Windows Phone 7.1 platform: the core of Silverlight for Windows Phone (System.Windows and its
// small namespaces). Headless: elements keep their state, nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

[assembly: InternalsVisibleTo("PhoneHost")]

namespace System.Windows
{
    /// <summary>The host's side of the phone: where the platform prints and where it reads answers.</summary>
    internal static class Platform
    {
        internal static Action<string> Print = s => Console.WriteLine(s);
        internal static Func<string> Answer = () => null;
        internal static bool Closed;
        /// <summary>Web requests started and not yet seen answered, and when the last one started.</summary>
        internal static int pending, lastRequest;

        internal static void RequestStarted() { lastRequest = Environment.TickCount; Interlocked.Increment(ref pending); }
        internal static void ReplyArrived() { int p; while ((p = pending) > 0 && Interlocked.CompareExchange(ref pending, p - 1, p) != p) { } }

        /// <summary>
        /// Runs UI work on the UI thread, waiting for it. Mono's WCF ClientBase raises its Completed events on a
        /// worker thread (Silverlight's on the UI thread), so what those handlers do to elements is carried over.
        /// </summary>
        internal static void OnUi(Action a)
        {
            var dispatcher = Deployment.Current.Dispatcher;
            if (dispatcher.CheckAccess() || !dispatcher.pumped) { a(); return; }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                dispatcher.Post(() => { try { a(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null) Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        internal static string Describe(Exception e)
        {
            while (e is Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string at = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0);
            return e.GetType().Name + ": " + e.Message + (at == null ? "" : " (" + at + ")");
        }

        /// <summary>What an exception that nobody caught does: Application.UnhandledException, then the host prints it.</summary>
        internal static void Unhandled(Exception e)
        {
            while (e is Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            // On the phone, an unhandled exception whose handlers leave Handled false ends the
            // app; here Handled is never read, and the app goes on after the error is printed.
            try { Application.Current?.RaiseUnhandled(e); } catch { }
            Print("[error] " + Describe(e));
        }
    }

    /// <summary>
    /// The default web proxy, watched, so that the host knows when web replies are due: Mono's HttpWebRequest asks
    /// IsBypassed when a request starts and again when its response comes (from GetResponseFromData).
    /// </summary>
    internal sealed class WatchedProxy : Net.IWebProxy
    {
        readonly Net.IWebProxy inner;
        internal WatchedProxy(Net.IWebProxy inner) { this.inner = inner; }
        public Net.ICredentials Credentials { get => inner?.Credentials; set { if (inner != null) inner.Credentials = value; } }
        public Uri GetProxy(Uri destination) => inner?.GetProxy(destination) ?? destination;
        public bool IsBypassed(Uri host)
        {
            if (new Diagnostics.StackTrace(false).ToString().Contains("GetResponseFromData")) Platform.ReplyArrived();
            else Platform.RequestStarted();
            return inner == null || inner.IsBypassed(host);
        }
    }

    public enum Visibility { Visible, Collapsed }

    public class RoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; internal set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) { ExceptionObject = ex; Handled = handled; }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>Where XAML children go: Children, Items, Content or Child.</summary>
    internal interface IAddChild { void AddChild(object child); }

    public class DependencyObject
    {
        internal NameScope scope;
        public Dispatcher Dispatcher => Deployment.Current.Dispatcher;
    }

    /// <summary>Names of one page (or of one row built from a template).</summary>
    internal sealed class NameScope : Dictionary<string, object> { }

    public abstract class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
        public event EventHandler<GestureEventArgs> Tap;
        public event KeyEventHandler KeyUp;

        internal void RaiseTap(GestureEventArgs e) => Tap?.Invoke(this, e);
        internal void RaiseKeyUp(KeyEventArgs e) => KeyUp?.Invoke(this, e);
    }

    public class FrameworkElement : UIElement, IAddChild
    {
        object dataContext;
        bool hasDataContext;
        internal readonly List<Binding> bindings = new List<Binding>();
        internal bool isLoaded;
        internal Microsoft.Phone.Controls.ContextMenu contextMenu;

        public string Name { get; set; }
        public object Tag { get; set; }
        public FrameworkElement Parent { get; private set; }
        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();
        public event RoutedEventHandler Loaded;

        /// <summary>Inherited from the parent until set here; bindings below follow it.</summary>
        public object DataContext
        {
            get => hasDataContext ? dataContext : Parent?.DataContext;
            // In real Silverlight, setting this from a thread other than the UI thread throws an
            // invalid cross-thread access error; here the set is carried over to the UI thread and
            // the caller waits for it.
            set => Platform.OnUi(() => { dataContext = value; hasDataContext = true; DataContextChanged(); });
        }

        /// <summary>Finds a name in this element's name scope (the page's, or the template row's).</summary>
        public object FindName(string name)
        {
            for (FrameworkElement e = this; e != null; e = e.Parent)
                if (e.scope != null) return e.scope.TryGetValue(name, out var found) ? found : null;
            return null;
        }

        internal virtual IEnumerable<FrameworkElement> LogicalChildren() => contextMenu == null ? Enumerable.Empty<FrameworkElement>() : new[] { contextMenu };

        void IAddChild.AddChild(object child) => AddChild(child);
        internal virtual void AddChild(object child) => throw new NotSupportedException(GetType().Name + " takes no content");

        internal void Adopt(object child)
        {
            if (!(child is FrameworkElement e)) return;
            e.Parent = this;
            e.DataContextChanged(true);
            if (isLoaded && !e.isLoaded) Deployment.Current.Dispatcher.Post(() => { if (e.Parent != null && !e.isLoaded) e.RaiseLoaded(); });
        }

        internal static void Orphan(object child)
        {
            if (child is FrameworkElement e) { e.Parent = null; e.MarkUnloaded(); }
        }

        internal void DataContextChanged(bool inheritedOnly = false)
        {
            if (inheritedOnly)
            {
                var own = bindings.FirstOrDefault(b => b.Property.Name == "DataContext");
                if (own != null) { own.Refresh(); return; }
                if (hasDataContext) return;
            }
            foreach (var b in bindings.Where(b => b.Property.Name != "DataContext").ToList()) b.Refresh();
            foreach (var child in LogicalChildren().ToList())
                if (child.Parent == this) child.DataContextChanged(true);
        }

        internal void RaiseLoaded()
        {
            isLoaded = true;
            Loaded?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
            OnLoaded();
            foreach (var child in LogicalChildren().ToList()) if (!child.isLoaded) child.RaiseLoaded();
        }

        internal virtual void OnLoaded() { }

        internal void MarkUnloaded()
        {
            isLoaded = false;
            foreach (var child in LogicalChildren()) child.MarkUnloaded();
        }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get => TryGetValue(key, out var value) ? value : null;
            set => base[key] = value;
        }
        public bool Contains(object key) => ContainsKey(key);
    }

    /// <summary>A row's look, kept as XAML and built anew for each item.</summary>
    public class DataTemplate : DependencyObject
    {
        internal Xml.Linq.XElement xaml;
        internal object component;
        internal List<object> outer;

        public DependencyObject LoadContent() => Build(new NameScope());
        internal FrameworkElement Build(NameScope scope) => xaml == null ? null : (FrameworkElement)XamlLoader.Build(xaml, new XamlContext(component, scope, outer));
    }

    public class Application
    {
        public Application() { Current = this; }
        public static Application Current { get; private set; }
        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();
        public UIElement RootVisual { get; set; }
        public Interop.SilverlightHost Host { get; } = new Interop.SilverlightHost();
        public IList ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>Builds the XAML embedded at "/Assembly;component/path" onto the component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator) => XamlLoader.Load(component, resourceLocator);

        internal void RaiseUnhandled(Exception e) => UnhandledException?.Invoke(this, new ApplicationUnhandledExceptionEventArgs(e, false));
    }

    public class Deployment : DependencyObject
    {
        public static Deployment Current { get; } = new Deployment();
        public new Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public enum MessageBoxButton { OK, OKCancel }
    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    /// <summary>Prints the box; an OK/Cancel box takes its answer (ok or cancel) from the host.</summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText) => Show(messageBoxText, "", MessageBoxButton.OK);

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            var result = MessageBoxResult.None;
            Platform.OnUi(() => result = Ask(messageBoxText, caption, button));
            return result;
        }

        static MessageBoxResult Ask(string messageBoxText, string caption, MessageBoxButton button)
        {
            string text = string.IsNullOrEmpty(caption) ? messageBoxText : caption + ": " + messageBoxText;
            // Returns at once, where the real box blocks the caller until the user taps a button.
            if (button == MessageBoxButton.OK) { Platform.Print("[message] " + text); return MessageBoxResult.OK; }
            string answer = Platform.Answer()?.Trim();
            bool ok = string.Equals(answer, "ok", StringComparison.OrdinalIgnoreCase);
            Platform.Print("[message ok/cancel] " + text + " -> " + (ok ? "ok" : answer == null ? "cancel (no answer given)" : string.Equals(answer, "cancel", StringComparison.OrdinalIgnoreCase) ? "cancel" : "cancel (answer \"" + answer + "\")"));
            return ok ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost { public Settings Settings { get; } = new Settings(); }
    public class Settings { public bool EnableFrameRateCounter { get; set; } }
}

namespace System.Windows.Threading
{
    public class DispatcherOperation { }

    /// <summary>The UI thread's work queue; the host runs it.</summary>
    public sealed class Dispatcher
    {
        readonly Queue<Action> queue = new Queue<Action>();
        internal Thread thread = Thread.CurrentThread;

        public bool CheckAccess() => Thread.CurrentThread == thread;
        public DispatcherOperation BeginInvoke(Action a) => BeginInvoke((Delegate)a);
        public DispatcherOperation BeginInvoke(Delegate d, params object[] args)
        {
            Post(() => d.DynamicInvoke(args));
            return new DispatcherOperation();
        }

        /// <summary>Set once the host runs this queue on the UI thread.</summary>
        internal bool pumped;

        internal void Post(Action a)
        {
            lock (queue) { queue.Enqueue(a); Monitor.PulseAll(queue); }
        }

        /// <summary>Runs one queued item, waiting up to waitMs for one; false when none came.</summary>
        internal bool RunOne(int waitMs)
        {
            Action a;
            lock (queue)
            {
                if (queue.Count == 0 && waitMs > 0) Monitor.Wait(queue, waitMs);
                if (queue.Count == 0) return false;
                a = queue.Dequeue();
            }
            try { a(); } catch (Exception e) { Platform.Unhandled(e); }
            return true;
        }
    }

    /// <summary>Posts to the dispatcher, so async completions (WCF ClientBase) come back on the UI thread.</summary>
    internal sealed class DispatcherSynchronizationContext : SynchronizationContext
    {
        readonly Dispatcher dispatcher;
        internal DispatcherSynchronizationContext(Dispatcher d) { dispatcher = d; }
        public override void Post(SendOrPostCallback d, object state) => dispatcher.Post(() => d(state));
        public override void Send(SendOrPostCallback d, object state)
        {
            if (dispatcher.CheckAccess()) { d(state); return; }
            using (var done = new ManualResetEventSlim())
            {
                dispatcher.Post(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
        }
        public override SynchronizationContext CreateCopy() => this;
    }
}

namespace System.Windows.Input
{
    public enum Key { None = 0, Back = 1, Tab = 2, Enter = 3, Space = 9, Unknown = 255 }

    public class GestureEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
    }

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; internal set; }
        public int PlatformKeyCode { get; internal set; }
        public bool Handled { get; set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}

namespace System.Windows.Navigation
{
    public enum NavigationMode { New, Back, Forward, Refresh }

    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(object content, Uri uri, NavigationMode mode) { Content = content; Uri = uri; NavigationMode = mode; }
        public object Content { get; }
        public Uri Uri { get; }
        public NavigationMode NavigationMode { get; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        internal NavigationFailedEventArgs(Uri uri, Exception e) { Uri = uri; Exception = e; }
        public Uri Uri { get; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);
    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);

    public sealed class NavigationContext
    {
        internal NavigationContext(IDictionary<string, string> query) { QueryString = query; }
        public IDictionary<string, string> QueryString { get; }
    }

    /// <summary>A page's way to its frame.</summary>
    public sealed class NavigationService
    {
        readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;
        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame f) { frame = f; }
        public bool CanGoBack => frame.CanGoBack;
        public Uri Source => frame.Source;
        public Uri CurrentSource => frame.CurrentSource;
        public bool Navigate(Uri source) => frame.Navigate(source);
        public void GoBack() => frame.GoBack();
    }
}

namespace System.Windows.Media
{
    public abstract class Brush : DependencyObject { }
}

namespace System.Windows.Media.Animation
{
    public sealed class Storyboard : DependencyObject
    {
        public event EventHandler Completed;
        /// <summary>
        /// Raises Completed at once, on the caller's thread; a real storyboard runs its animations
        /// over time and raises Completed only when they end.
        /// </summary>
        public void Begin() => Completed?.Invoke(this, EventArgs.Empty);
        public void Stop() { }
    }
}

namespace System.Windows.Ink
{
    public sealed class Stroke : DependencyObject { }
}

namespace System.Windows.Documents
{
    public sealed class LineBreak : DependencyObject { }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(IO.Stream stream, string contentType) { Stream = stream; ContentType = contentType; }
        public IO.Stream Stream { get; }
        public string ContentType { get; }
    }
}

namespace System.Windows.Browser
{
    public static class HttpUtility
    {
        public static string UrlDecode(string s) => Uri.UnescapeDataString((s ?? "").Replace('+', ' '));
        public static string UrlEncode(string s) => Uri.EscapeDataString(s ?? "");
        public static string HtmlEncode(string s) => Net.WebUtility.HtmlEncode(s);
        public static string HtmlDecode(string s) => Net.WebUtility.HtmlDecode(s);
    }
}

namespace System.Windows.Shapes
{
    public abstract class Shape : FrameworkElement { }
    public sealed class Ellipse : Shape { }
    public sealed class Rectangle : Shape { }
}
