using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Wraps one article-to-task association for editing; cost edits stay in this object until
    /// SaveChanges copies them to the entity.
    /// </summary>
    public class ArticleTaskAssocViewModel : INotifyPropertyChanged
    {
        protected tbl_ArticleTaskAssoc m_dbEntity = null;

        protected double m_dCostPerUsage = 0;

        public ArticleResourceViewModel ArticleViewModel
        {
            get;
            set;
        }

        public tbl_ArticleTaskAssoc Entity
        {
            get { return m_dbEntity; }
        }

        public string Name
        {
            get { return ArticleViewModel.Name; }
        }

        public string Number
        {
            get { return ArticleViewModel.Number; }
        }

        public double CostPerUsage
        {
            get { return m_dCostPerUsage; }
            set
            {
                m_dCostPerUsage = value;
                OnPropertyChanged("CostPerUsage");
            }
        }

        public ArticleTaskAssocViewModel(tbl_ArticleTaskAssoc assoc)
        {
            ArticleViewModel = new ArticleResourceViewModel(assoc.tbl_ArticleResources);
            CostPerUsage = assoc.ATA_CostsPerUsage;
            m_dbEntity = assoc;
        }

        /// <summary>
        /// Copies the cost onto the entity and writes nothing to the database; returns false when
        /// there is no entity.
        /// </summary>
        public bool SaveChanges()
        {
            if (m_dbEntity == null)
                return false;

            m_dbEntity.ATA_CostsPerUsage = CostPerUsage;
            return true;
        }

        /// <summary>
        /// One view model per association of the task; empty for a null task.
        /// </summary>
        public static ObservableCollection<ArticleTaskAssocViewModel> GetTaskAssociations(tbl_Task task)
        {
            var result = new ObservableCollection<ArticleTaskAssocViewModel>();

            if (task == null)
                return result;

            foreach (var articleAssoc in task.tbl_ArticleTaskAssoc)
            {
                result.Add(new ArticleTaskAssocViewModel(articleAssoc));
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
