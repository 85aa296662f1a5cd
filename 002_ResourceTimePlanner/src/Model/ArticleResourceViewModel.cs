/*
 * Wraps one tbl_ArticleResources database row as a resource view model, copying name, number, id,
 * default costs and visibility into the base class properties and back. The static helpers query
 * article rows from an entity context, optionally filtered by visibility and ordered by name, and
 * wrap each row in a view model. Refresh reloads the row from the store and replays it through the
 * Entity setter, so the view properties and derived flags follow the database.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Persistence.Storage;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Windows.Controls.Primitives;
using System.Linq.Expressions;
using ResourceTimePlanner.Properties;
using Telerik.Windows.Data;
using System.Data.Common;
using System.Windows.Threading;
using Utils;
using Telerik.Windows.Controls.GridView;
using System.Windows.Markup;
using System.Data.EntityClient;
using System.Data.SqlClient;


namespace ResourceTimePlanner.Model
{
    public class ArticleResourceViewModel: ResourceModelBase
    {
        protected tbl_ArticleResources m_dbEntity = null;        

        /// <summary>
        /// Assigning an entity copies its values into the view properties. Assigning null resets
        /// them to an empty name and number, DbId -1, zero costs and visible. Change notifications
        /// follow for Entity and for IsImport and HasNoTask, whose values derive from it.
        /// </summary>
        public tbl_ArticleResources Entity
        {
            get { return m_dbEntity; }
            set
            {
                m_dbEntity = value;

                if (value != null)
                {
                    Name = m_dbEntity.AR_Name;
                    Number = m_dbEntity.AR_Number;
                    DbId = m_dbEntity.AR_ID;
                    DefaultCostsPerUsage = m_dbEntity.AR_DefaultCosts;
                    IsVisible = m_dbEntity.AR_IsVisible;                    
                }
                else
                {
                    Name = string.Empty;
                    Number = string.Empty;
                    DbId = -1;
                    DefaultCostsPerUsage = 0;
                    IsVisible = true;
                }

                this.OnPropertyChanged(() => this.Entity);
                this.OnPropertyChanged(() => this.IsImport);
                this.OnPropertyChanged(() => this.HasNoTask);
            }
        }

        /// <summary>
        /// True only when an entity is set and no task associations reference it.
        /// </summary>
        public bool HasNoTask
        {
            get
            {
                if (Entity == null) return false;

                return (Entity.tbl_ArticleTaskAssoc.Count == 0);
            }
        }

        /// <summary>
        /// An article counts as imported when its import foreign key has a value; without an entity
        /// it is false.
        /// </summary>
        public bool IsImport
        {
            get
            {
                if (Entity == null) return false;

                return Entity.AR_FK_Import_ID.HasValue;
            }
        }
        

        /// <summary>
        /// c'tor 
        /// </summary>
        public ArticleResourceViewModel(
            tbl_ArticleResources dbAr)
        {            
            // dbAr is dereferenced, so a null row throws. The backing fields are filled directly
            // rather than through the Entity setter, so no change notifications are raised here.
            m_strName = dbAr.AR_Name;
            m_strNumber = dbAr.AR_Number;
            m_lDbId = dbAr.AR_ID;
            m_dDefaultCostsPerUsage = dbAr.AR_DefaultCosts;
            m_bIsVisible = dbAr.AR_IsVisible;

            m_dbEntity = dbAr;
        }
        

        /// <summary>
        /// Copies the edited view values onto the entity only; they reach the database when the
        /// context is saved. DbId is not written back, and a null Entity throws.
        /// </summary>
        public void SaveChanges()
        {
            Entity.AR_Name = Name;
            Entity.AR_Number = Number;            
            Entity.AR_DefaultCosts = DefaultCostsPerUsage;
            Entity.AR_IsVisible = IsVisible;
        }
        

        /// <summary>
        /// Equality rests only on DbId, so two view models for the same row match even when their
        /// edited values differ. After Entity is set to null, any two such instances share DbId -1
        /// and compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            ArticleResourceViewModel resAr = obj as ArticleResourceViewModel;            

            if (resAr == null) return false;

            if (DbId.Equals(resAr.DbId)) return true;

            return false;
        }


        public override int GetHashCode()
        {
            // Uses the same key as Equals, so equal instances hash alike in collections and
            // dictionaries.
            return DbId.GetHashCode();
        }


        public override bool Refresh()
        {
            if (m_dbEntity == null) return false;

            try
            {
                // StoreWins overwrites the entity's current values, including unsaved edits, with
                // the values from the database.
                App.DBEntities.Refresh(
                    System.Data.Objects.RefreshMode.StoreWins, m_dbEntity);

                // Reassigning the same object reruns the setter, so the view properties and
                // notifications pick up the reloaded values.
                this.Entity = m_dbEntity;

                return true;
            }
            catch (Exception e)
            {
                // Any failure is traced and reported as false rather than thrown.
                Trace.TraceError(e.ToString());
                return false;
            }
        }
            

                
        /// <summary>
        /// Get all resources as view model.
        /// </summary>
        public static ObservableCollection<ArticleResourceViewModel> GetArticleViewModels(
            bool? bIsVisible = true,
            NorlaRixResourceTimePlannerEntities dbContext = null)
        {
            ObservableCollection<ArticleResourceViewModel> listResources =
                new ObservableCollection<ArticleResourceViewModel>();
            
            ObservableCollection<tbl_ArticleResources> listDbArs = GetArticles(bIsVisible, dbContext);
                        
            // GetArticles returns null when the query fails; the caller then gets an empty
            // collection.
            if (listDbArs == null) return listResources;

            foreach (tbl_ArticleResources dbAr in listDbArs)
            {
                listResources.Add(new ArticleResourceViewModel(dbAr));
            }

            return listResources;
        }


        /// <summary>
        /// Get all articles as database object (tbl_ArticleResources).
        /// </summary>
        public static ObservableCollection<tbl_ArticleResources> GetArticles(
            bool? bIsVisible = true, 
            NorlaRixResourceTimePlannerEntities dbContext = null)
        {
            try
            {
                ObservableCollection<tbl_ArticleResources> listArticles = null;
                // Without a context, the application-wide App.DBEntities is used.
                if (dbContext == null) dbContext = App.DBEntities;

                // bIsVisible defaults to true, so callers get visible articles unless they pass
                // false for hidden ones or null for all of them.
                if (bIsVisible.HasValue)
                {
                    listArticles = new ObservableCollection<tbl_ArticleResources>(
                        from ares in dbContext.tbl_ArticleResources
                        where ares.AR_IsVisible == bIsVisible.Value                        
                        orderby ares.AR_Name
                        select ares);
                }
                else // get all
                {
                    listArticles = new ObservableCollection<tbl_ArticleResources>(
                        from ar in dbContext.tbl_ArticleResources
                        orderby ar.AR_Name
                        select ar);
                }                

                return listArticles;
            }
            catch (Exception e)
            {
                // Errors are traced and turned into a null result.
                Trace.TraceError(e.ToString());
                return null;
            }
        }
    }
}
