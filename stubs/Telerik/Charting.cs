// Compile-only stand-in for Telerik UI for WPF (the vendor's control library); not the vendor's code.
// Only the types and members the program uses, written from its callers; plain bodies.

using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadChart : Control
    {
        public ChartDefaultView DefaultView { get; } = new ChartDefaultView();

        public IEnumerable ItemsSource { get; set; }

        public SeriesDefinition DefaultSeriesDefinition { get; set; }

        public ObservableCollection<SeriesMapping> SeriesMappings { get; } = new ObservableCollection<SeriesMapping>();

        public ObservableCollection<ChartFilterDescriptor> FilterDescriptors { get; } = new ObservableCollection<ChartFilterDescriptor>();
    }
}

namespace Telerik.Windows.Controls.Charting
{
    #region View

    public class ChartDefaultView
    {
        public ChartArea ChartArea { get; } = new ChartArea();

        public ChartTitle ChartTitle { get; } = new ChartTitle();

        public ChartLegend ChartLegend { get; } = new ChartLegend();
    }

    public class ChartArea
    {
        public ObservableCollection<DataSeries> DataSeries { get; } = new ObservableCollection<DataSeries>();

        public Axis AxisX { get; } = new Axis();

        public Axis AxisY { get; } = new Axis();

        public string NoDataString { get; set; }

        public ObservableCollection<object> Extensions { get; } = new ObservableCollection<object>();

        /// <summary>
        /// Nothing raises this event in this stub. The library raises it before an item's tooltip
        /// shows, so that handlers can fill in the tooltip.
        /// </summary>
        public event ItemToolTipEventHandler ItemToolTipOpening;
    }

    public class ChartTitle : ContentControl
    {
    }

    public class ChartLegend : HeaderedContentControl
    {
    }

    public class Axis
    {
        public string Title { get; set; }

        public string DefaultLabelFormat { get; set; }

        public bool IsDateTime { get; set; }

        public double Step { get; set; }

        public int LabelStep { get; set; }
    }

    public delegate void ItemToolTipEventHandler(ItemToolTip2D tooltip, ItemToolTipEventArgs e);

    public class ItemToolTip2D : ContentControl
    {
    }

    public class ItemToolTipEventArgs : EventArgs
    {
        public DataPoint DataPoint { get; set; }
    }

    #endregion

    #region Series and points

    public class DataSeries : ObservableCollection<DataPoint>
    {
        public SeriesDefinition Definition { get; set; }

        public string LegendLabel { get; set; }
    }

    public class DataPoint
    {
        public DataPoint()
        {
        }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValue = yValue;
        }

        public double XValue { get; set; }

        public double YValue { get; set; }

        public string XCategory { get; set; }

        public string Label { get; set; }

        public string LegendLabel { get; set; }

        public object Tooltip { get; set; }
    }

    public class SeriesMapping
    {
        public SeriesDefinition SeriesDefinition { get; set; }

        public string LegendLabel { get; set; }

        public ObservableCollection<ItemMapping> ItemMappings { get; } = new ObservableCollection<ItemMapping>();
    }

    public class ItemMapping
    {
        public string FieldName { get; set; }

        public DataPointMember DataPointMember { get; set; }
    }

    public enum DataPointMember
    {
        YValue,
        XCategory,
        LegendLabel
    }

    public class ChartFilterDescriptor
    {
        /// <summary>
        /// Only the value is kept here; the member name, its type and the operator are dropped. The
        /// library's descriptor keeps all four and uses them to filter chart items.
        /// </summary>
        public ChartFilterDescriptor(string strMember, Type memberType, FilterOperator filterOperator, object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    #endregion

    #region Series definitions

    public class SeriesDefinition
    {
        public SeriesAppearance Appearance { get; } = new SeriesAppearance();

        public InteractivitySettings InteractivitySettings { get; } = new InteractivitySettings();

        public LabelSettings LabelSettings { get; } = new LabelSettings();

        public SeriesVisibility Visibility { get; set; }

        public bool ShowItemLabels { get; set; }

        public bool ShowItemToolTips { get; set; }

        public string ItemLabelFormat { get; set; }

        public LegendDisplayMode LegendDisplayMode { get; set; }

        public Style ItemStyle { get; set; }
    }

    public class BarSeriesDefinition : SeriesDefinition
    {
    }

    public class StackedBarSeriesDefinition : SeriesDefinition
    {
    }

    public class Bar3DSeriesDefinition : SeriesDefinition
    {
    }

    public class LineSeriesDefinition : SeriesDefinition
    {
        public bool ShowPointMarks { get; set; }
    }

    public class SplineSeriesDefinition : LineSeriesDefinition
    {
    }

    public class SeriesAppearance
    {
        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public PointMarkAppearance PointMark { get; } = new PointMarkAppearance();
    }

    public class PointMarkAppearance
    {
        public MarkerShape Shape { get; set; }
    }

    public class InteractivitySettings
    {
        public ChartSelectionMode SelectionMode { get; set; }

        public InteractivityScope HoverScope { get; set; }

        public InteractivityScope SelectionScope { get; set; }
    }

    public class LabelSettings
    {
        public bool ShowZeroValueLabels { get; set; }
    }

    public enum SeriesVisibility
    {
        Visible,
        Collapsed
    }

    public enum LegendDisplayMode
    {
        /// <summary>
        /// Only None exists here. The library also has modes that label the legend by series or by
        /// data point.
        /// </summary>
        None
    }

    public enum MarkerShape
    {
        Square,
        Cross
    }

    public enum ChartSelectionMode
    {
        None
    }

    public enum InteractivityScope
    {
        None,
        Item,
        Series
    }

    #endregion
}

namespace Telerik.Windows.Data
{
    public enum FilterOperator
    {
        /// <summary>
        /// The library's enum has many more operators, such as IsEqualTo and IsLessThan.
        /// </summary>
        IsNotEqualTo
    }
}
