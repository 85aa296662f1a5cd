namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Drawing.Design;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;

  [Guid("00024459-0000-0000-C000-000000000046")]
  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier]
  public interface Graphic
  {
    /// <summary>
    /// Calls go through IDispatch, so DispId 0x587, not the name, selects Excel's Filename
    /// property. The value travels as a BSTR.
    /// </summary>
    string Filename { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x587)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x587)] set; }
  }
}
