using System;

namespace ResourceTimePlanner.Model.Notes
{
    /// <summary>
    /// Common view of a note on a project, section or task; the derived classes keep the note
    /// entity itself (creator and receiver are reached through it).
    /// </summary>
    public abstract class NoteViewModelBase
    {
        #region Constructor
        protected NoteViewModelBase(DateTime daCreationDate, string strNote, int iNoteState)
        {
            CreationDate = daCreationDate;
            Note = strNote;
            NoteState = (enNoteState)iNoteState;
        }
        #endregion

        #region Properties
        public DateTime CreationDate { get; private set; }

        public string Note { get; private set; }

        public enNoteState NoteState { get; private set; }
        #endregion
    }
}
