// Compile-only stand-in for Telerik UI for WPF (the vendor's control library); not the vendor's code.
// Only the types and members the program uses, written from its callers; plain bodies.

using System;
using System.Windows;

namespace Telerik.Windows.Controls.DragDrop
{
    public static class RadDragAndDropManager
    {
        public static readonly DependencyProperty AllowDragProperty = DependencyProperty.RegisterAttached(
            "AllowDrag", typeof(bool), typeof(RadDragAndDropManager));

        public static void SetAllowDrag(DependencyObject target, bool bAllowDrag)
        {
            target.SetValue(AllowDragProperty, bAllowDrag);
        }

        /// <summary>
        /// The drag and drop handler methods have empty bodies in this stub, so the handlers are
        /// never attached or called; Telerik adds them as routed event handlers on the target.
        /// </summary>
        public static void AddDragQueryHandler(DependencyObject target, EventHandler<DragDropQueryEventArgs> handler)
        {
        }

        public static void AddDropQueryHandler(DependencyObject target, EventHandler<DragDropQueryEventArgs> handler)
        {
        }

        public static void AddDropInfoHandler(DependencyObject target, EventHandler<DragDropEventArgs> handler)
        {
        }

        /// <summary>
        /// Does nothing in this stub, unlike SetAllowDrag above, so the target is never marked as a
        /// drop target.
        /// </summary>
        public static void SetAllowDrop(DependencyObject target, bool bAllowDrop)
        {
        }

        public static object GenerateArrowCue()
        {
            return null;
        }
    }

    public class DragDropOptions
    {
        public DragStatus Status { get; set; }

        public FrameworkElement Source { get; set; }

        public FrameworkElement Destination { get; set; }

        public object Payload { get; set; }

        public object DragCue { get; set; }

        public object ArrowCue { get; set; }

        public Point CurrentDragPoint { get; set; }
    }

    public enum DragStatus
    {
        DragQuery,
        DropDestinationQuery,
        DropComplete
    }

    public class DragDropEventArgs : RoutedEventArgs
    {
        public DragDropOptions Options { get; set; }
    }

    public class DragDropQueryEventArgs : DragDropEventArgs
    {
        public bool? QueryResult { get; set; }

        public T GetElement<T>(Point point) where T : FrameworkElement
        {
            return default(T);
        }
    }
}
