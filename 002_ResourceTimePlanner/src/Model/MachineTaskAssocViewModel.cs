/*
 * Wraps a tbl_MachineTaskAssoc entity for binding. Machine name, number and shortcut are read and
 * written through a MachineResourceViewModel built from the entity's machine, while the two cost
 * values sit in local fields that raise PropertyChanged. Cost edits stay in the view model until
 * SaveChanges copies them back onto the entity.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace ResourceTimePlanner.Model
{
    public class MachineTaskAssocViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        protected tbl_MachineTaskAssoc m_dbEntity = null;

        protected double m_dCostPerHour = 0;
        protected double m_dCostPerUsage = 0;

        public MachineResourceViewModel MachineViewModel
        {
            get;
            set;
        }

        public tbl_MachineTaskAssoc Entity
        {
            get { return m_dbEntity; }
        }


        /// <summary>
        /// Name, Number and ShortCut delegate to MachineViewModel, so they require it to be
        /// non-null, and edits go to the machine view model rather than to the association entity.
        /// </summary>
        public string Name
        {
            get
            {
                return MachineViewModel.Name;
            }
            set
            {
                MachineViewModel.Name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Number
        {
            get
            {
                return MachineViewModel.Number;
            }
            set
            {
                MachineViewModel.Number = value;
                OnPropertyChanged("Number");
            }
        }

        public string ShortCut
        {
            get
            {
                return MachineViewModel.ShortCut;
            }
            set
            {
                MachineViewModel.ShortCut = value;
                OnPropertyChanged("ShortCut");
            }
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

        public double CostPerUsage
        {
            get { return m_dCostPerUsage; }
            set
            {
                m_dCostPerUsage = value;
                OnPropertyChanged("CostPerUsage");
            }
        }

        /// <summary>
        /// The entity must be non-null, because its members are read directly. Costs go through the
        /// property setters, but no listener can be attached yet, so they only fill the fields.
        /// </summary>
        public MachineTaskAssocViewModel(tbl_MachineTaskAssoc assoc)
        {
            MachineViewModel = new MachineResourceViewModel(assoc.tbl_MachineResources);
            CostPerHour = assoc.MTA_CostsPerHour;
            CostPerUsage = assoc.MTA_CostsPerUsage; 
            m_dbEntity = assoc;

        }

        /// <summary>
        /// Returns false when no entity is attached or an exception occurs, and true after copying
        /// both costs; it only assigns the entity's properties and does not save the entity
        /// anywhere.
        /// </summary>
        public bool SaveChanges()
        {
            try
            {
                if (m_dbEntity != null)
                {
                    m_dbEntity.MTA_CostsPerHour = CostPerHour;
                    m_dbEntity.MTA_CostsPerUsage = CostPerUsage;
                    
                    return true;
                }
                else
                    return false;
            }
            catch (System.Exception)
            {                
                return false;
            }
        }

        /// <summary>
        /// A null task yields an empty collection rather than null; a task with three associations
        /// yields three view models, in the order task.tbl_MachineTaskAssoc enumerates them.
        /// </summary>
        public static ObservableCollection<MachineTaskAssocViewModel> GetTaskAssociations(tbl_Task task)
        {
            var result = new ObservableCollection<MachineTaskAssocViewModel>();

            if(task == null)
                return result;

            foreach (var machAssoc in task.tbl_MachineTaskAssoc)
	        {
                result.Add(new MachineTaskAssocViewModel(machAssoc));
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
