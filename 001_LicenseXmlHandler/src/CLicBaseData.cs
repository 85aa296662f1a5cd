/*
 * Holds the license fields shared by the XML reader, the XML writer and the validator, which all
 * derive from it and copy values between instances through these properties. Start and End have
 * backing fields so that text forms can be derived from them, and every other field is a plain
 * auto-property.
 */
using System;

namespace LicenseXmlHandler
{
    public class CLicBaseData
    {
        protected DateTime m_daStart;
        protected DateTime m_daEnd;

        public DateTime Start
        {
            get
            {
                return m_daStart;
            }
            set
            {
                m_daStart = value;
            }
        }

        /// <summary>
        /// Uses the same day.month.year pattern that the reader parses and the writer emits; dots
        /// are literal in a custom date format, so the output does not change with culture.
        /// </summary>
        public string StartString
        {
            get
            {
                return m_daStart.ToString("dd.MM.yyyy");
            }
        }

        public DateTime End
        {
            get
            {
                return m_daEnd;
            }
            set
            {
                m_daEnd = value;
            }
        }

        public string EndString
        {
            get
            {
                return m_daEnd.ToString("dd.MM.yyyy");
            }
        }

        public string GUID
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public string LicenseNotification
        {
            get;
            set;
        }

        public string LicenseAgreement
        {
            get;
            set;
        }

        /// <summary>
        /// Run count from the file; License overwrites it with the result of the native run check.
        /// </summary>
        public int NrOfRuns
        {
            get;
            set;
        }

        public ACLicDefinitions.enType LicenseType
        {
            get;
            set;
        }

        public string LicenseIssued
        {
            get;
            set;
        }

        public string LicenseIssuer
        {
            get;
            set;
        }

        public string LicenseHolder
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        public string LicenseIssuerUrl
        {
            get;
            set;
        }

        public string LicenseRestrictedAddUrl
        {
            get;
            set;
        }
    }
}
