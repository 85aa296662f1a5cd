/*
 * Checks a license file and exposes its fields and verdict. Validate decrypts FileName through the
 * native library into a sibling .tmp file, parses that file with CXmlReader and copies the parsed
 * fields onto this object. It then asks the native library to judge span and run licenses, while
 * the other kinds pass without a native check. A non-negative native result marks the license
 * valid, and the .tmp file is deleted on the way out.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace LicenseXmlHandler
{
    public class License : CLicBaseData
    {
        bool m_bLicenseValid = false;

        /// <summary>
        /// NrOfRuns starts at -1, a value that Validate's non-negative test treats as invalid, and
        /// the type defaults to Runs.
        /// </summary>
        public License()
        {
            LicenseNotification = "";
            m_bLicenseValid = false;
            NrOfRuns = -1;
            LicenseType = ACLicDefinitions.enType.Runs;
        }

        public bool IsValidLicense
        {
            get
            {
                return m_bLicenseValid;
            }
        }

        public bool Validate()
        {
            bool bReturn = false;
            // Reset first, so that a missing file or a failed decrypt does not leave an earlier
            // success visible through IsValidLicense.
            m_bLicenseValid = false;
            if (!File.Exists(FileName))
            {
                return false;
            }
            // The plaintext goes beside the source, e.g. a FileName of lic.dat produces
            // lic.dat.tmp.
            string strDestFile = FileName + ".tmp";
            bool bRet = true;

            try
            {
                bRet = DecryptDest(FileName, strDestFile);
                if (!bRet)
                {
                    m_bLicenseValid = false;
                    try
                    {
                        // Deleted here as well as in finally; both places check that the file
                        // exists before deleting it.
                        if (File.Exists(strDestFile))
                            File.Delete(strDestFile);
                    }
                    catch (Exception)
                    { }
                    return false;
                }
                CXmlReader docReader = new CXmlReader();
                docReader.FileName = strDestFile;
                bRet = docReader.ReadDocument();
                if (!bRet)
                {
                    m_bLicenseValid = false;
                    try
                    {
                        if (File.Exists(strDestFile))
                            File.Delete(strDestFile);
                    }
                    catch (Exception)
                    { }
                    return false;
                }

                //License inforamtion für Ausgabe holen
                LicenseType = docReader.LicenseType;
                GUID = docReader.GUID;
                Start = docReader.Start;
                End = docReader.End;
                LicenseNotification = docReader.LicenseNotification;
                LicenseIssuer = docReader.LicenseIssuer;
                LicenseHolder = docReader.LicenseHolder;
                LicenseAgreement = docReader.LicenseAgreement;
                NrOfRuns = docReader.NrOfRuns;
                LicenseIssued = docReader.LicenseIssued;
                m_bLicenseValid = true;
                LicenseRestrictedAddUrl = docReader.LicenseRestrictedAddUrl;
                LicenseIssuerUrl = docReader.LicenseIssuerUrl;

                bool bRetVal = false;

                int iRetVal = -1;
                // Span licenses pass the date parts as separate integers, taken from the parsed
                // Start and End.
                if (docReader.LicenseType.Equals(ACLicDefinitions.enType.Span))
                {
                    iRetVal = IsLicenseValidNoChar(docReader.GUID, docReader.Start.Day,
                                                        docReader.Start.Month,
                                                        docReader.Start.Year,
                                                        docReader.End.Day,
                                                        docReader.End.Month,
                                                        docReader.End.Year);
                }
                else if (docReader.LicenseType.Equals(ACLicDefinitions.enType.Runs))
                {
                    // The run check's result replaces the count from the file, so after Validate
                    // NrOfRuns holds what the native library returned; e.g. 4 is accepted and -1
                    // is rejected.
                    NrOfRuns = iRetVal = IsLicenseValidRuns(docReader.GUID, docReader.NrOfRuns);
                }
                else //eingeschränkte/uneingeschränkt
                {
                    // Restricted and UnRestricted, and any out-of-range type value, skip the
                    // native check and count as valid.
                    iRetVal = (int) 1;
                }

                // Zero counts as valid; only negative results reject the license.
                if (iRetVal >= 0)
                {
                    bRetVal = true;
                }
                else
                {
                    bRetVal = false;
                }

                m_bLicenseValid = bRetVal;
                if (!bRetVal)
                    return bRetVal;

                bReturn = m_bLicenseValid = true;
                return bReturn;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                // Removes the plaintext copy on every exit, including success and exceptions; a
                // failed delete is ignored.
                try
                {
                    if (File.Exists(strDestFile))
                        File.Delete(strDestFile);
                }
                catch (Exception)
                { }
            }
        }

    #region Externe DLL's
        /// <summary>
        /// Decrypts strSrc into strDest; Validate treats false as failure.
        /// </summary>
        [DllImport("LicenseDll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern bool DecryptDest([MarshalAs(UnmanagedType.LPStr)] string strSrc, [MarshalAs(UnmanagedType.LPStr)] string strDest); 
     
        [DllImport("LicenseDll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int IsLicenseValid([MarshalAs(UnmanagedType.LPStr)] string strLicenseGUID, 
                                                [MarshalAs(UnmanagedType.LPStr)] string strLStart, 
                                                [MarshalAs(UnmanagedType.LPStr)] string strLEnd);

        /// <summary>
        /// Returns a signed verdict for a date span; Validate accepts any value of zero or more.
        /// </summary>
        [DllImport("LicenseDll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int IsLicenseValidNoChar([MarshalAs(UnmanagedType.LPStr)] string strLicenseGUID,
                                                int iStartDay,
                                                int iStartMonth,
                                                int iStartYear,
                                                int iEndDay,
                                                int iEndMonth,
                                                int iEndYear);
        /// <summary>
        /// Returns an int that Validate stores as NrOfRuns and accepts when it is non-negative.
        /// </summary>
        [DllImport("LicenseDll.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        static extern int IsLicenseValidRuns([MarshalAs(UnmanagedType.LPStr)] string strLicenseGUID, int iNrOfRuns);
    #endregion

    }
}
