/*
 * Round-trips a license file through the XML writer and reader in a temporary folder, checks that
 * both refuse bad input by returning false, and checks the password sum of an empty password. The
 * constructor and Dispose create the folder and delete it again for each test.
 */
using System;
using System.IO;
using LicenseXmlHandler;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    public class LicenseXmlHandlerTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name gives each test instance its own folder, so tests running at the
        /// same time never share files.
        /// </summary>
        private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "rtp-lic-" + Guid.NewGuid().ToString("N"));

        public LicenseXmlHandlerTests()
        {
            Directory.CreateDirectory(m_strDir);
        }

        public void Dispose()
        {
            // The recursive delete removes whatever files a test left behind.
            Directory.Delete(m_strDir, true);
        }

        /// <summary>
        /// Sets every field the reader exposes, so the round-trip test below can compare each one;
        /// the write is asserted here, so a failed write stops the test early.
        /// </summary>
        private string WriteSample(string strName)
        {
            CXmlWriter writer = new CXmlWriter();
            writer.FileName = Path.Combine(m_strDir, strName);
            writer.LicenseType = ACLicDefinitions.enType.Span;
            writer.GUID = "{6E1C0A52-0B7B-4C36-9D1E-3F0D2A7B9C11}";
            writer.Start = new DateTime(2026, 1, 2);
            writer.End = new DateTime(2027, 3, 4);
            writer.NrOfRuns = 7;
            writer.LicenseIssued = "Site A";
            writer.LicenseIssuer = "Issuer";
            writer.LicenseHolder = "Holder";
            writer.LicenseNotification = "Notice";
            writer.LicenseAgreement = "Agreement";
            writer.LicenseIssuerUrl = "http://localhost/issuer";
            writer.LicenseRestrictedAddUrl = "http://localhost/add";
            Assert.True(writer.WriteDocument());
            return writer.FileName;
        }

        [Fact]
        public void ReaderReadsBackEveryFieldTheWriterWrote()
        {
            CXmlReader reader = new CXmlReader();
            reader.FileName = WriteSample("lic.xml");

            Assert.True(reader.ReadDocument());
            Assert.Equal(ACLicDefinitions.enType.Span, reader.LicenseType);
            Assert.Equal("{6E1C0A52-0B7B-4C36-9D1E-3F0D2A7B9C11}", reader.GUID);
            Assert.Equal(new DateTime(2026, 1, 2), reader.Start);
            Assert.Equal(new DateTime(2027, 3, 4), reader.End);
            Assert.Equal(7, reader.NrOfRuns);
            Assert.Equal("Site A", reader.LicenseIssued);
            Assert.Equal("Issuer", reader.LicenseIssuer);
            Assert.Equal("Holder", reader.LicenseHolder);
            Assert.Equal("Notice", reader.LicenseNotification);
            Assert.Equal("Agreement", reader.LicenseAgreement);
            Assert.Equal("http://localhost/issuer", reader.LicenseIssuerUrl);
            Assert.Equal("http://localhost/add", reader.LicenseRestrictedAddUrl);
        }

        [Fact]
        public void WriterRefusesAnEmptyFileNameAndReaderAMissingFile()
        {
            // A writer that has no FileName reports failure through its return value rather than
            // an exception.
            Assert.False(new CXmlWriter().WriteDocument());

            CXmlReader reader = new CXmlReader();
            reader.FileName = Path.Combine(m_strDir, "none.xml");
            // A missing file is also reported as false, not thrown.
            Assert.False(reader.ReadDocument());
        }

        [Fact]
        public void PasswordSumOfAnEmptyPasswordIsEmpty()
        {
            Assert.Equal(String.Empty, new CPassCrypt("").PasswordSum);
        }
    }
}
