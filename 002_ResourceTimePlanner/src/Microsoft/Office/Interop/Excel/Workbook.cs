/*
 * Declares the part of Excel's Workbook COM interface that the program uses: closing a workbook,
 * exporting it as PDF and reaching its worksheets. Each call goes through IDispatch by its DispId,
 * so every DispId here must match the one Excel expects.
 */
namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The GUID and the TypeIdentifier attribute make this interface count as Excel's own Workbook
  /// type, even when it is declared in another assembly.
  /// </summary>
  [Guid("000208DA-0000-0000-C000-000000000046"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier]
  public interface Workbook
  {
    /// <summary>
    /// Arguments that are left out are sent as missing. SaveChanges false closes without saving.
    /// </summary>
    [DispId(0x115), MethodImpl(MethodImplOptions.PreserveSig)]
    void Close([Optional, MarshalAs(UnmanagedType.Struct), In] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [Optional, MarshalAs(UnmanagedType.Struct), In] object RouteWorkbook);
    /// <summary>
    /// Writes the workbook as a PDF or XPS file to Filename.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x9bd)]
    void ExportAsFixedFormat([In] XlFixedFormatType Type, [Optional, MarshalAs(UnmanagedType.Struct), In] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Quality, [Optional, MarshalAs(UnmanagedType.Struct), In] object IncludeDocProperties, [In, Optional, MarshalAs(UnmanagedType.Struct)] object IgnorePrintAreas, [Optional, MarshalAs(UnmanagedType.Struct), In] object From, [In, Optional, MarshalAs(UnmanagedType.Struct)] object To, [Optional, MarshalAs(UnmanagedType.Struct), In] object OpenAfterPublish, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FixedFormatExtClassPtr);
    /// <summary>
    /// Excel returns the worksheets as a Sheets COM interface, and the DispId, not the property
    /// name, decides what comes back.
    /// </summary>
    Microsoft.Office.Interop.Excel.Sheets Worksheets { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x1ee)] get; }
  }
}
