// Stands in for the Windows Phone 7.1 platform: Silverlight's controls (System.Windows.Controls), headless.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace System.Windows.Controls
{
    /// <summary>
    /// A headless imitation of the Silverlight control tree. Content, child and collection setters
    /// pass each element through Adopt and Orphan, which keeps the logical tree current.
    /// ItemsControl rebuilds its rows whenever its items change, and Selector then carries its
    /// selection over to the new items.
    /// </summary>
    public class Control : FrameworkElement { }

    public class ContentControl : Control
    {
        object content;
        public object Content
        {
            get => content;
            set { Orphan(content); content = value; Adopt(value); }
        }
        internal override IEnumerable<FrameworkElement> LogicalChildren() =>
            content is FrameworkElement e ? base.LogicalChildren().Concat(new[] { e }) : base.LogicalChildren();
        internal override void AddChild(object child) => Content = child;
    }

    public class UserControl : ContentControl { }

    public class Page : UserControl
    {
        internal PhoneApplicationFrame frame;
        internal Uri uri;
        public NavigationService NavigationService => frame?.Service;
        public NavigationContext NavigationContext { get; internal set; }
        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }
        protected virtual void OnNavigatedFrom(NavigationEventArgs e) { }
        internal void NavigatedTo(NavigationEventArgs e) => OnNavigatedTo(e);
        internal void NavigatedFrom(NavigationEventArgs e) => OnNavigatedFrom(e);
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;
        internal void RaiseClick() => Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
    }

    public class ScrollViewer : ContentControl { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
        internal override void AddChild(object child) => Text = child as string ?? Text;
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";
    }

    public class PasswordBox : Control
    {
        public string Password { get; set; } = "";
    }

    public class Image : FrameworkElement
    {
        public object Source { get; set; }
    }

    public class Border : FrameworkElement
    {
        UIElement child;
        public UIElement Child
        {
            get => child;
            set { Orphan(child); child = value; Adopt(value); }
        }
        internal override IEnumerable<FrameworkElement> LogicalChildren() =>
            child is FrameworkElement e ? base.LogicalChildren().Concat(new[] { e }) : base.LogicalChildren();
        internal override void AddChild(object c) => Child = (UIElement)c;
    }

    public sealed class UIElementCollection : Collection<UIElement>
    {
        readonly FrameworkElement owner;
        internal UIElementCollection(FrameworkElement owner) { this.owner = owner; }
        protected override void InsertItem(int index, UIElement item) { base.InsertItem(index, item); owner.Adopt(item); }
        protected override void SetItem(int index, UIElement item) { FrameworkElement.Orphan(this[index]); base.SetItem(index, item); owner.Adopt(item); }
        protected override void RemoveItem(int index) { var old = this[index]; base.RemoveItem(index); FrameworkElement.Orphan(old); }
        protected override void ClearItems() { var old = this.ToList(); base.ClearItems(); old.ForEach(FrameworkElement.Orphan); }
    }

    public abstract class Panel : FrameworkElement
    {
        protected Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; }
        internal override IEnumerable<FrameworkElement> LogicalChildren() => base.LogicalChildren().Concat(Children.OfType<FrameworkElement>());
        internal override void AddChild(object child) => Children.Add((UIElement)child);
    }

    public class StackPanel : Panel { }

    public class Grid : Panel
    {
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
    }

    public sealed class RowDefinition : DependencyObject { }
    public sealed class ColumnDefinition : DependencyObject { }

    /// <summary>
    /// Silverlight throws InvalidOperationException when Items is changed while ItemsSource is set.
    /// This stub accepts such changes, and they last until ItemsSource is set again or raises a
    /// collection change.
    /// </summary>
    public sealed class ItemCollection : Collection<object>
    {
        readonly ItemsControl owner;
        bool quiet;
        internal ItemCollection(ItemsControl owner) { this.owner = owner; }
        protected override void InsertItem(int index, object item) => Platform.OnUi(() => { base.InsertItem(index, item); Changed(); });
        protected override void SetItem(int index, object item) => Platform.OnUi(() => { base.SetItem(index, item); Changed(); });
        protected override void RemoveItem(int index) => Platform.OnUi(() => { base.RemoveItem(index); Changed(); });
        protected override void ClearItems() => Platform.OnUi(() => { base.ClearItems(); Changed(); });
        void Changed() { if (!quiet) owner.ItemsChanged(); }

        internal void Reset(IEnumerable items)
        {
            quiet = true;
            try { Clear(); if (items != null) foreach (var item in items) Add(item); }
            finally { quiet = false; }
            owner.ItemsChanged();
        }
    }

    /// <summary>Shows each item as a row: the item itself when it is an element, else its ItemTemplate built for it.</summary>
    public class ItemsControl : Control
    {
        IEnumerable source;
        DataTemplate template;
        internal List<FrameworkElement> rows = new List<FrameworkElement>();

        public ItemsControl() { Items = new ItemCollection(this); }
        public ItemCollection Items { get; }

        /// <summary>Items mirror it from now on (read at once, then again on each collection change).</summary>
        public IEnumerable ItemsSource
        {
            get => source;
            set
            {
                if (ReferenceEquals(value, source)) return;
                var items = value?.Cast<object>().ToList();
                Platform.OnUi(() =>
                {
                    if (source is INotifyCollectionChanged old) old.CollectionChanged -= SourceChanged;
                    source = value;
                    if (value is INotifyCollectionChanged now) now.CollectionChanged += SourceChanged;
                    Items.Reset(items);
                });
            }
        }

        public DataTemplate ItemTemplate
        {
            get => template;
            set { Platform.OnUi(() => { template = value; BuildRows(); }); }
        }

        void SourceChanged(object sender, NotifyCollectionChangedEventArgs e) => Platform.OnUi(() => Items.Reset(source));

        internal virtual void ItemsChanged() => BuildRows();

        void BuildRows()
        {
            foreach (var row in rows) if (row is ItemRow || !Items.Contains(row)) Orphan(row);
            rows = Items.Select(MakeRow).ToList();
        }

        FrameworkElement MakeRow(object item)
        {
            if (item is FrameworkElement element)
            {
                if (element.Parent != this) Adopt(element);
                return element;
            }
            var row = new ItemRow { scope = new NameScope() };
            row.DataContext = item;
            row.Content = template != null ? template.Build(row.scope) : new TextBlock { Text = item?.ToString() ?? "" };
            Adopt(row);
            return row;
        }

        internal override IEnumerable<FrameworkElement> LogicalChildren() => base.LogicalChildren().Concat(rows);
        internal override void AddChild(object child) => Items.Add(child);
    }

    /// <summary>Holds one item's row (its DataContext is the item; names inside the template live in its own scope).</summary>
    internal sealed class ItemRow : ContentControl { }

    public class ListBox : Primitives.Selector { }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems) { RemovedItems = removedItems; AddedItems = addedItems; }
        public IList AddedItems { get; }
        public IList RemovedItems { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace System.Windows.Controls.Primitives
{
    /// <summary>SelectedIndex and SelectedItem in step; SelectionChanged when the selected item changes.</summary>
    public class Selector : ItemsControl
    {
        int index = -1;
        object item;

        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get => index;
            set
            {
                Platform.OnUi(() =>
                {
                    if (value < -1 || value >= Items.Count) throw new ArgumentOutOfRangeException(nameof(value));
                    Select(value, true);
                });
            }
        }

        public object SelectedItem
        {
            get => item;
            set => Platform.OnUi(() => Select(value == null ? -1 : Items.IndexOf(value), true));
        }

        /// <summary>Pickers, pivots and panoramas always have a selection while they have items.</summary>
        internal virtual bool KeepsSelection => false;
        /// <summary>Pivots and panoramas take their first item without telling.</summary>
        internal virtual bool QuietFirstSelection => false;

        internal void Select(int i, bool raise)
        {
            object old = item;
            int oldIndex = index;
            index = i;
            item = i < 0 ? null : Items[i];
            if (raise && (!Equals(old, item) || (oldIndex < 0) != (i < 0)))
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(old == null ? new object[0] : new[] { old }, item == null ? new object[0] : new[] { item }));
        }

        internal override void ItemsChanged()
        {
            base.ItemsChanged();
            int i = item == null ? -1 : Items.IndexOf(item);
            if (i < 0 && KeepsSelection && Items.Count > 0) i = 0;
            Select(i, !(QuietFirstSelection && index < 0));
        }
    }
}
