/*
 * Declares the print page settings of an Excel worksheet as a COM interface that Excel's own
 * IDispatch implementation serves, reached through Worksheet.PageSetup. Because the interface is
 * IDispatch-based, each property access is a late-bound call matched by its DispId, so the DispIds
 * and not the member names or their order must match Excel's. TypeIdentifier with the Guid lets
 * this local declaration stand for Excel's PageSetup type. Strings travel as BSTRs, and Zoom as a
 * VARIANT.
 */
namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Header and footer texts take Excel's codes: &amp;B bold, &amp;P page, &amp;N page count, &amp;D date,
  /// &amp;G the header or footer picture.
  /// </summary>
  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("000208B4-0000-0000-C000-000000000046"), TypeIdentifier]
  public interface PageSetup
  {
    /// <summary>
    /// The getter and setter share DispId 0x3f2, so both address one dispatch property; the text is
    /// marshalled as a BSTR in each direction.
    /// </summary>
    string CenterFooter { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3f2)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x3f2)] set; }
    /// <summary>
    /// Centers the printed area between the left and right margins.
    /// </summary>
    bool CenterHorizontally { [DispId(0x3ed)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x3ed)] set; }
    string LeftFooter { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3f9)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x3f9)] set; }
    string LeftHeader { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3fa)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x3fa)] set; }
    /// <summary>
    /// The value is an XlPageOrientation member, which Excel reads as portrait or landscape.
    /// </summary>
    XlPageOrientation Orientation { [DispId(0x86)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x86)] set; }
    /// <summary>
    /// Whether the cell grid lines are printed; the row numbers and column letters are set apart by
    /// PrintHeadings.
    /// </summary>
    bool PrintGridlines { [DispId(0x3ec)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x3ec)] set; }
    bool PrintHeadings { [DispId(0x3eb)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x3eb)] set; }
    /// <summary>
    /// Takes a column address such as "$A:$A", and Excel repeats those columns on each printed
    /// page.
    /// </summary>
    string PrintTitleColumns { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3ff)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x3ff)] set; }
    /// <summary>
    /// Takes a row address such as "$1:$2", so rows 1 to 2 print at the top of every page.
    /// </summary>
    string PrintTitleRows { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x400)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x400)] set; }
    string RightFooter { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x401)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x401)] set; }
    /// <summary>
    /// A &amp;G code in this text is what makes Excel print RightHeaderPicture.
    /// </summary>
    string RightHeader { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x402)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x402)] set; }
    /// <summary>
    /// The picture that &amp;G in RightHeader shows; its Filename names the image file.
    /// </summary>
    Microsoft.Office.Interop.Excel.Graphic RightHeaderPicture { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x86a)] get; }
    /// <summary>
    /// In points.
    /// </summary>
    double TopMargin { [DispId(0x3e9)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x3e9)] set; }
    /// <summary>
    /// Zoom is a VARIANT: a percentage, or false to fit to pages.
    /// </summary>
    object Zoom { [return: MarshalAs(UnmanagedType.Struct)] [DispId(0x297)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x297)] set; }
  }
}
