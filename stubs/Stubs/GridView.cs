// Small working replacement for the grid control library: only the types and members that
// Page.xaml.cs and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class GridViewTableDefinition
    {
        public IEnumerable DataSource { get; set; }

        public event EventHandler<DataRecordCreateEventArgs> PreviewDataRecordCreate;

        internal void OnPreviewDataRecordCreate(DataRecordCreateEventArgs e) => this.PreviewDataRecordCreate?.Invoke(this, e);
    }

    public class RadGridView : UIElement
    {
        public GridViewTableDefinition TableDefinition { get; } = new();

        public IEnumerable ItemsSource { get; set; }

        public event EventHandler<RowLoadedEventArgs> RowLoaded;

        // The rows are made on the first layout, after the page's constructor has subscribed RowLoaded.
        public override void UpdateLayout() => this.AddRows(this, this.TableDefinition, this.ItemsSource);

        private void AddRows(UIElement parent, GridViewTableDefinition definition, IEnumerable items)
        {
            foreach (object item in items)
            {
                DataRecordCreateEventArgs e = new() { Data = item };
                definition.OnPreviewDataRecordCreate(e);
                GridViewRow row = e.IsExpandableRecord ? new GridViewExpandableRow() : new GridViewRow();
                row.Item = item;
                parent.Add(row);
                this.RowLoaded?.Invoke(this, new RowLoadedEventArgs { Row = row });
                e.ChildTableDefinitions.ForEach(child => this.AddRows(row, child, child.DataSource));
            }
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRow : UIElement
    {
        public object Item { get; set; }
    }

    public class GridViewExpandableRow : GridViewRow
    {
    }

    public class RowLoadedEventArgs : EventArgs
    {
        public GridViewRow Row { get; set; }
    }
}

namespace Telerik.Windows.Data
{
    public class DataRecordCreateEventArgs : EventArgs
    {
        public object Data { get; set; }

        public bool IsExpandableRecord { get; set; }

        public List<GridViewTableDefinition> ChildTableDefinitions { get; } = new();
    }
}

namespace Telerik.Windows.Controls.DragDrop
{
    public class DragDropOptions
    {
        public UIElement Destination { get; set; }
    }

    public class DragDropEventArgs : EventArgs
    {
        public DragDropOptions Options { get; set; }
    }

    public class DragDropQueryEventArgs : DragDropEventArgs
    {
        public bool QueryResult { get; set; }
    }

    public static class RadDragAndDropManager
    {
        public static readonly RoutedEvent DragQueryEvent = new(), DropQueryEvent = new(), DragInfoEvent = new(), DropInfoEvent = new();
        /// <summary>
        /// In this stub the allow flags are kept in static dictionaries keyed by element and never
        /// removed, so they are shared by every application started in the process. In the library,
        /// AllowDrag and AllowDrop are attached properties stored on each element.
        /// </summary>
        private static readonly Dictionary<DependencyObject, bool> allowDrag = new(), allowDrop = new();

        public static void SetAllowDrag(DependencyObject element, bool value) => allowDrag[element] = value;

        public static void SetAllowDrop(DependencyObject element, bool value) => allowDrop[element] = value;

        // The start lets source go over target, or over nothing where target is null, and learns
        // whether the drop was taken. The events of one drag share its options.
        public static bool Drag(UIElement source, UIElement target)
        {
            DragDropOptions options = new();
            if (!allowDrag.GetValueOrDefault(source) || !Query(source, DragQueryEvent, options))
            {
                return false;
            }
            bool taken = target != null && allowDrop.GetValueOrDefault(target) && Query(options.Destination = target, DropQueryEvent, options);
            DragDropEventArgs info = new() { Options = options };
            source.RaiseEvent(DragInfoEvent, info);
            if (taken)
            {
                target.RaiseEvent(DropInfoEvent, info);
            }
            return taken;
        }

        private static bool Query(UIElement element, RoutedEvent routedEvent, DragDropOptions options)
        {
            DragDropQueryEventArgs e = new() { Options = options };
            element.RaiseEvent(routedEvent, e);
            return e.QueryResult;
        }
    }
}
