/*
 * Embedded COM type stub of Excel's Interior dispinterface with only Color, passed as a VARIANT
 * through IDispatch by DispId 0x63. Callers reach it from Range.Interior to set a range's fill
 * colour.
 */
namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;

  [TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020870-0000-0000-C000-000000000046"), ComImport]
  public interface Interior
  {
    object Color { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x63)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x63)] set; }
  }
}
