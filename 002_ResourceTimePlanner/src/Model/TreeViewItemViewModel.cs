using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Base of the items of the project tree (projects, sections, tasks). With lazy loading the
    /// item holds one placeholder child until it is first expanded, so the tree shows an expander;
    /// the first expansion replaces the placeholder by the children from LoadChildren.
    /// </summary>
    public class TreeViewItemViewModel : INotifyPropertyChanged
    {
        #region Fields
        private static readonly TreeViewItemViewModel s_DummyChild = new TreeViewItemViewModel();

        private readonly ObservableCollection<TreeViewItemViewModel> m_clChildren;
        private readonly TreeViewItemViewModel m_parent;
        private bool m_bIsExpanded;
        private bool m_bIsSelected;
        #endregion

        #region Constructor
        protected TreeViewItemViewModel(TreeViewItemViewModel parent, bool lazyLoadChildren)
        {
            m_parent = parent;
            m_clChildren = new ObservableCollection<TreeViewItemViewModel>();

            if (lazyLoadChildren)
                m_clChildren.Add(s_DummyChild);
        }

        // The placeholder child
        private TreeViewItemViewModel()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// The child items; holds only the placeholder while the children are not loaded yet.
        /// </summary>
        public ObservableCollection<TreeViewItemViewModel> Children
        {
            get { return m_clChildren; }
        }

        /// <summary>
        /// True while the children have not been loaded.
        /// </summary>
        public bool HasDummyChild
        {
            get { return m_clChildren.Count == 1 && m_clChildren[0] == s_DummyChild; }
        }

        /// <summary>
        /// Expanding an item expands its parents too and loads its children once.
        /// </summary>
        public bool IsExpanded
        {
            get { return m_bIsExpanded; }
            set
            {
                if (value != m_bIsExpanded)
                {
                    m_bIsExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }

                if (!m_bIsExpanded)
                    return;

                if (m_parent != null)
                    m_parent.IsExpanded = true;

                if (HasDummyChild)
                {
                    m_clChildren.Remove(s_DummyChild);
                    LoadChildren();
                }
            }
        }

        public bool IsSelected
        {
            get { return m_bIsSelected; }
            set
            {
                if (value != m_bIsSelected)
                {
                    m_bIsSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public TreeViewItemViewModel Parent
        {
            get { return m_parent; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Fills Children; called on the first expansion of a lazily loaded item.
        /// </summary>
        protected virtual void LoadChildren()
        {
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
