/*
 * Border line style for cells; Excel receives the value as is, so it must stay the same.
 */
namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Runtime.InteropServices;

  [TypeIdentifier("00020813-0000-0000-C000-000000000046", "Microsoft.Office.Interop.Excel.XlLineStyle")]
  public enum XlLineStyle
  {
    xlContinuous = 1
  }
}
