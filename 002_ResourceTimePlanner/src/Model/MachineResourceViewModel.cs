/*
 * Wraps a machine resource database row for the planner's views. The constructor and the Entity
 * setter copy the row's columns into the base class's bindable properties, SaveChanges copies
 * edited values back onto the row, and Refresh reloads the row from the store and then runs the
 * setter again. The static GetMachines query loads rows, optionally filtered by visibility, in
 * position-then-name order, and GetMachineViewModels wraps each row in a view model. Equality and
 * hashing rest on the database id alone.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;

namespace ResourceTimePlanner.Model
{
    public class MachineResourceViewModel : ResourceModelBase
    {
        /// <summary>
        /// Refresh reloads this field in place and then assigns it back through Entity, so the
        /// copied properties are rebuilt from the reloaded values.
        /// </summary>
        protected tbl_MachineResources m_dbEntity;
        public tbl_MachineResources Entity
        {
            get { return m_dbEntity; }
            set
            {
                m_dbEntity = value;
                // A null row resets the properties to neutral values: empty strings, zero costs,
                // DbId -1 and visible. Because equality uses DbId, every row-less view model then
                // equals every other one.
                if (value != null)
                {
                    this.Name = m_dbEntity.MR_Name;
                    this.Number = m_dbEntity.MR_Number;
                    this.ShortCut = m_dbEntity.MR_ShortCut;
                    this.DbId = m_dbEntity.MR_ID;
                    this.DefaultCostsPerHour = m_dbEntity.MR_DefaultCostsPerHour;
                    this.DefaultCostsPerUsage = m_dbEntity.MR_DefaultCostsPerUsage;
                    this.IsVisible = m_dbEntity.MR_IsVisible;
                    this.Color = m_dbEntity.MR_Color;
                }
                else
                {
                    this.Name = String.Empty;
                    this.Number = String.Empty;
                    this.ShortCut = String.Empty;
                    this.DbId = -1;
                    this.DefaultCostsPerHour = 0.0;
                    this.DefaultCostsPerUsage = 0.0;
                    this.IsVisible = true;
                    this.Color = String.Empty;
                }

                // Raised only after every property has been copied, so listeners that read other
                // properties during the notification already see the new row's values.
                OnPropertyChanged<tbl_MachineResources>(() => this.Entity);
            }
        }
        public bool HasNoTask
        {
            get
            {
                // True only when the row has no machine task associations at all.
                return this.Entity.tbl_MachineTaskAssoc.Count == 0;
            }
        }

        /// <summary>
        /// Writes the backing fields directly instead of going through the Entity setter, then
        /// mirrors Name into DisplayName and ResourceName and sets the resource type.
        /// </summary>
        public MachineResourceViewModel(tbl_MachineResources dbMr)
        {
            m_strName = dbMr.MR_Name;
            m_strNumber = dbMr.MR_Number;
            m_strShortCut = dbMr.MR_ShortCut;
            m_lDbId = dbMr.MR_ID;
            m_dDefaultCostsPerHour = dbMr.MR_DefaultCostsPerHour;
            m_dDefaultCostsPerUsage = dbMr.MR_DefaultCostsPerUsage;
            m_bIsVisible = dbMr.MR_IsVisible;
            m_strColor = dbMr.MR_Color;

            m_dbEntity = dbMr;

            this.DisplayName = Name;

            this.ResourceName = Name;
            this.ResourceType = "Maschinen";
        }
        /// <summary>
        /// Only copies the edited values onto the row; nothing reaches the database until the
        /// context tracking the row is saved.
        /// </summary>
        public void SaveChanges()
        {
            this.Entity.MR_Name = this.Name;
            this.Entity.MR_Number = this.Number;
            this.Entity.MR_ShortCut = this.ShortCut;
            this.Entity.MR_IsVisible = this.IsVisible;
            this.Entity.MR_Color = this.Color;
            this.Entity.MR_DefaultCostsPerHour = this.DefaultCostsPerHour;
            this.Entity.MR_DefaultCostsPerUsage = this.DefaultCostsPerUsage;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is MachineResourceViewModel))
                return false;

            MachineResourceViewModel mr = (MachineResourceViewModel)obj;
            if ((object)mr == null)
                return false;

            // Two view models are equal whenever their DbId matches, even if their other
            // properties differ, which keeps GetHashCode consistent with Equals.
            if (this.DbId.Equals(mr.DbId))
                return true;

            return false;
        }
        public override int GetHashCode()
        {
            return this.DbId.GetHashCode();
        }
        /// <summary>
        /// Returns false when there is no row, and also when the reload throws, after tracing the
        /// error.
        /// </summary>
        public override bool Refresh()
        {
            if (m_dbEntity == null)
                return false;

            try
            {
                // StoreWins overwrites the row's values with those in the database, discarding
                // unsaved edits on the row; reassigning Entity then copies the values into the
                // view model and raises the change.
                App.DBEntities.Refresh(System.Data.Objects.RefreshMode.StoreWins, m_dbEntity);
                this.Entity = m_dbEntity;
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }
        #region static
        /// <summary>
        /// When GetMachines fails and returns null, the result is an empty collection rather than
        /// null.
        /// </summary>
        public static ObservableCollection<MachineResourceViewModel> GetMachineViewModels(bool? bIsVisible = true, NorlaRixResourceTimePlannerEntities dbContext = null)
        {
            ObservableCollection<MachineResourceViewModel> vmMr = new ObservableCollection<MachineResourceViewModel>();
            ObservableCollection<tbl_MachineResources> dbMr = GetMachines(bIsVisible, dbContext);

            if (dbMr == null)
                return vmMr;

            foreach (tbl_MachineResources mr in dbMr)
            {
                vmMr.Add(new MachineResourceViewModel(mr));
            }
            return vmMr;
        }
        /// <summary>
        /// A bIsVisible of true (the default) returns visible machines, false returns only hidden
        /// ones, and null returns all of them. A null dbContext falls back to App.DBEntities, and
        /// the method returns null when the query throws.
        /// </summary>
        public static ObservableCollection<tbl_MachineResources> GetMachines(bool? bIsVisible = true, NorlaRixResourceTimePlannerEntities dbContext = null)
        {
            try
            {
                if (dbContext == null)
                    dbContext = App.DBEntities;

                ObservableCollection<tbl_MachineResources> dbMrs;
                if (bIsVisible.HasValue)
                {
                    // The query runs when the collection copies it, which happens inside the try,
                    // so database errors end in the catch.
                    dbMrs = new ObservableCollection<tbl_MachineResources>(dbContext.tbl_MachineResources
                       .Where<tbl_MachineResources>(mres => (mres.MR_IsVisible == bIsVisible.Value))
                       .OrderBy(m => m.MR_Pos).ThenBy(m => m.MR_Name));
                }
                else
                {
                    dbMrs = new ObservableCollection<tbl_MachineResources>(dbContext.tbl_MachineResources
                     .OrderBy(m => m.MR_Pos).ThenBy(m => m.MR_Name));
                }


                return dbMrs;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return null;
            }
        }
        #endregion

    }
}
