/*
 * Imports a project from an XML file, written with DataContractSerializer, into the database
 * behind the shared entity context, and adds it as a new project beside any existing ones.
 * LoadProject can first decrypt the file to a temporary copy. It then deserializes one tbl_Project
 * graph and hands it to AddProjectToDatabase. That method walks the graph top-down: the project,
 * then root sections and their sub-sections, then root tasks, then each task's assignments,
 * breaks, notes, child tasks, predecessor links and shift. Every copied project, section and task
 * name gets a suffix built from the file name and the load time, and predecessor links are later
 * found again by that suffixed name. People, resources and shifts are matched against rows already
 * in the database and copied only when no match exists; each level is saved before its children so
 * they can use its new key.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Properties;
using ResourceTimePlanner.Utils;
using Telerik.Windows.Controls;
using System.Data;
using System.Collections.Generic;
using System.Data.Objects;
using System.Xml;

namespace ResourceTimePlanner.Export
{
    /// <summary>
    /// Import side of the XML export; it reads FilePath, DbContext, IsValid and EncryptionEnabled
    /// from the base class and writes every imported row through that one DbContext.
    /// </summary>
    public class CRtpXmlReader : CRtpXmlBase
    {
        /// <summary>
        /// Native routine that LoadProject calls with the source path and a target path; its
        /// Boolean result is ignored, and success is judged only by whether the target file exists
        /// afterwards.
        /// </summary>
        [DllImport("LicenseDll.dll", EntryPoint = "DecryptDest", CharSet = CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern Boolean DecryptDest([MarshalAs(UnmanagedType.LPStr)] String strSrc, [MarshalAs(UnmanagedType.LPStr)] String strDest);

        /// <summary>
        /// Key of the project row created by the last import; it is set only after the project row
        /// is saved and refreshed, so an import that fails earlier leaves the previous value.
        /// </summary>
        public Int64 NewProjectId { get; set; }

        /// <summary>
        /// Time stamp of the current import; LoadProject resets it at the start of each run, so
        /// each import gets its own name suffix.
        /// </summary>
        public DateTime LoadingDateTime {get; set;}
        
        public String LoadingMessageAddition
        {
            get
            {
                // The text goes in parentheses after every copied project, section and task name.
                // CopyTaskPredecessors rebuilds task names with this same text to find the copies
                // again, so LoadingDateTime must not change while an import runs.
                String strLoadMsg = String.Format(Properties.Resources.RtpFileImportMsg, this.FileName, this.LoadingDateTime.ToString());
                return strLoadMsg;
            }
        }
        /// <summary>
        /// Path of the source file while FilePath points at the temporary decrypted copy; the
        /// finally block in LoadProject sets FilePath back from it.
        /// </summary>
        public String OriginalFilePath {get; set;}

        
        public CRtpXmlReader()
        {
            this.LoadingDateTime = System.DateTime.Now;
        }

        /// <summary>
        /// The file and context go to the base class, which LoadProject later reads back as
        /// FilePath and DbContext.
        /// </summary>
        public CRtpXmlReader(String strFile, NorlaRixResourceTimePlannerEntities context)
            :base(strFile, context)
        {
            this.LoadingDateTime = System.DateTime.Now; 
        }

        /// <summary>
        /// Load ResourceTimePlanner project from file.
        /// </summary>
        /// <returns>True if successfull</returns>
        public Boolean LoadProject()
        {
            // Stops before touching the file or the context when the base class reports the reader
            // as not usable.
            if (this.IsValid == false)
                return false;

            this.LoadingDateTime = System.DateTime.Now;

            // The current setting is kept so the finally block can put it back after the import
            // turns lazy loading off.
            Boolean bLazyLoadingEnabled = this.DbContext.ContextOptions.LazyLoadingEnabled;
            try
            {
                if (this.EncryptionEnabled)
                {
                    // Example: for plan.rtp the temporary copy is plan.rtp.tmp, written in the
                    // same folder as the source.
                    String strFileEncr = this.FilePath + ".tmp";
                    DecryptDest(this.FilePath , strFileEncr);

                    // A missing temporary file means the native call produced nothing, so the
                    // import stops here, before FilePath is switched.
                    if(File.Exists(strFileEncr) == false)
                        return false;

                    this.OriginalFilePath = this.FilePath;
                    // From here on FilePath names the temporary copy, so the XML reader below
                    // opens it; the finally block deletes it and switches FilePath back.
                    this.FilePath = strFileEncr;
                }
                

                // Load  Data from Source File into Target DBs
                this.DbContext.ContextOptions.LazyLoadingEnabled = false;

                // The whole file is read as one serialized object graph, so the project and
                // everything reachable from it arrive as new objects that DbContext is not
                // tracking.
                XmlReader reader = XmlReader.Create(this.FilePath); 
                // The serializer is built for the project entity type, the type the writer wrote.
                DataContractSerializer dcs = new DataContractSerializer(typeof(tbl_Project));
                Object obj; 
                obj = dcs.ReadObject(reader); 
                
                
                // A null result ends the import before any database write.
                if(obj == null)
                    return false;
                
                reader.Close(); 
                
                // The as cast turns a root object of another type into null, which is reported as
                // false instead of raising an exception.
                Model.tbl_Project dzProject = obj as tbl_Project;
                if(dzProject == null)
                    return false;
                
                // Rows saved by earlier SaveChanges calls inside AddProjectToDatabase stay in the
                // database even when this returns false.
                if(this.AddProjectToDatabase(dzProject) == false)
                {
                    // Rows whose save failed leave the shared context, so later saves don't retry them.
                    foreach (ObjectStateEntry entry in this.DbContext.ObjectStateManager.GetObjectStateEntries(EntityState.Added).ToList())
                        this.DbContext.Detach(entry.Entity);
                    return false;
                }
                
                return true;
            }
            catch (System.Exception Exec)
            {
                // Errors from decrypting, reading, deserializing or saving are traced and turned
                // into a false result, so callers never get an exception from here.
                Trace.TraceError(Exec.ToString());
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early returns inside try, so the lazy
                // loading setting is restored each time.
                this.DbContext.ContextOptions.LazyLoadingEnabled = bLazyLoadingEnabled;

                // Only in encrypted mode is the temporary copy deleted and FilePath switched back
                // to the source file.
                if (this.EncryptionEnabled && !String.IsNullOrEmpty(this.OriginalFilePath))
                {
                    // A failed delete is ignored so that cleanup can't replace the import's result
                    // with an exception.
                    try
                    {
                        File.Delete(this.FilePath);
                    }
                    catch (Exception)
                    { }
                
                    this.FilePath = this.OriginalFilePath;
                }
            }
        }


        protected Boolean AddProjectToDatabase(Model.tbl_Project dzProject)
        {
            try
            {
                String strLoadMsg = LoadingMessageAddition;
                // The copy returned by ACDatabaseUtils.CopyEntity is what gets added; the
                // deserialized dzProject stays outside the context and serves only as the source
                // to walk.
                Model.tbl_Project dbProject = ACDatabaseUtils.CopyEntity(this.DbContext, dzProject, false);
                dbProject.P_Name = String.Format("{0} ({1})", dbProject.P_Name, strLoadMsg);
                // The responsible person's key from the file is cleared here and set again further
                // down only if a matching person exists locally.
                dbProject.P_FK_ResponsibleHR_ID = null;
                
                DbContext.tbl_Project.AddObject(dbProject);
                // Saving and refreshing first puts the store's P_ID on dbProject before sections
                // point at it through S_FK_P_ID.
                DbContext.SaveChanges();
                DbContext.Refresh(System.Data.Objects.RefreshMode.StoreWins, dbProject);

                this.NewProjectId = dbProject.P_ID;

                // Sub-sections are in tbl_Sections too; CopySections copies them below their parent.
                foreach (tbl_Sections dzSection in dzProject.tbl_Sections.Where(s => !s.S_FK_Parent_ID.HasValue))
                {
                    // The first root section that fails ends the import; sections already saved
                    // stay in the database.
                    if (CopySections(dzSection, dbProject) == false)
                        return false;
                }
                
                if (dzProject.P_FK_ResponsibleHR_ID.HasValue == true)
                {
                    // People are matched in memory on HR_Name and HR_Number together. Example: a
                    // source person named A with number 17 links to the first local row holding
                    // both values; if there is no such row, the field stays null and no person is
                    // copied.
                    var listHr = DbContext.tbl_HumanResources.ToList();
                    var result = listHr.Where(hr => hr.HR_Name == dzProject.tbl_HumanResources.HR_Name
                                && hr.HR_Number == dzProject.tbl_HumanResources.HR_Number);

                    if(result != null && result.Count() > 0)
                    {
                        dbProject.P_FK_ResponsibleHR_ID = result.First().HR_ID;
                        // This second save stores only the responsible-person link.
                        DbContext.SaveChanges();
                    }
                }

                return true;
            }
            catch (System.Exception Exec)
            {
                Trace.TraceError(Exec.ToString());
                return false;
            }
        }

        public Boolean CopySections(Model.tbl_Sections deserializedSrc, Model.tbl_Project dbProject, Model.tbl_Sections dbParent = null)
        {
            String strLoadMsg = LoadingMessageAddition;
            // Sections get the same name suffix as the project and tasks.
            tbl_Sections dbSection = ACDatabaseUtils.CopyEntity(this.DbContext, deserializedSrc, false);
            dbSection.S_Name = String.Format("{0} ({1})", dbSection.S_Name, strLoadMsg);
            // Points the section at the new project row, overwriting whatever project key came
            // along in the copy.
            dbSection.S_FK_P_ID = dbProject.P_ID;
            // Only sub-sections reached through the recursion below get a parent, and it is the
            // S_ID of the parent section just saved.
            if (dbParent != null)
                dbSection.S_FK_Parent_ID = dbParent.S_ID;

            DbContext.tbl_Sections.AddObject(dbSection);
            // Saved and refreshed before tasks and sub-sections so that S_ID is known to them.
            DbContext.SaveChanges();
            DbContext.Refresh(System.Data.Objects.RefreshMode.StoreWins, dbSection);

            // Child tasks are in tbl_Task too; CopyTaskChilds copies them below their parent.
            Boolean bCopied = true;
            // Only tasks without a parent start here; CopyTask reaches the child tasks itself
            // through CopyTaskChilds.
            foreach (tbl_Task dzTask in deserializedSrc.tbl_Task.Where(t => !t.T_FK_TaskParent_ID.HasValue))
            {
                // The non-short-circuit &= means every task is still attempted after one fails,
                // and the section reports false if any of them did.
                bCopied &= this.CopyTask(dzTask, dbSection, null);
            }

            // Each section in tbl_Sections1 is copied with dbSection as its parent, so the
            // recursion rebuilds a section tree of any depth one level at a time.
            foreach (tbl_Sections subSection in deserializedSrc.tbl_Sections1)
            {
                bCopied &= this.CopySections(subSection, dbProject, dbSection);
            }

            return bCopied;
        }

        /// <summary>
        /// Copies one task and then everything hanging off it in a fixed order, with the task row
        /// saved first so its key exists for the rest. This method has no try block, so an
        /// exception from the first save goes up to the caller's handler.
        /// </summary>
        private Boolean CopyTask(Model.tbl_Task dzTask, Model.tbl_Sections dbNewRootSec, Model.tbl_Task dbTaskParent = null)
        {
                String strLoadMsg = LoadingMessageAddition;
                tbl_Task dbTask = ACDatabaseUtils.CopyEntity(this.DbContext, dzTask, false);
                dbTask.T_Name = String.Format("{0} ({1})", dbTask.T_Name, strLoadMsg);
                // The task always lands in the section passed in; for child tasks that is the
                // section of their new parent.
                dbTask.T_FK_S_ID = dbNewRootSec.S_ID;
                // The shift key is cleared here; CopyTaskShift sets the shift again from a local
                // match or a copy.
                dbTask.T_FK_SH_ID = null;
                if (dbTaskParent != null)
                    dbTask.tbl_TaskParent = dbTaskParent;

                DbContext.tbl_Task.AddObject(dbTask);
                DbContext.SaveChanges();
                DbContext.Refresh(System.Data.Objects.RefreshMode.StoreWins, dbTask);

                Boolean bCopied = this.CopyHrAssignments(dzTask, dbTask);
                
                // Each step runs even if an earlier one failed, and the task reports false if any
                // step failed.
                bCopied &= this.CopyMachineAssignmets(dzTask, dbTask);
                bCopied &= this.CopyArticleAssignmets(dzTask, dbTask);
                bCopied &= this.CopyTaskBreaks(dzTask, dbTask);
                
                bCopied &= this.CopyTaskNotes(dzTask, dbTask);

                // Child tasks are saved before the predecessor links are looked up, so a link
                // between this task and one of its descendants can already find both ends.
                bCopied &= this.CopyTaskChilds(dzTask, dbTask);
                // Links are found by suffixed name inside the new project, so they are made only
                // for tasks already saved at this point; a link to a task copied later is skipped
                // here.
                bCopied &= this.CopyTaskPredecessors(dzTask, dbTask);

                bCopied &= this.CopyTaskShift(dzTask, dbTask);

            return bCopied;
        }

        /// <summary>
        /// Links the new task to the same people as in the file, reusing a local person when
        /// HR_Name and HR_Number both match and copying the person over otherwise. All links are
        /// added first and then saved together.
        /// </summary>
        public Boolean CopyHrAssignments(Model.tbl_Task dzTask, Model.tbl_Task dbTask)
        {
            try
            {
                // An empty set returns before the people table is loaded.
                if (dzTask.tbl_HumanTaskAssoc.Count == 0)
                    return true;

                // People are loaded once per call and matched in memory; a person copied in this
                // loop is not added to the list.
                var listHr = DbContext.tbl_HumanResources.ToList();


                foreach (var assoc in dzTask.tbl_HumanTaskAssoc)
                {
                    var result = from hr in listHr
                                 where (hr.HR_Name == assoc.tbl_HumanResources.HR_Name
                                    && (hr.HR_Number == assoc.tbl_HumanResources.HR_Number))
                                 select hr;

                    tbl_HumanResources humanResource = null;
                    // Example: if two local rows are both named A with number 5, First takes
                    // whichever the list held first.
                    List<tbl_HumanResources> lsHr = result.ToList();
                        
                    if (lsHr == null || lsHr.Count == 0)
                    {
                        // With no local match, the person from the file is copied and added, and
                        // the link below points to that new row.
                        humanResource = ACDatabaseUtils.CopyEntity(this.DbContext, assoc.tbl_HumanResources, false);
                        DbContext.tbl_HumanResources.AddObject(humanResource);
                    }
                    else
                        humanResource = lsHr.First();

                    // The link row itself is copied, then both of its ends are replaced with local
                    // objects so it refers to this database's person and to the new task.
                    tbl_HumanTaskAssoc dzHumanResTaskAsoc = ACDatabaseUtils.CopyEntity(this.DbContext, assoc, false);
                    dzHumanResTaskAsoc.tbl_HumanResources = humanResource;
                    dzHumanResTaskAsoc.tbl_Task = dbTask;
                    DbContext.tbl_HumanTaskAssoc.AddObject(dzHumanResTaskAsoc);
                }
                // One save covers all links of this task; if it throws, the method returns false
                // and the unsaved rows stay in the context until LoadProject detaches them.
                DbContext.SaveChanges();

                return true;
            }
            catch (System.Exception Exec)
            {
                Trace.TraceError(Exec.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same reuse-or-copy scheme as CopyHrAssignments, for article resources matched on AR_Name
        /// and AR_Number.
        /// </summary>
        protected Boolean CopyArticleAssignmets(Model.tbl_Task dzTask, Model.tbl_Task dbTask)
        {
            try
            {
                
                if (dzTask.tbl_ArticleTaskAssoc.Count == 0)
                    return true;

                var listArt = DbContext.tbl_ArticleResources.ToList();

                foreach (var assoc in dzTask.tbl_ArticleTaskAssoc)
                {
                    var result = from r in listArt
                                 where (r.AR_Name == assoc.tbl_ArticleResources.AR_Name
                                 && (r.AR_Number == assoc.tbl_ArticleResources.AR_Number))
                                 select r;

                    tbl_ArticleResources articleResource = null;
                    List<tbl_ArticleResources> lsHr = result.ToList();
                    if (lsHr == null || lsHr.Count == 0)
                    {
                        articleResource = ACDatabaseUtils.CopyEntity(this.DbContext, assoc.tbl_ArticleResources, false);
                        DbContext.tbl_ArticleResources.AddObject(articleResource);
                    }
                    else
                        articleResource = lsHr.First();


                    //Create Assoc for dstTask
                    tbl_ArticleTaskAssoc dzHumanResTaskAsoc = ACDatabaseUtils.CopyEntity(this.DbContext, assoc, false);
                    dzHumanResTaskAsoc.tbl_ArticleResources = articleResource;
                    dzHumanResTaskAsoc.tbl_Task = dbTask;
                    DbContext.tbl_ArticleTaskAssoc.AddObject(dzHumanResTaskAsoc);
                }
                DbContext.SaveChanges();

                return true;
            }
            catch (System.Exception Exec)
            {
                Trace.TraceError(Exec.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same reuse-or-copy scheme for machine resources, matched on MR_Name and MR_Number.
        /// </summary>
        protected Boolean CopyMachineAssignmets(Model.tbl_Task dzTask, Model.tbl_Task dbTask)
        {
            try
            {
                
                if (dzTask.tbl_MachineTaskAssoc.Count == 0)
                    return true;

                var listM = DbContext.tbl_MachineResources.ToList();

                foreach (var assoc in dzTask.tbl_MachineTaskAssoc)
                {
                    var result = from r in listM
                                 where (r.MR_Name == assoc.tbl_MachineResources.MR_Name
                                 && (r.MR_Number == assoc.tbl_MachineResources.MR_Number))
                                 select r;

                    tbl_MachineResources machineResource = null;
                    List<tbl_MachineResources> lsHr = result.ToList();
                    if (lsHr == null || lsHr.Count == 0)
                    {
                        machineResource = ACDatabaseUtils.CopyEntity(this.DbContext, assoc.tbl_MachineResources, false);
                        DbContext.tbl_MachineResources.AddObject(machineResource);
                    }
                    else
                        machineResource = lsHr.First();


                    tbl_MachineTaskAssoc dzMachineResTaskAsoc = ACDatabaseUtils.CopyEntity(this.DbContext, assoc, false);
                    dzMachineResTaskAsoc.tbl_MachineResources = machineResource;
                    dzMachineResTaskAsoc.tbl_Task = dbTask;
                    DbContext.tbl_MachineTaskAssoc.AddObject(dzMachineResTaskAsoc);
                }
                DbContext.SaveChanges();
                
                return true;
            }
            catch (System.Exception Exec)
            {
                Trace.TraceError(Exec.ToString());
                return false;
            }
        }

        /// <summary>
        /// Breaks belong to a single task, so each one is copied without any lookup and pointed at
        /// the new task.
        /// </summary>
        protected Boolean CopyTaskBreaks(Model.tbl_Task dzTask, Model.tbl_Task dbTask)
        {
            try
            {
                if (dzTask.tbl_TaskBreaks.Count == 0)
                    return true;

                foreach (var breakEntity in dzTask.tbl_TaskBreaks)
                {
                    tbl_TaskBreaks dzBreak = ACDatabaseUtils.CopyEntity(this.DbContext, breakEntity, false);
                    dzBreak.tbl_Task = dbTask;
                    DbContext.tbl_TaskBreaks.AddObject(dzBreak);
                }
                DbContext.SaveChanges();
                
                return true;
            }
            catch (System.Exception Exec)
            {
                Trace.TraceError(Exec.ToString());
                return false;
            }
        }

        /// <summary>
        /// Copies each note with its creator and its assigned person resolved against local people,
        /// then saves all notes of the task together.
        /// </summary>
        public Boolean CopyTaskNotes(Model.tbl_Task dzTask, Model.tbl_Task dbTask)
        {
            try
            {
                if (dzTask.tbl_TaskNotes.Count == 0)
                    return true;

                var listHr = DbContext.tbl_HumanResources.ToList();

                foreach (var dzNote in dzTask.tbl_TaskNotes)
                {
                    // Each stays null when the note has no such key, and the copy is then saved
                    // without that person.
                    tbl_HumanResources hrCreator    = null;
                    tbl_HumanResources hrAssignedTo = null;

                    //1) Figure HR Creator
                    if (dzNote.TN_FK_Creator_HR_ID.HasValue == true)
                    {
                        var result = listHr.Where(hr => hr.HR_Name == dzNote.tbl_HumanResourcesCreator.HR_Name
                                     && (hr.HR_Number == dzNote.tbl_HumanResourcesCreator.HR_Number)).ToList();

                        // When nothing matches, the person is copied into this database rather
                        // than dropping the reference from the note. The copy joins the list, so
                        // the next lookup of the same person finds it.
                        if (result == null || result.Count() == 0)
                        {
                            hrCreator = ACDatabaseUtils.CopyEntity(this.DbContext, dzNote.tbl_HumanResourcesCreator, false);
                            DbContext.tbl_HumanResources.AddObject(hrCreator);
                            listHr.Add(hrCreator);
                        }
                        else
                            hrCreator = result.First();
                    }

                    //2) Figure HR AssignedTo
                    if (dzNote.TN_FK_AssignedTo_HR_ID.HasValue == true)
                    {
                        // A person who is both creator and assignee resolves to the same row,
                        // because a creator copied just above is already in listHr.
                        var result = listHr.Where(hr => hr.HR_Name == dzNote.tbl_HumanResourcesAssignedTo.HR_Name
                                     && (hr.HR_Number == dzNote.tbl_HumanResourcesAssignedTo.HR_Number)).ToList();

                        if (result == null || result.Count() == 0)
                        {
                            hrAssignedTo = ACDatabaseUtils.CopyEntity(this.DbContext, dzNote.tbl_HumanResourcesAssignedTo, false);
                            DbContext.tbl_HumanResources.AddObject(hrAssignedTo);
                            listHr.Add(hrAssignedTo);
                        }
                        else
                            hrAssignedTo = result.First();
                    }

                    // The note row is copied after both people are known, and its three references
                    // are then set to local objects.
                    tbl_TaskNotes taskCopyNote = ACDatabaseUtils.CopyEntity(this.DbContext, dzNote, false);

                    //Set Dependength Entities
                    taskCopyNote.tbl_HumanResourcesCreator = hrCreator;
                    taskCopyNote.tbl_HumanResourcesAssignedTo = hrAssignedTo;
                    taskCopyNote.tbl_Task = dbTask;

                    DbContext.tbl_TaskNotes.AddObject(taskCopyNote);
                }
                DbContext.SaveChanges();
            
                return true;
            }
            catch (System.Exception Exec)
            {
                Trace.TraceError(Exec.ToString());
                return false;
            }
        }

        /// <summary>
        /// Each child goes through CopyTask with dbTask as its parent, so the recursion CopyTask to
        /// CopyTaskChilds to CopyTask rebuilds the whole subtree below a root task.
        /// </summary>
        public Boolean CopyTaskChilds(Model.tbl_Task dzTask, Model.tbl_Task dbTask)
        {
            try
            {
                if (dzTask.tbl_TaskChilds.Count == 0)
                    return true;

                Boolean bCopied = true;
                foreach (tbl_Task dzChildTask in dzTask.tbl_TaskChilds)
                {                    
                    // Children are placed in the section of their new parent, and the
                    // non-short-circuit &= still tries every sibling after a failure.
                    bCopied &= this.CopyTask(dzChildTask, dbTask.tbl_Sections, dbTask);
                }
            
                return bCopied;
            }
            catch (System.Exception Exec)
            {
                Trace.TraceError(Exec.ToString());
                return false;
            }
        }

        /// <summary>
        /// Rebuilds predecessor links between the new tasks. Each link from the file names two
        /// tasks, and both are looked up in the database by suffixed name plus T_Number inside the
        /// new project.
        /// </summary>
        protected Boolean CopyTaskPredecessors(Model.tbl_Task dzTask, Model.tbl_Task dbTask)
        {
            try
            {
                if (dzTask.tbl_TaskPredChilds.Count == 0)
                    return true;

                String strLoadMsg = LoadingMessageAddition;
                
                foreach (tbl_TaskParents tp in dzTask.tbl_TaskPredChilds)
                {
                    tbl_Task dbChild = null;
                    tbl_Task dbParent = null;
                    // Example: a source task Weld is searched for as "Weld (text)", the name
                    // CopyTask gave its copy.
                    String strCurTaskName = String.Format("{0} ({1})", tp.tbl_Task.T_Name, strLoadMsg);
                    String strCurTaskNumber = tp.tbl_Task.T_Number;
                    String strParentTaskName = String.Format("{0} ({1})", tp.tbl_TaskParent.T_Name, strLoadMsg);
                    String strParentTaskNumber = tp.tbl_TaskParent.T_Number;

                    //How to check for matching names here? Duplicates another task? Since we pasted loadingMsg pattern to Task Name we can compare that only!
                    try
                    {
                        // The query runs in the database and is limited to the new project, so
                        // copies from other imports or projects are not matched.
                        var result = from t in DbContext.tbl_Task
                                     where t.tbl_Sections.tbl_Project.P_ID == dbTask.tbl_Sections.tbl_Project.P_ID
                                     && t.T_Name == strCurTaskName && t.T_Number == strCurTaskNumber
                                     select t;

                        // When several tasks share a name and number, the first match wins.
                        if (result != null && result.Count() > 0)
                            dbChild = result.First();
                    }
                    catch (Exception)
                    {
                    }
                    
                    // Same lookup for the predecessor; a failing query is swallowed and just
                    // leaves the task null.
                    try
                    {
                        var result = from t in DbContext.tbl_Task
                                     where t.tbl_Sections.tbl_Project.P_ID == dbTask.tbl_Sections.tbl_Project.P_ID
                                     && t.T_Name == strParentTaskName && t.T_Number == strParentTaskNumber
                                     select t;

                        if (result != null && result.Count() > 0)
                            dbParent = result.First();
                    }
                    catch (Exception)
                    {
                    
                    }
                    // A link is created only when both tasks are found; otherwise it is skipped
                    // without marking the task as failed.
                    if (dbParent != null && dbChild != null)
                    {
                        tbl_TaskParents dbTaskPreds = new tbl_TaskParents();
                        dbTaskPreds.tbl_Task = dbChild;
                        dbTaskPreds.tbl_TaskParent = dbParent;
                        DbContext.tbl_TaskParents.AddObject(dbTaskPreds);
                    }
                }
                DbContext.SaveChanges();

                return true;
            }
            catch (System.Exception Exec)
            {
                Trace.TraceError(Exec.ToString());
                return false;
            }
        }

        /// <summary>
        /// Gives the new task a shift: a local shift with the same name, start time and end time is
        /// reused; otherwise the shift is copied with all its days and each day's scopes.
        /// </summary>
        protected Boolean CopyTaskShift(Model.tbl_Task dzTask, Model.tbl_Task dbTask)
        {
            try
            {
                // A task with no shift key in the file keeps the null set in CopyTask.
                if (dzTask.T_FK_SH_ID == null)
                    return true;

                tbl_Shifts dzShift = dzTask.tbl_Shifts;
                    // The query runs against the database, so it sees shifts from earlier tasks of
                    // this import only because each call saves before returning.
                    var result = from sh in DbContext.tbl_Shifts
                                 where (sh.SH_Name == dzShift.SH_Name
                                 && (sh.SH_StartTime == dzShift.SH_StartTime)
                                 && (sh.SH_EndTime == dzShift.SH_EndTime))
                                 select sh;

                    tbl_Shifts dbShift = null;
                    if (result == null || result.Count() == 0)
                    {
                        // The new shift, its days and their scopes are linked through navigation
                        // properties and all stored by the single SaveChanges below.
                        dbShift = ACDatabaseUtils.CopyEntity(this.DbContext, dzShift, false);
                        DbContext.tbl_Shifts.AddObject(dbShift);

                        foreach (tbl_ShiftDays dzShiftDay in dzShift.tbl_ShiftDays)
                        {
                            tbl_ShiftDays dbShiftDay = ACDatabaseUtils.CopyEntity(this.DbContext, dzShiftDay, false);
                            dbShiftDay.tbl_Shifts = dbShift;
                            DbContext.tbl_ShiftDays.AddObject(dbShiftDay);

                            foreach (tbl_ShiftScopes dzShiftScope in dzShiftDay.tbl_ShiftScopes)
                            {
                                tbl_ShiftScopes dbShiftScope = ACDatabaseUtils.CopyEntity(this.DbContext, dzShiftScope, false);
                                dbShiftScope.tbl_ShiftDays = dbShiftDay;
                                DbContext.tbl_ShiftScopes.AddObject(dbShiftScope);
                            }

                        }
                    }
                    else
                        dbShift = result.First();

                    dbTask.tbl_Shifts = dbShift;
                    DbContext.SaveChanges();

                return true;
            }
            catch (System.Exception Exec)
            {
                Trace.TraceError(Exec.ToString());
                return false;
            }
        }

    }
}
