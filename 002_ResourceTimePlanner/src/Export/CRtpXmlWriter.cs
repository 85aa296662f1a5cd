/*
 * Serializes one project entity, looked up by id in the inherited database context, to an XML file
 * at the inherited file path using DataContractSerializer, then optionally passes that file to a
 * native encryption routine. ExportProject reports success as a bool: an invalid writer, a query
 * or write exception, or failed encryption all yield false, with errors traced rather than thrown.
 */
using System;
using System.IO;
using System.Xml;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace ResourceTimePlanner.Export
{
    /*! \class CRtpXmlWriter
     * 
     * \brief ResourceTimePlanner XML writer.
     * 
     */
    public class CRtpXmlWriter : CRtpXmlBase
    {
        #region Dll imported functions

        /// <summary>
        /// Native routine that receives the exported file's path as an ANSI string; its bool result
        /// is treated as whether encryption succeeded.
        /// </summary>
        [DllImport("LicenseDll.dll", CallingConvention = CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern bool EncryptSrc([MarshalAsAttribute(UnmanagedType.LPStr)] string strSrc);

        #endregion

        #region Member functions

        /// <summary>
        /// Construct a new CRtpXmlWriter class instance.
        /// </summary>
        public CRtpXmlWriter() { }

        /// <summary>
        /// Construct a new CRtpXmlWriter class instance.
        /// </summary>
        /// <param name="strFile">File in which to write the xml.</param>
        /// <param name="context"><see cref="NorlaRixResourceTimePlannerEntities"/> contest.</param>
        public CRtpXmlWriter(string strFile, Model.NorlaRixResourceTimePlannerEntities context)
            : base(strFile, context)
        {
        }

        /// <summary>
        /// Export selected project to file
        /// </summary>
        /// <param name="lProjectId">Project id (<see cref="NorlaRixResourceTimePlannerEntities"/> <see cref="System.Data.Objects.DataClasses.EntityObject"/>).</param>
        public bool ExportProject(long lProjectId)
        {
            if (!IsValid) return false;

            // The context's lazy-loading setting is saved here so the finally block can restore it
            // on every exit path after this point, including exceptions.
            bool bContextLazyLoadingOld = DbContext.ContextOptions.LazyLoadingEnabled;

            try
            {                
                LinkedList<Type> types = new LinkedList<Type>();
                var project = from p in DbContext.tbl_Project where p.P_ID.Equals(lProjectId) select p;

                if (project != null)
                {
                    project.Count();
                }
                else
                {
                    return false;
                }

                // First throws when no project has this id; the outer catch turns that into a
                // false return.
                Model.tbl_Project dataProject = project.First();
                types.AddLast(dataProject.GetType());

                // Reading tbl_Sections here happens while lazy loading is still at its saved
                // setting.
                if (dataProject.tbl_Sections.Count > 0)
                    types.AddLast(dataProject.tbl_Sections.First().GetType());

                // delete file if exists
                try
                {
                    // Any error while deleting an old file is ignored; a file that cannot be
                    // replaced surfaces when the writer is created.
                    if (File.Exists(FilePath))
                        File.Delete(FilePath);
                }
                catch (Exception) { }

                XmlWriter writer = XmlWriter.Create(FilePath);
                // With lazy loading off, serializing the entity's navigation properties cannot
                // issue further database queries, so only data already loaded is written.
                DbContext.ContextOptions.LazyLoadingEnabled = false;
                DataContractSerializer serializer = new DataContractSerializer(dataProject.GetType());
                serializer.WriteObject(writer, dataProject);
                writer.Close();

                // Encryption runs only after the writer is closed, so the native call sees the
                // complete XML file.
                if (EncryptionEnabled && !EncryptSrc(FilePath))
                {
                    System.Diagnostics.Trace.TraceError("Encryption of the exported file failed.");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {               
                System.Diagnostics.Trace.TraceError(e.ToString());
                return false;
            }
            finally
            {
                DbContext.ContextOptions.LazyLoadingEnabled = bContextLazyLoadingOld;
            }
        }

        #endregion
    }
}
