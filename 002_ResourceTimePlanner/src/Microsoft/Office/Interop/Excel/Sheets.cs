/*
 * Embedded COM type stub of Excel's Sheets collection: it is enumerable and indexed by name or
 * position. The indexer returns an IDispatch object that callers cast to a sheet type.
 */
namespace Microsoft.Office.Interop.Excel
{
  using System;
  using System.Collections;
  using System.Drawing.Design;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;

  [Guid("000208D7-0000-0000-C000-000000000046"), ComImport, TypeIdentifier]
  public interface Sheets : IEnumerable
  {
    [IndexerName("_Default")]
    object this[[MarshalAs(UnmanagedType.Struct), In] object Index] { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0)] get; }
  }
}
