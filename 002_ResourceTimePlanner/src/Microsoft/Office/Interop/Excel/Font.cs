/*
 * Embedded COM type stub of Excel's Font dispinterface that exposes only Bold. Bold is read and
 * written as a VARIANT, late-bound through IDispatch by DispId 0x60, so the member name is not
 * used to bind.
 */
namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;

  [TypeIdentifier, Guid("0002084D-0000-0000-C000-000000000046")]
  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface Font
  {
    object Bold { [return: MarshalAs(UnmanagedType.Struct)] [DispId(0x60)] [MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x60)] set; }
  }
}
