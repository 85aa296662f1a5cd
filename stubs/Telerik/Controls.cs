// Compile-only stand-in for Telerik UI for WPF (the vendor's control library); not the vendor's code.
// Only the types and members the program uses, written from its callers; plain bodies.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.ScheduleView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Charting")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : RoutedEventArgs
    {
    }
}

namespace Telerik.Windows.Controls
{
    #region Windows

    public class RadWindow : Window
    {
        public object Header { get; set; }

        public bool IsDragging { get; private set; }

        public new event EventHandler<WindowClosedEventArgs> Closed;

        public event EventHandler<WindowPreviewClosedEventArgs> PreviewClosed;
    }

    public class WindowClosedEventArgs : RoutedEventArgs
    {
    }

    public class WindowPreviewClosedEventArgs : RoutedEventArgs
    {
        public bool? Cancel { get; set; }
    }

    #endregion

    #region Buttons, text and menus

    public class RadButton : Button
    {
    }

    public class RadWatermarkTextBox : TextBox
    {
        public object WatermarkContent { get; set; }
    }

    public class PickerTextBox : TextBox
    {
    }

    public class RadBusyIndicator : ContentControl
    {
        /// <summary>
        /// A plain property in this stub, so a binding cannot target it; in Telerik, IsBusy,
        /// BusyContent and DisplayAfter are dependency properties, and IsBusy shows or hides the
        /// busy overlay.
        /// </summary>
        public bool IsBusy { get; set; }

        public object BusyContent { get; set; }

        public TimeSpan DisplayAfter { get; set; }
    }

    public class RadContextMenu : ItemsControl
    {
        public static new readonly DependencyProperty ContextMenuProperty = DependencyProperty.RegisterAttached(
            "ContextMenu", typeof(RadContextMenu), typeof(RadContextMenu));

        public static void SetContextMenu(DependencyObject element, RadContextMenu value)
        {
            element.SetValue(ContextMenuProperty, value);
        }

        /// <summary>
        /// Setting this only stores the flag in this stub, so no menu opens or closes; in Telerik,
        /// setting it opens or closes the menu.
        /// </summary>
        public bool IsOpen { get; set; }

        public event RoutedEventHandler Opened;

        /// <summary>
        /// Always gives null in this stub; Telerik returns the element of type T under the click
        /// that opened the menu, or null when there is none.
        /// </summary>
        public T GetClickedElement<T>() where T : FrameworkElement
        {
            return default(T);
        }
    }

    public class RadMenu : ItemsControl
    {
    }

    public class RadMenuItem : HeaderedItemsControl
    {
        public event EventHandler<RadRoutedEventArgs> Click;
    }

    #endregion

    #region Selectors

    public class RadComboBox : ComboBox
    {
        public TextSearchMode TextSearchMode { get; set; }
    }

    public enum TextSearchMode
    {
        Contains
    }

    public class RadComboBoxItem : ComboBoxItem
    {
    }

    public class RadTabControl : TabControl
    {
        public new event RadSelectionChangedEventHandler SelectionChanged;
    }

    public class RadTabItem : TabItem
    {
    }

    public delegate void RadSelectionChangedEventHandler(object sender, RadSelectionChangedEventArgs e);

    public class RadSelectionChangedEventArgs : SelectionChangedEventArgs
    {
        public RadSelectionChangedEventArgs(RoutedEvent routedEvent, IList removedItems, IList addedItems)
            : base(routedEvent, removedItems, addedItems)
        {
        }
    }

    public class RadTreeView : ItemsControl
    {
        public object SelectedItem { get; set; }

        public event SelectionChangedEventHandler SelectionChanged;
    }

    public class RadTreeViewItem : HeaderedItemsControl
    {
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
            "IsExpanded", typeof(bool), typeof(RadTreeViewItem));

        public bool IsSelected { get; set; }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }
    }

    public class RadDocking : ContentControl
    {
    }

    public class RadPaneGroup : ItemsControl
    {
    }

    public class RadPane : HeaderedContentControl
    {
    }

    #endregion

    #region Input

    public class RadDatePicker : Control
    {
        public DateTime? SelectedDate { get; set; }

        public DateTime? SelectedValue { get; set; }

        public string DateTimeText { get; set; }

        public object TooltipContent { get; set; }

        public object ErrorTooltipContent { get; set; }
    }

    public class RadDateTimePicker : Control
    {
        public event SelectionChangedEventHandler SelectionChanged;

        public DateTime? SelectedDate { get; set; }

        public DateTime? SelectedValue { get; set; }

        public TimeSpan? SelectedTime { get; set; }

        public IEnumerable ClockItemsSource { get; set; }

        public DateTime? SelectableDateStart { get; set; }

        public DateTime? SelectableDateEnd { get; set; }

        public InputMode InputMode { get; set; }
    }

    public enum InputMode
    {
        TimePicker
    }

    public class RadNumericUpDown : Control
    {
        public double? Value { get; set; }

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public int NumberDecimalDigits { get; set; }

        public NumberFormatInfo NumberFormatInfo { get; set; }

        public event EventHandler<RadRangeBaseValueChangedEventArgs> ValueChanged;
    }

    public class RadRangeBaseValueChangedEventArgs : RoutedEventArgs
    {
    }

    public class RadColorPicker : Control
    {
        public Color SelectedColor { get; set; }

        public IEnumerable MainPaletteItemsSource { get; set; }

        public event EventHandler SelectedColorChanged;
    }

    public class RadCalendar : Control
    {
        public ObservableCollection<DateTime> SelectedDates { get; } = new ObservableCollection<DateTime>();

        public DateTime DisplayDate { get; set; }

        public DateTime? DisplayDateStart { get; set; }

        public DateTime? DisplayDateEnd { get; set; }

        public SelectionMode SelectionMode { get; set; }

        public DataTemplateSelector DayTemplateSelector { get; set; }

        public CultureInfo Culture { get; set; }

        public event SelectionChangedEventHandler SelectionChanged;

        public event EventHandler<Telerik.Windows.Controls.Calendar.CalendarDateChangedEventArgs> DisplayDateChanged;
    }

    #endregion

    #region Themes

    public static class StyleManager
    {
        public static readonly DependencyProperty ThemeProperty = DependencyProperty.RegisterAttached(
            "Theme", typeof(Theme), typeof(StyleManager));

        /// <summary>
        /// Only stores the value in this stub; in Telerik, it sets the theme the controls use when
        /// no other theme is set for them.
        /// </summary>
        public static Theme ApplicationTheme { get; set; }

        /// <summary>
        /// The body is empty in this stub, so the element keeps its theme; Telerik gives the
        /// element the theme of the parent.
        /// </summary>
        public static void SetThemeFromParent(DependencyObject element, DependencyObject parent)
        {
        }
    }

    public class Theme
    {
    }

    public class Office_BlackTheme : Theme
    {
    }

    public class Office_BlueTheme : Theme
    {
    }

    public class Office_SilverTheme : Theme
    {
    }

    public class SummerTheme : Theme
    {
    }

    public class VistaTheme : Theme
    {
    }

    public class Windows7Theme : Theme
    {
    }

    #endregion

    #region Extensions

    public static class ElementTreeExtensions
    {
        /// <summary>
        /// Always gives null in this stub; Telerik walks up the tree from the element and returns
        /// the first ancestor of type T.
        /// </summary>
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            return default(T);
        }

        /// <summary>
        /// Always an empty sequence in this stub; Telerik returns the element's descendants of type
        /// T.
        /// </summary>
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            return new T[0];
        }
    }

    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds every item of the sequence to the collection. The one member of this stand-in that
        /// does its real work: the calendars and schedulers fill their collections through it.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }

    #endregion
}

namespace Telerik.Windows.Controls.Calendar
{
    public class CalendarButtonContent
    {
        public DateTime Date { get; set; }
    }

    public class CalendarDateChangedEventArgs : RoutedEventArgs
    {
    }
}
