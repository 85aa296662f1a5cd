/*
 * Presents a stored task note through the common note view and keeps its row in Entity.
 */
namespace ResourceTimePlanner.Model.Notes
{
    /// <summary>
    /// A note on a task.
    /// </summary>
    public class TaskNoteViewModel : NoteViewModelBase
    {
        public TaskNoteViewModel(tbl_TaskNotes dbNote)
            : base(dbNote.TN_NoteCreated, dbNote.TN_Note, dbNote.TN_NoteState)
        {
            Entity = dbNote;
        }

        /// <summary>
        /// Only the constructor assigns the row.
        /// </summary>
        public tbl_TaskNotes Entity { get; private set; }
    }
}
