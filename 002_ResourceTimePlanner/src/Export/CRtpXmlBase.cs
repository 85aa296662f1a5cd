using System;
using System.IO;
using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Export
{
    /*! \class CRtpXmlBase
     * 
     * \brief Base of the ResourceTimePlanner project file (.rtp, XML) writer and reader.
     * 
     */
    public class CRtpXmlBase
    {
        #region Member functions

        /// <summary>
        /// Construct an instance without file and context (not valid until both are set).
        /// </summary>
        public CRtpXmlBase() { }

        /// <summary>
        /// Construct an instance for the given file and database context; encryption follows the
        /// application setting (the export leaves it so, the import sets it from the same setting).
        /// </summary>
        public CRtpXmlBase(string strFile, NorlaRixResourceTimePlannerEntities context)
        {
            FilePath = strFile;
            DbContext = context;
            EncryptionEnabled = Properties.Settings.Default.EnableRtpFileEncryption;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Full path of the project file.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// File name of FilePath, without its folder.
        /// </summary>
        public string FileName
        {
            get { return String.IsNullOrEmpty(FilePath) ? String.Empty : Path.GetFileName(FilePath); }
        }

        /// <summary>
        /// The context the project is read from or written to.
        /// </summary>
        public NorlaRixResourceTimePlannerEntities DbContext { get; set; }

        /// <summary>
        /// Whether the file is encrypted (written encrypted, decrypted before reading).
        /// </summary>
        public bool EncryptionEnabled { get; set; }

        /// <summary>
        /// True when a file path and a context are set.
        /// </summary>
        public bool IsValid
        {
            get { return !String.IsNullOrEmpty(FilePath) && DbContext != null; }
        }

        #endregion
    }
}
