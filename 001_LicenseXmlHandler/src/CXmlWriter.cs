/*
 * Serialises the inherited license fields to an XML file at FileName and is the counterpart of the
 * reader. WriteDocument builds one root element whose attributes carry the version, the write
 * time, the type, the GUID, the date span, the run count and three party names. It then adds four
 * text child elements and saves the document, replacing any existing file. Nothing is encrypted
 * here, while the validator expects its input to need decrypting by the native library first.
 */
using System;
using System.Globalization;

namespace LicenseXmlHandler
{
    public class CXmlWriter : CLicBaseData
    {
        protected NumberFormatInfo m_numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;

        /// <summary>
        /// Version defaults to 1.0 and the date span to one year from now; the party names and URLs
        /// stay null unless the caller sets them.
        /// </summary>
        public CXmlWriter()
        {
            FileName = "";
            GUID = "";
            Start = DateTime.Now;
            End = Start.AddYears(1);
            Version = "1.0";
            LicenseNotification = "";
            NrOfRuns = 0;
            LicenseAgreement = "";
        }

        public bool WriteDocument()
        {
            if ( FileName.Length == 0 )
            {
                return false;   // cannot write file without filename
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.CreateXmlDeclaration("1.0", null, null);
            System.Xml.XmlNode root = doc.CreateNode(System.Xml.XmlNodeType.Element, "NorlaRix", "");
            System.Xml.XmlElement child;

            //Versionsinformation
            System.Xml.XmlAttribute at = doc.CreateAttribute("version");
            at.InnerText = Version;
            root.Attributes.Append(at);
            //Datum
            at = doc.CreateAttribute("date");
            // Records the time of writing, with dots as time separators; the reader reads neither
            // this attribute nor version.
            at.InnerText = DateTime.Now.ToString("dd.MM.yyyy HH.mm.ss");
            root.Attributes.Append(at);
            //Liztenztyp
            at = doc.CreateAttribute("type");
            // Written as the enum's integer, e.g. Runs becomes 1, which the reader parses back
            // with Int32.TryParse.
            at.InnerText = ((int)LicenseType).ToString();
            root.Attributes.Append(at);
            //GUID
            at = doc.CreateAttribute("guid");
            at.InnerText = GUID;
            root.Attributes.Append(at);
            //Lizenztermin - Von
            at = doc.CreateAttribute("startLDate");
            // Same dd.MM.yyyy pattern that the reader's ParseExact demands; changing one requires
            // changing the other.
            at.InnerText = Start.ToString("dd.MM.yyyy");
            root.Attributes.Append(at);
            //Lizenztermin - bis            
            at = doc.CreateAttribute("endLDate");
            at.InnerText = End.ToString("dd.MM.yyyy");
            root.Attributes.Append(at);
            //Anzahl Ausführungen
            at = doc.CreateAttribute("runs");
            at.InnerText = NrOfRuns.ToString();
            root.Attributes.Append(at);
            //Für Lizenzstelle/ausgestellt für
            at = doc.CreateAttribute("licIssued");
            at.InnerText = LicenseIssued;
            root.Attributes.Append(at);
            //Vergeben/ausgestellt von
            at = doc.CreateAttribute("licIssuer");
            at.InnerText = LicenseIssuer;
            root.Attributes.Append(at);
            //Lizenz an/Lizenznehmer
            at = doc.CreateAttribute("licHolder");
            at.InnerText = LicenseHolder;
            root.Attributes.Append(at);
            
            doc.AppendChild(root);
            
            //Hinweis
            child = doc.CreateElement("licenseNotification");
            child.InnerText = LicenseNotification;
            root.AppendChild(child);
            //Vereinbarungen
            child = doc.CreateElement("licenseAgreememt");
            child.InnerText = LicenseAgreement;
            root.AppendChild(child);
            //Herausgeber Erweiiterung Url
            child = doc.CreateElement("licenseIssuerUrl");
            child.InnerText = LicenseIssuerUrl;
            root.AppendChild(child);
            //add-on Url
            child = doc.CreateElement("licenseRestrictedAddUrl");
            child.InnerText = LicenseRestrictedAddUrl;
            root.AppendChild(child);

            // Save is not wrapped in try, so I/O failures reach the caller as exceptions; false is
            // returned only for an empty FileName.
            doc.Save(FileName);

            return true;
            
        }         
    }
}
