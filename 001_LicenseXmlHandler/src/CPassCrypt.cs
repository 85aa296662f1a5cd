/*
 * Turns a password into a hash string by calling a native library, sizing the output buffer with a
 * two-call pattern. The hash is computed again on every read of PasswordSum and ToString, and the
 * plain password is returned when the native call fails.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace LicenseXmlHandler
{
    /// <summary>
    /// Passwort/Verschlüsselung aus DLL handeln
    /// </summary>
    public class CPassCrypt
    {
        #region Member
        /// <summary>
        /// Declared to take an ANSI password, an output buffer and its capacity; PasswordSum treats
        /// the return value as the length the result needs.
        /// </summary>
        [DllImport("LicenseDll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint GetHash([MarshalAs(UnmanagedType.LPStr)] string strPassword,
                                                StringBuilder buffer,
                                                uint uiSize);
        #endregion

        #region Properties
        /// <summary>
        /// Passwort zum arbeiten
        /// </summary>
        public string Password
        {
            set;
            get;
        }

        /// <summary>
        /// Passwort Summe
        /// </summary>
        public string PasswordSum
        {
            get
            {
                if (String.IsNullOrEmpty(Password))
                    return String.Empty;

                try
                {
                    StringBuilder strSb = new StringBuilder(1);
                    // The first call gets a one-character buffer; if the returned size is larger,
                    // capacity is raised to it and the call is repeated, e.g. a return of 41 grows
                    // the buffer to 41 before the second call.
                    uint iRetVal = GetHash(Password, strSb, (uint)strSb.Capacity);
                    if (iRetVal > (uint)strSb.Capacity)
                    {
                        strSb.Capacity = (int)iRetVal;
                        iRetVal = GetHash(Password, strSb, (uint)strSb.Capacity);
                    }
                    return strSb.ToString();
                }
                catch (Exception ex)
                {
                    // Any exception, such as the library not being found, yields the unhashed
                    // password instead of an error.
                    return Password;
                }
            }
        }

        #endregion

        #region Construction
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="strPass">Passwort</param>
        public CPassCrypt(string strPass)
        {
            Password = strPass;
        }
        #endregion

        #region Public Methoden

        public override string ToString()
        {
            return PasswordSum.ToString();
        }

        #endregion

    }
}
