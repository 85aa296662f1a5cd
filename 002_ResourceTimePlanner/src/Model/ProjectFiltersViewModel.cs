namespace ResourceTimePlanner.Model {

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;

    using ResourceTimePlanner.Properties;


    /// <summary>
    ///  Expose the Project Filter for use in the UI for the ProjectMain form
    /// </summary>
    public class ProjectFiltersViewModel {

        public tbl_ProjectTypeFilters Entity { get; set; }
        
        /// <summary>
        /// If the Filter, which is exposed, is a dummy filter it means this particular instance does not carry a
        /// Project Filter Entity, e.g. is used to expose all filters.
        /// </summary>
        public string FilterName {
            get {
                if (IsDummyRecord) {
                    return Resources.ProjectFilterAllTypes;
                }

                // A null or empty name falls back to the identifier.
                return 
                    string.IsNullOrEmpty(Entity.PTF_FilterName) 
                                    ? Entity.PTF_Indentifier 
                                    : Entity.PTF_FilterName;
            }
        }

        public object FilterValue {
            get {
                return IsDummyRecord ? null : Entity.PTF_Indentifier;
            }
        }

        public bool IsDummyRecord {
            // A null entity, from either constructor, is what marks the "all types" entry.
            get { return Entity == null; }
        }

        public bool IsHiddenFilter {
            get {
                // The "all types" entry never counts as hidden.
                if (Entity == null) {
                    return false;
                }

                return Entity.PTF_IsHidden;
            }
        }

        public long ProjectsCnt {
            get {

                if (IsDummyRecord) {
                    return 0;
                }

                if (Entity == null) {
                    return 0;
                }
                var res = Entity.tbl_Project.Count;
                return res;
            }
        }


        /// <summary>
        ///     Create a new instance of the ProjectFilterView model and use a valid tbl_ProjectTypeFilters Entity.
        /// </summary>
        public ProjectFiltersViewModel(tbl_ProjectTypeFilters dbProjectFilter) {
            Entity = dbProjectFilter;
        }

        /// <summary>
        ///     Create a new instance of the ProjectFilterView model and use no tbl_ProjectTypeFilters Entity instantiate
        /// </summary>
        public ProjectFiltersViewModel() {
        }

        /// <summary>
        ///  Get from the database all available Project Filter (tbl_ProjectTypeFilters) and expose in our ViewModel
        /// </summary>
        public static ObservableCollection<ProjectFiltersViewModel> GetProjectFilters(bool? bShowHidden = null) {

            var liProjectFilters = new ObservableCollection<ProjectFiltersViewModel>();
         
            try {
                // The "all types" entry always sits at index 0, ahead of the sorted filters, and
                // carries a null FilterValue.
                liProjectFilters.Add(new ProjectFiltersViewModel());
                IOrderedQueryable<tbl_ProjectTypeFilters> qryDbFilters = null;

                // With no value every filter is listed; true keeps only hidden filters and false
                // only visible ones, so true does not add hidden ones to the visible ones.
                if (!bShowHidden.HasValue)
                    qryDbFilters = App.DBEntities.tbl_ProjectTypeFilters
                        .OrderBy(fi => fi.PTF_FilterName)
                        .ThenBy(fi => fi.PTF_Indentifier);
                else
                    qryDbFilters = App.DBEntities.tbl_ProjectTypeFilters
                        .Where(fi => fi.PTF_IsHidden == bShowHidden.Value)
                        .OrderBy(fi => fi.PTF_FilterName)
                        .ThenBy(fi => fi.PTF_Indentifier);

                foreach (tbl_ProjectTypeFilters dbFilter in qryDbFilters) {
                    liProjectFilters.Add(new ProjectFiltersViewModel(dbFilter));
                }

                return liProjectFilters;
            }
            catch (Exception exc) {
                Trace.TraceError(exc.ToString());
                return null;
            }
        }

        public static ProjectFiltersViewModel FindFilter(IEnumerable<ProjectFiltersViewModel> liFilters, tbl_ProjectTypeFilters dbFilter)
        { 
            ProjectFiltersViewModel mdl;
            try {
                mdl = null;
                // Matching is by PTF_ID rather than by reference, so an entity instance other than
                // the listed one still finds its entry. The dummy is skipped before Entity is
                // read, and a null dbFilter ends in the catch below.
                var qryFilter = liFilters.Where(f => !f.IsDummyRecord && f.Entity.PTF_ID.Equals(dbFilter.PTF_ID) );
                if (qryFilter.Count() == 0) {
                    return null;
                }

                mdl = qryFilter.First();
                return mdl;
            }
            catch (Exception exc) {
                Trace.TraceError(exc.ToString());
                return null;
            }
        }
    }
}
