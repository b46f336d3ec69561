// Stands in for the Windows Phone 7.1 platform: the phone's own parts (Microsoft.Phone.*: frame and pages, the
// Silverlight toolkit's controls, the shell, tasks, maps), location (System.Device.Location) and isolated settings.
#pragma warning disable CS0067 // events the app hooks but the headless phone never raises
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    /// <summary>Shows one page at a time, keeps the back stack.</summary>
    public class PhoneApplicationFrame : ContentControl
    {
        static Dictionary<string, Type> pages;
        readonly Stack<PhoneApplicationPage> back = new Stack<PhoneApplicationPage>();
        bool busy;
        internal readonly NavigationService Service;
        internal static PhoneApplicationFrame Current;

        public PhoneApplicationFrame() { Service = new NavigationService(this); Current = this; }

        public event NavigatedEventHandler Navigated;
        public event NavigationFailedEventHandler NavigationFailed;
        public bool CanGoBack => back.Count > 0;
        public Uri Source => (Content as Page)?.uri;
        public Uri CurrentSource => Source;
        internal PhoneApplicationPage Page => Content as PhoneApplicationPage;
        internal int BackDepth => back.Count;

        /// <summary>Opens the page whose XAML lies at the uri's path; while a page is being shown, it waits its turn.</summary>
        public bool Navigate(Uri source)
        {
            if (busy || !Deployment.Current.Dispatcher.CheckAccess()) { Deployment.Current.Dispatcher.Post(() => Navigate(source)); return true; }
            busy = true;
            try
            {
                string s = source.OriginalString;
                int q = s.IndexOf('?');
                string path = (q < 0 ? s : s.Substring(0, q)).TrimStart('/');
                PhoneApplicationPage page;
                try
                {
                    var type = PageType(path) ?? throw new InvalidOperationException("No XAML was found at the location '/" + path + "'.");
                    page = (PhoneApplicationPage)Activator.CreateInstance(type);
                }
                catch (Exception e)
                {
                    if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                    Platform.Print("[navigation failed] " + s + ": " + Platform.Describe(e));
                    NavigationFailed?.Invoke(this, new NavigationFailedEventArgs(source, e));
                    return true;
                }
                var old = Page;
                if (old != null)
                {
                    Safe(() => old.NavigatedFrom(new NavigationEventArgs(page, source, NavigationMode.New)));
                    back.Push(old);
                }
                page.NavigationContext = new NavigationContext(Query(q < 0 ? "" : s.Substring(q + 1)));
                Show(page, source, NavigationMode.New);
            }
            finally { busy = false; }
            return true;
        }

        public void GoBack()
        {
            if (busy || !Deployment.Current.Dispatcher.CheckAccess()) { Deployment.Current.Dispatcher.Post(GoBack); return; }
            if (back.Count == 0) throw new InvalidOperationException("There is no page to go back to.");
            busy = true;
            try
            {
                var page = back.Pop();
                Safe(() => Page?.NavigatedFrom(new NavigationEventArgs(page, page.uri, NavigationMode.Back)));
                Show(page, page.uri, NavigationMode.Back);
            }
            finally { busy = false; }
        }

        void Show(PhoneApplicationPage page, Uri uri, NavigationMode mode)
        {
            page.frame = this;
            page.uri = uri;
            Content = page;
            var args = new NavigationEventArgs(page, uri, mode);
            Safe(() => page.NavigatedTo(args));
            Safe(() => Navigated?.Invoke(this, args));
            Safe(page.RaiseLoaded);
        }

        static void Safe(Action a)
        {
            try { a(); } catch (Exception e) { Platform.Unhandled(e); }
        }

        /// <summary>The Back key: BackKeyPress, then back (or closing the app) unless cancelled, as on the phone even when the page went back itself.</summary>
        internal void BackKey()
        {
            var page = Page;
            if (page == null) return;
            var e = new CancelEventArgs();
            page.RaiseBackKeyPress(e);
            if (e.Cancel) return;
            if (CanGoBack) GoBack();
            else
            {
                Safe(() => PhoneApplicationService.Current?.RaiseClosing());
                Platform.Closed = true;
                Platform.Print("[closed]");
            }
        }

        static Dictionary<string, string> Query(string query)
        {
            var result = new Dictionary<string, string>();
            foreach (var pair in query.Split('&').Where(p => p.Length > 0))
            {
                int eq = pair.IndexOf('=');
                result[Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
            return result;
        }

        /// <summary>The page type whose XAML (an embedded resource of the app) lies at the path: its x:Class.</summary>
        static Type PageType(string path)
        {
            if (pages == null)
            {
                pages = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                var app = Application.Current.GetType().Assembly;
                foreach (var name in app.GetManifestResourceNames().Where(n => n.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)))
                    using (var stream = app.GetManifestResourceStream(name))
                    {
                        var cls = (string)XDocument.Load(stream).Root.Attribute(XNamespace.Get("http://schemas.microsoft.com/winfx/2006/xaml") + "Class");
                        var type = cls == null ? null : app.GetType(cls);
                        if (type != null && typeof(PhoneApplicationPage).IsAssignableFrom(type)) pages[name] = type;
                    }
            }
            return pages.TryGetValue(path, out var t) ? t : null;
        }
    }

    public class PhoneApplicationPage : Page
    {
        public ApplicationBar ApplicationBar { get; set; }
        public event EventHandler<CancelEventArgs> BackKeyPress;
        protected virtual void OnBackKeyPress(CancelEventArgs e) => BackKeyPress?.Invoke(this, e);
        internal void RaiseBackKeyPress(CancelEventArgs e) => OnBackKeyPress(e);
    }

    public class Pivot : Selector
    {
        public object Title { get; set; }
        internal override bool KeepsSelection => true;
        internal override bool QuietFirstSelection => true;
    }

    public class PivotItem : ContentControl
    {
        public object Header { get; set; }
    }

    public class Panorama : Selector
    {
        object defaultItem;
        public object Title { get; set; }
        internal override bool KeepsSelection => true;
        internal override bool QuietFirstSelection => true;

        /// <summary>The item the panorama opens at; it becomes the selected item.</summary>
        public object DefaultItem
        {
            get => defaultItem;
            set
            {
                defaultItem = value;
                int i = Items.IndexOf(value);
                if (i >= 0) Select(i, true);
            }
        }
    }

    public class PanoramaItem : ContentControl
    {
        public object Header { get; set; }
    }

    /// <summary>The toolkit's picker: it selects its first item as soon as it has items.</summary>
    public class ListPicker : Selector
    {
        public object Header { get; set; }
        public object FullModeHeader { get; set; }
        public DataTemplate FullModeItemTemplate { get; set; }
        internal override bool KeepsSelection => true;
    }

    public class ContextMenu : ItemsControl { }

    public class MenuItem : Control
    {
        public object Header { get; set; }
        public event RoutedEventHandler Click;
        internal void RaiseClick() => Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
    }

    public static class ContextMenuService
    {
        public static ContextMenu GetContextMenu(DependencyObject element) => (element as FrameworkElement)?.contextMenu;

        public static void SetContextMenu(DependencyObject element, ContextMenu value)
        {
            if (!(element is FrameworkElement owner)) return;
            owner.contextMenu = value;
            owner.Adopt(value);
        }
    }

    public class NavigatingEventArgs : CancelEventArgs
    {
        internal NavigatingEventArgs(Uri uri) { Uri = uri; }
        public Uri Uri { get; }
    }

    /// <summary>Raises Navigating for its Source once it is shown; keeps what NavigateToString gave it.</summary>
    public class WebBrowser : Control
    {
        Uri source;
        bool started;
        internal string html;

        public string Base { get; set; }
        public bool IsScriptEnabled { get; set; }
        public event EventHandler<NavigatingEventArgs> Navigating;
        public event NavigationFailedEventHandler NavigationFailed;

        public Uri Source
        {
            get => source;
            set { source = value; started = false; if (isLoaded) Start(); }
        }

        public void Navigate(Uri uri) => Source = uri;
        /// <summary>
        /// Only stores the string: unlike the phone's browser, nothing is loaded or shown and no
        /// navigation events follow, and SaveToString gives back this last string (or null) rather
        /// than the document on show.
        /// </summary>
        public void NavigateToString(string html) => this.html = html;
        public string SaveToString() => html;

        internal override void OnLoaded() { if (!started) Start(); }

        void Start()
        {
            if (source == null) return;
            started = true;
            // A handler that sets Cancel changes nothing here, and no page is ever loaded
            // afterwards, whereas the real control goes on to load the uri unless the navigation
            // is cancelled.
            Navigating?.Invoke(this, new NavigatingEventArgs(source));
        }
    }
}

namespace Microsoft.Phone.Controls.Maps.Core
{
    public class MapBase : Control
    {
        public MapBase() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; }
        public System.Device.Location.GeoCoordinate Center { get; set; }
        public double ZoomLevel { get; set; }
        public void SetView(System.Device.Location.GeoCoordinate center, double zoomLevel) { Center = center; ZoomLevel = zoomLevel; }
        internal override IEnumerable<FrameworkElement> LogicalChildren() => base.LogicalChildren().Concat(Children.OfType<FrameworkElement>());
        internal override void AddChild(object child) => Children.Add((UIElement)child);
    }
}

namespace Microsoft.Phone.Controls.Maps
{
    public class Map : Core.MapBase { }
    public class MapTileLayer : FrameworkElement { }

    public class Pushpin : ContentControl
    {
        public System.Device.Location.GeoCoordinate Location { get; set; }
    }
}

namespace Microsoft.Phone.Controls.Maps.Platform
{
    public class Location : System.Device.Location.GeoCoordinate { }
}

namespace Microsoft.Phone.Shell
{
    public class ApplicationBar : IAddChild
    {
        public bool IsVisible { get; set; } = true;
        public bool IsMenuEnabled { get; set; } = true;
        public IList Buttons { get; } = new List<object>();
        public IList MenuItems { get; } = new List<object>();
        void IAddChild.AddChild(object child) => Buttons.Add(child);
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }
        public bool IsEnabled { get; set; } = true;
        public event EventHandler Click;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
        public Uri IconUri { get; set; }
    }

    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { public bool IsApplicationInstancePreserved { get; internal set; } }
    public class DeactivatedEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }

    /// <summary>The app's lifetime object (declared in App.xaml).</summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }
        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public IdleDetectionMode ApplicationIdleDetectionMode { get; set; }
        public IDictionary<string, object> State { get; } = new Dictionary<string, object>();
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;
        internal void RaiseLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());
        internal void RaiseClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public abstract class ShellTileData
    {
        public string Title { get; set; }
        public Uri BackgroundImage { get; set; }
    }

    public class StandardTileData : ShellTileData
    {
        public int? Count { get; set; }
        public string BackTitle { get; set; }
        public string BackContent { get; set; }
        public Uri BackBackgroundImage { get; set; }
    }

    /// <summary>The app's pinned (secondary) tiles.</summary>
    public sealed class ShellTile
    {
        internal static readonly List<ShellTile> tiles = new List<ShellTile>();
        ShellTile(Uri uri, ShellTileData data) { NavigationUri = uri; Data = data; }
        public Uri NavigationUri { get; }
        internal ShellTileData Data { get; private set; }
        public static IEnumerable<ShellTile> ActiveTiles => tiles.ToList();

        public static void Create(Uri navigationUri, ShellTileData initialData)
        {
            if (tiles.Any(t => t.NavigationUri.OriginalString == navigationUri.OriginalString))
                throw new InvalidOperationException("Tiles can only be created once for the same uri.");
            tiles.Add(new ShellTile(navigationUri, initialData));
            // On the phone, creating a tile also takes the user out of the app to the Start
            // screen; here the tile is only recorded and printed.
            Platform.Print("[tile " + (tiles.Count - 1) + "] pinned " + navigationUri.OriginalString);
        }

        /// <summary>
        /// Only keeps the new data; no tile on a Start screen changes.
        /// </summary>
        public void Update(ShellTileData data) => Data = data;
        public void Delete() => tiles.Remove(this);
    }
}

namespace Microsoft.Phone.Tasks
{
    public sealed class PhoneCallTask
    {
        public string PhoneNumber { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Only prints the number; the phone would ask the user whether to place the call.
        /// </summary>
        public void Show() => Platform.Print("[call] " + PhoneNumber);
    }
}

namespace Microsoft.Phone.Net.NetworkInformation
{
    public static class DeviceNetworkInformation
    {
        /// <summary>
        /// Always true here, whatever the network; the phone reports whether a connection is
        /// actually available.
        /// </summary>
        public static bool IsNetworkAvailable => true;
    }
}

namespace System.Device.Location
{
    public class GeoCoordinate
    {
        public static readonly GeoCoordinate Unknown = new GeoCoordinate();
        public GeoCoordinate() { }
        /// <summary>
        /// There is no range check here, while the platform's GeoCoordinate throws
        /// ArgumentOutOfRangeException for a latitude outside -90..90 or a longitude outside
        /// -180..180.
        /// </summary>
        public GeoCoordinate(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; set; } = double.NaN;
        public double Longitude { get; set; } = double.NaN;
        public double Altitude { get; set; } = double.NaN;
        public bool IsUnknown => double.IsNaN(Latitude) || double.IsNaN(Longitude);

        /// <summary>Meters along the great circle.</summary>
        public double GetDistanceTo(GeoCoordinate other)
        {
            // If either coordinate is unknown (NaN), this gives NaN, where the platform's
            // GetDistanceTo throws ArgumentException.
            double rad = Math.PI / 180, dLat = (other.Latitude - Latitude) * rad, dLon = (other.Longitude - Longitude) * rad;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(Latitude * rad) * Math.Cos(other.Latitude * rad) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 6376500.0 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        public override string ToString() => IsUnknown ? "Unknown" : Latitude.ToString(CultureInfo.InvariantCulture) + ", " + Longitude.ToString(CultureInfo.InvariantCulture);
    }

    public class GeoPosition<T>
    {
        public GeoPosition(DateTimeOffset timestamp, T position) { Timestamp = timestamp; Location = position; }
        public DateTimeOffset Timestamp { get; set; }
        public T Location { get; set; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position) { Position = position; }
        public GeoPosition<T> Position { get; }
    }

    public enum GeoPositionStatus { Ready, Initializing, NoData, Disabled }
    public enum GeoPositionAccuracy { Default, High }

    public class GeoPositionStatusChangedEventArgs : EventArgs
    {
        public GeoPositionStatusChangedEventArgs(GeoPositionStatus status) { Status = status; }
        public GeoPositionStatus Status { get; }
    }

    /// <summary>Reports the position that KTV_POSITION gives as "latitude,longitude" (degrees), or an unknown one.</summary>
    public class GeoCoordinateWatcher : IDisposable
    {
        public GeoCoordinateWatcher() { }
        public GeoCoordinateWatcher(GeoPositionAccuracy desiredAccuracy) { DesiredAccuracy = desiredAccuracy; }
        public GeoPositionAccuracy DesiredAccuracy { get; }
        public double MovementThreshold { get; set; }
        public GeoPositionStatus Status { get; private set; } = GeoPositionStatus.Disabled;
        public GeoPosition<GeoCoordinate> Position { get; private set; } = new GeoPosition<GeoCoordinate>(DateTimeOffset.MinValue, GeoCoordinate.Unknown);
        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;
        public event EventHandler<GeoPositionStatusChangedEventArgs> StatusChanged;

        public void Start() => TryStart(false, TimeSpan.Zero);
        public void Start(bool suppressPermissionPrompt) => TryStart(suppressPermissionPrompt, TimeSpan.Zero);

        public bool TryStart(bool suppressPermissionPrompt, TimeSpan timeout)
        {
            var parts = (Environment.GetEnvironmentVariable("KTV_POSITION") ?? "").Split(',');
            double lat = 0, lon = 0;
            bool known = parts.Length == 2
                && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lon);
            Position = new GeoPosition<GeoCoordinate>(DateTimeOffset.Now, known ? new GeoCoordinate(lat, lon) : GeoCoordinate.Unknown);
            Status = known ? GeoPositionStatus.Ready : GeoPositionStatus.NoData;
            var position = Position;
            System.Windows.Deployment.Current.Dispatcher.Post(() =>
            {
                StatusChanged?.Invoke(this, new GeoPositionStatusChangedEventArgs(Status));
                if (known) PositionChanged?.Invoke(this, new GeoPositionChangedEventArgs<GeoCoordinate>(position));
            });
            return known;
        }

        public void Stop() => Status = GeoPositionStatus.Disabled;
        public void Dispose() => Stop();
    }
}

namespace System.IO.IsolatedStorage
{
    /// <summary>One dictionary for the process; Save keeps nothing more.</summary>
    public sealed class IsolatedStorageSettings
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        IsolatedStorageSettings() { }
        public static IsolatedStorageSettings ApplicationSettings { get; } = new IsolatedStorageSettings();

        public object this[string key]
        {
            get => values[key];
            set => values[key] = value;
        }

        public int Count => values.Count;
        public ICollection Keys => values.Keys;
        public ICollection Values => values.Values;
        public void Add(string key, object value) => values.Add(key, value);
        public bool Contains(string key) => values.ContainsKey(key);
        public bool Remove(string key) => values.Remove(key);
        public void Clear() => values.Clear();
        public void Save() { }

        public bool TryGetValue<T>(string key, out T value)
        {
            bool found = values.TryGetValue(key, out var v) && v is T;
            value = found ? (T)v : default(T);
            return found;
        }
    }
}
