namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The Excel.Application COM class. Creating it starts Excel, which must be installed; otherwise
  /// a COMException (class not registered) is thrown.
  /// </summary>
  [ComImport, Guid("00024500-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None)]
  public class ApplicationClass
  {
  }
}
