using System;
using System.Collections.ObjectModel;
using Utils.WPF;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// The resource conflicts between Start and End, as the conflicts view shows them.
    /// </summary>
    public abstract class ACResourcesConflictsContainerVMBase : CViewModelBase
    {
        #region Members

        private DateTime m_daStart;
        private DateTime m_daEnd;
        private ObservableCollection<CResourceConflictViewModel> m_Conflicts = new ObservableCollection<CResourceConflictViewModel>();
        private int m_iCount;

        #endregion

        #region Properties

        public DateTime Start
        {
            get { return m_daStart; }
            set
            {
                m_daStart = value;
                OnPropertyChanged("Start");
            }
        }

        public DateTime End
        {
            get { return m_daEnd; }
            set
            {
                m_daEnd = value;
                OnPropertyChanged("End");
            }
        }

        public ObservableCollection<CResourceConflictViewModel> Conflicts
        {
            get { return m_Conflicts; }
            set
            {
                m_Conflicts = value;
                OnPropertyChanged("Conflicts");
            }
        }

        public int Count
        {
            get { return m_iCount; }
            set
            {
                m_iCount = value;
                OnPropertyChanged("Count");
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Sets the period and computes its conflicts anew.
        /// </summary>
        public void Refresh(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
            SetConflicts();
        }

        /// <summary>
        /// Fills Conflicts and Count for the period Start to End.
        /// </summary>
        protected abstract void SetConflicts();

        #endregion
    }
}
