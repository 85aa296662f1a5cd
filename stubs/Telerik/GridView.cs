// Compile-only stand-in for Telerik UI for WPF (the vendor's control library); not the vendor's code.
// Only the types and members the program uses, written from its callers; plain bodies.

using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class RadGridView : Control
    {
        public IEnumerable ItemsSource { get; set; }

        public object SelectedItem { get; set; }

        public SelectionMode SelectionMode { get; set; }

        public bool AutoGenerateColumns { get; set; }

        public bool ShowGroupPanel { get; set; }

        public bool IsReadOnly { get; set; }

        public bool CanUserDeleteRows { get; set; }

        public ObservableCollection<GridViewColumn> Columns { get; } = new ObservableCollection<GridViewColumn>();

        /// <summary>
        /// Nothing in this stub raises these events, so their handlers never run; Telerik raises
        /// them on selection changes, deletes, edits and adding rows.
        /// </summary>
        public event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        public event EventHandler<GridViewDeletingEventArgs> Deleting;

        public event EventHandler<GridViewDeletedEventArgs> Deleted;

        public event EventHandler<GridViewCellEditEndedEventArgs> CellEditEnded;

        public event EventHandler<GridViewRowEditEndedEventArgs> RowEditEnded;

        public event EventHandler<GridViewAddingNewEventArgs> AddingNewDataItem;

        /// <summary>
        /// Always returns false and ends no edit in this stub; Telerik cancels the current edit and
        /// returns whether it succeeded.
        /// </summary>
        public bool CancelEdit()
        {
            return false;
        }
    }

    public class GridViewColumn : FrameworkContentElement
    {
        public object Header { get; set; }

        public DataTemplate CellTemplate { get; set; }
    }

    public class GridViewDataColumn : GridViewColumn
    {
        public Binding DataMemberBinding { get; set; }

        public bool IsReadOnly { get; set; }
    }

    public class SelectionChangeEventArgs : RoutedEventArgs
    {
    }

    public class GridViewCellEditEndedEventArgs : RoutedEventArgs
    {
        public GridViewCell Cell { get; set; }

        public object NewData { get; set; }

        public object OldData { get; set; }

        public GridViewEditAction EditAction { get; set; }
    }

    public class GridViewRowEditEndedEventArgs : RoutedEventArgs
    {
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRow : Control
    {
        public bool IsSelected { get; set; }

        public bool IsCurrent { get; set; }
    }

    public class GridViewCell : ContentControl
    {
        public bool IsCurrent { get; set; }

        public GridViewRow ParentRow { get; set; }
    }

    public enum GridViewEditAction
    {
        Cancel
    }

    public class GridViewDeletingEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }

    public class GridViewDeletedEventArgs : RoutedEventArgs
    {
        public IEnumerable Items { get; set; }
    }

    public class GridViewAddingNewEventArgs : RoutedEventArgs
    {
        public object NewObject { get; set; }
    }
}
