/*
 * Embedded COM type stub of Excel's Range dispinterface with a small set of members. It covers
 * cell access through the default indexer and Value2, navigation through Offset and EntireColumn,
 * and formatting through Font, Interior, HorizontalAlignment, BorderAround, ColumnWidth and
 * AutoFit. Every member is late-bound through IDispatch by its DispId, and Font and Interior
 * return the other stub interfaces.
 */
namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Collections;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;

  [Guid("00020846-0000-0000-C000-000000000046"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier]
  public interface Range : IEnumerable
  {
    [MethodImpl(MethodImplOptions.PreserveSig), DispId(0xed)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object AutoFit();
    /// <summary>
    /// When omitted, Weight defaults to a thin line and ColorIndex to automatic colour. LineStyle
    /// and Color are optional VARIANTs.
    /// </summary>
    [DispId(0x42b), MethodImpl(MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object BorderAround([Optional, MarshalAs(UnmanagedType.Struct), In] object LineStyle, [Optional, In, DefaultParameterValue(XlBorderWeight.xlThin)] XlBorderWeight Weight, [In, Optional, DefaultParameterValue(XlColorIndex.xlColorIndexAutomatic)] XlColorIndex ColorIndex, [Optional, MarshalAs(UnmanagedType.Struct), In] object Color);
    object ColumnWidth { [return: MarshalAs(UnmanagedType.Struct)] [DispId(0xf2)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [DispId(0xf2)] [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig)] set; }
    /// <summary>
    /// The indexer maps to DispId 0, Excel's default member. Both indices are optional VARIANTs,
    /// counted from the range's top-left cell, so range[1, 2] is the first row, second column of
    /// the range.
    /// </summary>
    [IndexerName("_Default")]
    object this[[Optional, MarshalAs(UnmanagedType.Struct), In] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex] { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)] get; [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)] [param: Optional, In, MarshalAs(UnmanagedType.Struct)] set; }
    Range EntireColumn { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0xf6)] [MethodImpl(MethodImplOptions.PreserveSig)] get; }
    Microsoft.Office.Interop.Excel.Font Font { [DispId(0x92)] [MethodImpl(MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    object HorizontalAlignment { [return: MarshalAs(UnmanagedType.Struct)] [DispId(0x88)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: MarshalAs(UnmanagedType.Struct), In] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x88)] set; }
    Microsoft.Office.Interop.Excel.Interior Interior { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x81)] get; }
    /// <summary>
    /// Offset is a parameterized property in Excel, so it appears as a SpecialName get_Offset
    /// method. C# callers call get_Offset(rows, columns) directly, for example get_Offset(1, 0) for
    /// the cells one row down.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig), SpecialName, DispId(0xfe)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Range get_Offset([MarshalAs(UnmanagedType.Struct), Optional, In] object RowOffset, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnOffset);
    /// <summary>
    /// Value2 reads and writes the raw cell value as a VARIANT, without the currency and date
    /// conversion that Excel's Value applies.
    /// </summary>
    object Value2 { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x56c)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x56c)] [param: MarshalAs(UnmanagedType.Struct), In] set; }
  }
}
