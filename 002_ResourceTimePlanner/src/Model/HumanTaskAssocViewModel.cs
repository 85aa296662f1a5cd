using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Wraps one employee-to-task association for editing; cost and work share edits stay in this
    /// object until SaveChanges copies them to the entity.
    /// </summary>
    public class HumanTaskAssocViewModel : INotifyPropertyChanged
    {
        protected tbl_HumanTaskAssoc m_dbEntity = null;

        protected double m_dCostPerHour = 0;
        protected double m_dWorkPercentage = 0;

        public HumanResourceViewModel HumanViewModel
        {
            get;
            set;
        }

        public tbl_HumanTaskAssoc Entity
        {
            get { return m_dbEntity; }
        }

        public string Name
        {
            get { return HumanViewModel.Name; }
        }

        public string Number
        {
            get { return HumanViewModel.Number; }
        }

        public string ShortCut
        {
            get { return HumanViewModel.ShortCut; }
        }

        public double CostPerHour
        {
            get { return m_dCostPerHour; }
            set
            {
                m_dCostPerHour = value;
                OnPropertyChanged("CostPerHour");
            }
        }

        public double WorkPercentage
        {
            get { return m_dWorkPercentage; }
            set
            {
                m_dWorkPercentage = value;
                OnPropertyChanged("WorkPercentage");
            }
        }

        public HumanTaskAssocViewModel(tbl_HumanTaskAssoc assoc)
        {
            HumanViewModel = new HumanResourceViewModel(assoc.tbl_HumanResources);
            CostPerHour = assoc.HTA_CostsPerHour;
            WorkPercentage = assoc.HTA_WorkPercentage;
            m_dbEntity = assoc;
        }

        /// <summary>
        /// Copies the costs and the work share onto the entity and writes nothing to the database;
        /// returns false when there is no entity.
        /// </summary>
        public bool SaveChanges()
        {
            if (m_dbEntity == null)
                return false;

            m_dbEntity.HTA_CostsPerHour = CostPerHour;
            m_dbEntity.HTA_WorkPercentage = WorkPercentage;
            return true;
        }

        /// <summary>
        /// One view model per association of the task; empty for a null task.
        /// </summary>
        public static ObservableCollection<HumanTaskAssocViewModel> GetTaskAssociations(tbl_Task task)
        {
            var result = new ObservableCollection<HumanTaskAssocViewModel>();

            if (task == null)
                return result;

            foreach (var humanAssoc in task.tbl_HumanTaskAssoc)
            {
                result.Add(new HumanTaskAssocViewModel(humanAssoc));
            }

            return result;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
