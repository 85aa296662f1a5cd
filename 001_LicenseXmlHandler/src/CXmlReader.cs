/*
 * Loads a license XML file named by FileName into the inherited license fields. ReadDocument opens
 * the file, reads required attributes from the root element in a fixed order, and then scans the
 * root's child elements for four optional text fields. A missing required attribute or any
 * exception ends the read with false, and the fields assigned up to that point stay set. The file
 * stream is closed on every exit. Fields the file does not supply keep the constructor's defaults.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml;

namespace LicenseXmlHandler
{
    public class CXmlReader : CLicBaseData
    {
        protected NumberFormatInfo m_numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;

        /// <summary>
        /// The defaults are a one-year span starting now, empty strings and zero runs, so FileName
        /// is non-null when ReadDocument checks its length.
        /// </summary>
        public CXmlReader()
        {
            Start = DateTime.Now;
            End = Start.AddYears(1);
            GUID = "";
            FileName = "";
            LicenseNotification = "";
            NrOfRuns = 0;
            LicenseAgreement = "";
        }

        
        public bool ReadDocument()
        {
            if ( FileName.Length == 0 )
            {
                return false;   // cannot read file without filename
            }

            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs or external
            // entities.
            doc.XmlResolver = null;
            XmlAttribute node;
            XmlElement child;
            FileStream stream = null;

            try
            {
                stream = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                doc.Load(stream);

                if (doc.DocumentElement == null)
                {
                    return false;
                }

                child = doc.DocumentElement;
                //Lizenztyp holen
                node = child.GetAttributeNode("type");
                if (node == null)
                {
                    return false;
                }
                int iType;
                // If the type is not an integer, LicenseType is left unchanged, which is Span for
                // a fresh reader. An integer outside 0 to 3 is still stored, because an enum cast
                // does not check the range.
                if (Int32.TryParse(node.InnerText, out iType))
                {
                    try
                    {
                        LicenseType = (ACLicDefinitions.enType)iType;
                    }
                    catch(Exception )
                    { }
                }
                //GUID holen
                node = child.GetAttributeNode("guid");
                if (node == null)
                {
                    return false;
                }
                GUID = node.InnerText;
                //zeitraum von holen
                node = child.GetAttributeNode("startLDate");
                if (node == null)
                {
                    return false;
                }
                // ParseExact needs a two-digit day, a two-digit month and a four-digit year
                // separated by dots; any other text throws, and the outer catch returns false.
                Start = DateTime.ParseExact(node.InnerText, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                //zeitraum bis holen
                node = child.GetAttributeNode("endLDate");
                if (node == null)
                {
                    return false;
                }
                End = DateTime.ParseExact(node.InnerText, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                //Anzahl Ausführungen
                node = child.GetAttributeNode("runs");
                if (node == null)
                {
                    return false;
                }
                // A non-numeric runs value throws and so also fails the read.
                NrOfRuns = Convert.ToInt32(node.InnerText);
                // licIssued is the only optional root attribute; if it is absent, the read does
                // not fail and LicenseIssued is not changed.
                try
                {
                    node = child.GetAttributeNode("licIssued");
                    if (node != null)
                    {
                        LicenseIssued = node.InnerText;
                    }
                }
                catch (Exception )
                { }
                //Lizenzgenehmiger?
                node = child.GetAttributeNode("licIssuer");
                if (node == null)
                {
                    return false;
                }
                LicenseIssuer = node.InnerText;
                //Lizenzzeichener
                node = child.GetAttributeNode("licHolder");
                if (node == null)
                {
                    return false;
                }
                LicenseHolder = node.InnerText;

                // Child names are compared case-sensitively and must match the names the writer
                // emits. Unknown elements are ignored, and if an element appears twice, its last
                // text wins.
                foreach (XmlElement tmp in child.ChildNodes)
                {
                    //Lizenzhinweis
                    if (tmp.Name.Equals("licenseNotification"))
                    {
                        LicenseNotification = tmp.InnerText;
                    }//Lizenzvereinbarungen
                    else if (tmp.Name.Equals("licenseAgreememt"))
                    {
                        LicenseAgreement = tmp.InnerText;
                    }
                    else if (tmp.Name.Equals("licenseIssuerUrl"))
                    {
                        LicenseIssuerUrl = tmp.InnerText;
                    }
                    else if (tmp.Name.Equals("licenseRestrictedAddUrl"))
                    {
                        LicenseRestrictedAddUrl = tmp.InnerText;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Runs on every return path, including the early returns inside try, so the file
                // handle is released before ReadDocument finishes.
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                    }
                    catch (Exception)
                    { }
                    try
                    {
                        stream.Dispose();
                    }
                    catch (Exception)
                    { }
                    stream = null;
                }
            }

            return true;
        }
    }
}
