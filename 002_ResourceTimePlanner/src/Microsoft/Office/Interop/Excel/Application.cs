namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Excel's _Application interface. The CoClass lets callers write new Application(), which
  /// creates ApplicationClass, that is the Excel.Application COM object.
  /// </summary>
  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass)), TypeIdentifier]
  public interface Application
  {
    /// <summary>
    /// The cell that has the focus on the active sheet; in a new workbook this is A1.
    /// </summary>
    Range ActiveCell { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x131)] get; }
    [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x12e)]
    void Quit();
    bool Visible { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x22e)] get; [param: In] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x22e)] set; }
    Microsoft.Office.Interop.Excel.Workbooks Workbooks { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x23c)] [MethodImpl(MethodImplOptions.PreserveSig)] get; }
  }
}
