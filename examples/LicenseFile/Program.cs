/*
 * Runs one round trip through the licence library. It fills a CXmlWriter with fixed sample values
 * and writes the file, then reads the same file back with a CXmlReader and prints every field. It
 * then checks the file with License and prints the PasswordSum of CPassCrypt for a password. The
 * three steps share only the file path, so the reader and the validator see the file the writer
 * has just produced. The program returns 0 whatever the printed results are.
 */
using System;
using System.IO;
using LicenseXmlHandler;

namespace LicenseFile
{
    /// <summary>
    /// Writes a licence file, reads it back, validates it and hashes a password.
    /// Usage: LicenseFile.exe [file] [holder] [password]
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // The arguments are optional and positional: with none, the file goes to sample.lic in
            // the temp folder. A holder can only be given together with a file, and a password
            // only together with both.
            string strFile = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "sample.lic");
            string strHolder = args.Length > 1 ? args[1] : "Sample Holder";
            string strPassword = args.Length > 2 ? args[2] : "secret";

            CXmlWriter writer = new CXmlWriter();
            writer.FileName = strFile;
            writer.LicenseType = ACLicDefinitions.enType.Span;
            writer.GUID = Guid.NewGuid().ToString("B");
            writer.Start = DateTime.Today;
            writer.End = DateTime.Today.AddYears(1);
            writer.NrOfRuns = 10;
            writer.LicenseIssued = "Sample Site";
            writer.LicenseIssuer = "Sample Issuer";
            writer.LicenseHolder = strHolder;
            writer.LicenseNotification = "Sample notification";
            writer.LicenseAgreement = "Sample agreement";
            writer.LicenseIssuerUrl = "";
            writer.LicenseRestrictedAddUrl = "";
            Console.WriteLine("write {0}: {1}", strFile, writer.WriteDocument());

            CXmlReader reader = new CXmlReader();
            reader.FileName = strFile;
            Console.WriteLine("read: {0}", reader.ReadDocument());
            Console.WriteLine("  type {0}, guid {1}, {2} - {3}, runs {4}", reader.LicenseType, reader.GUID, reader.StartString, reader.EndString, reader.NrOfRuns);
            Console.WriteLine("  issued {0}, issuer {1}, holder {2}", reader.LicenseIssued, reader.LicenseIssuer, reader.LicenseHolder);
            Console.WriteLine("  notification {0}, agreement {1}", reader.LicenseNotification, reader.LicenseAgreement);
            Console.WriteLine("  issuer url '{0}', add-on url '{1}'", reader.LicenseIssuerUrl, reader.LicenseRestrictedAddUrl);

            License license = new License();
            license.FileName = strFile;
            Console.WriteLine("validate: {0} (IsValidLicense {1})", license.Validate(), license.IsValidLicense);

            Console.WriteLine("hash of '{0}': {1}", strPassword, new CPassCrypt(strPassword).PasswordSum);
            return 0;
        }
    }
}
