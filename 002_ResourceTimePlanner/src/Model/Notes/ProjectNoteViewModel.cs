/*
 * Presents a stored project note through the common note view and keeps its row in Entity.
 */
namespace ResourceTimePlanner.Model.Notes
{
    /// <summary>
    /// A note on a project.
    /// </summary>
    public class ProjectNoteViewModel : NoteViewModelBase
    {
        /// <summary>
        /// The base casts the integer state to enNoteState.
        /// </summary>
        public ProjectNoteViewModel(tbl_ProjectNotes dbNote)
            : base(dbNote.PN_NoteCreated, dbNote.PN_Note, dbNote.PN_NoteState)
        {
            Entity = dbNote;
        }

        public tbl_ProjectNotes Entity { get; private set; }
    }
}
