/*
 * Presents a stored section note through the common note view and keeps its row in Entity.
 */
namespace ResourceTimePlanner.Model.Notes
{
    /// <summary>
    /// A note on a section.
    /// </summary>
    public class SectionNoteViewModel : NoteViewModelBase
    {
        /// <summary>
        /// The base reads these values once here and never refreshes them from the row.
        /// </summary>
        public SectionNoteViewModel(tbl_SectionNotes dbNote)
            : base(dbNote.SN_NoteCreated, dbNote.SN_Note, dbNote.SN_NoteState)
        {
            Entity = dbNote;
        }

        public tbl_SectionNotes Entity { get; private set; }
    }
}
