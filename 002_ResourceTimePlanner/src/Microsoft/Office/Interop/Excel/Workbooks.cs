/*
 * Embedded COM type stub of Excel's Workbooks collection that exposes only Add, which takes an
 * optional template VARIANT. LCIDConversion(1) makes interop insert the locale ID as the call's
 * second argument.
 */
namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Collections;
  using System.Drawing.Design;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;

  [DefaultMember("_Default"), Guid("000208DB-0000-0000-C000-000000000046"), ComImport, TypeIdentifier]
  public interface Workbooks : IEnumerable
  {
    [DispId(0xb5), LCIDConversion(1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Microsoft.Office.Interop.Excel.Workbook Add([MarshalAs(UnmanagedType.Struct), In, Optional] object Template);
  }
}
