namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [TypeIdentifier, Guid("000208D8-0000-0000-C000-000000000046"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface Worksheet
  {
    /// <summary>
    /// All cells of the sheet; cells[row, col] is 1-based and comes back as object.
    /// </summary>
    Range Cells { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0xee)] [MethodImpl(MethodImplOptions.PreserveSig)] get; }
    Microsoft.Office.Interop.Excel.PageSetup PageSetup { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x3e6)] get; }
    /// <summary>
    /// Excel's Range property (DispId 0xc5), used as sheet["A1", "H4"]: the block from Cell1 to
    /// Cell2 in A1 notation.
    /// </summary>
    [IndexerName("Range")]
    Range this[[MarshalAs(UnmanagedType.Struct), In] object Cell1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Cell2] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0xc5)] get; }
  }
}
