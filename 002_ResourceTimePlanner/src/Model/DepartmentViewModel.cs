using System;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;
using ResourceTimePlanner.Properties;
using ResourceTimePlanner.Utils;
using Telerik.Windows.Controls;
using Utils.WPF;

namespace ResourceTimePlanner.Model
{
	/// <summary>
	/// Die ViewModel-Klasse der {@link tbl_Departments}-Entität.
	/// </summary>
	public class DepartmentViewModel : CViewModelBase, IResource, IEquatable<IResource>
	{
		///<summary>
		/// Interner Verweis auf die {@link tbl_Departments}-Entität.
		/// </summary>
		protected tbl_Departments m_dbEntity;

		/// <summary>
		/// Name
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Farbe
		/// </summary>
		public string Color { get; set; }

		/// <summary>
		/// Code
		/// </summary>
		public string Code { get; set; }

		/// <summary>
		/// Id
		/// </summary>
		public long Id { get; set; } 

		/// <summary>
		/// Gibt an (und legt fest, ob eine Kostenstelle im Belegungsplan sichtbar ist. 
		/// </summary>
		public bool IsVisible { get; set; }


		/// <summary>
		/// Gets or sets the department data model.
		/// </summary>
		public tbl_Departments Entity
		{
			get { return m_dbEntity; }
			set
			{
				m_dbEntity = value;
				if (value != null)
				{
					Id = value.D_ID;
					Name = value.D_Name;
					// DisplayName and ResourceName both take the department name because the
					// scheduler resource interface needs them.
					DisplayName = value.D_Name;
					Color = value.D_Color;
					ResourceName = value.D_Name;
					IsVisible = value.D_IsVisible;
					Code = value.D_Code;
				}
				else
				{
					// Id -1 marks a view model without an entity; IsVisible stays true so it is
					// shown by default.
					Id = -1;
					Name = string.Empty;
					DisplayName = string.Empty;
					Color = string.Empty;
					ResourceName = string.Empty;
					IsVisible = true;
					Code = string.Empty;
				}
			}
		}

		private LinearGradientBrush m_Brush;
		/// <summary>
		/// Gets the brush of the department.
		/// </summary>
		/// <value>The brush.</value>
		public LinearGradientBrush Brush
		{
			get
			{
				if (m_Brush == null)
				{
					// Color must be a string ColorConverter can parse, such as "#FF336699" or
					// "Red"; an empty Color, as set when Entity is null, makes this throw. The
					// brush is built once and cached, so changing Color later does not update it.
					var departmentColor = (Color)ColorConverter.ConvertFromString(Color);
					// Goes through the setter so that bindings get a change notification for the
					// first built brush.
					Brush = RenvoLinUtils.GenerateGradientBrushFromColor(departmentColor, -10, 90);
				}
				return m_Brush;
			}
			set
			{
				m_Brush = value;
				OnPropertyChanged(() => Brush);
			}
		} 
		private CDepartmentStatisticsDataModel m_Capacities;
		/// <summary>
		/// Gets the capacity of the department data.
		/// </summary>
		/// <value>The number of working places etc.</value>
		public CDepartmentStatisticsDataModel Capacities
		{
			get
			{
				if (m_Capacities == null)
				{
					// Created on first read and kept until replaced through the setter.
					m_Capacities = new CDepartmentStatisticsDataModel(this);
				}
				return m_Capacities;
			}
			set
			{
				m_Capacities = value;
				OnPropertyChanged(() => Capacities);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DepartmentViewModel"/> class.
		/// </summary>
		/// <param name="department">The department Entity.</param>
		public DepartmentViewModel(tbl_Departments department)
		{
			// ResourceType is set before Entity, although the Entity setter does not touch it.
			ResourceType = Resources.SchedulerResourceTypeDepartments;
			Entity = department;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="DepartmentViewModel"/> class.
		/// </summary>
		public DepartmentViewModel()
		{
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			var entity = obj as DepartmentViewModel;
			if (entity == null)
			{
				return false;
			}
			// Equality depends only on Id, so two view models of the same department row are equal
			// even when their other values differ. Every instance built without an entity has Id
			// -1 and equals every other such instance.
			return Id.Equals(entity.Id);
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// ReSharper disable NonReadonlyMemberInGetHashCode
			return Id.GetHashCode();
			// ReSharper restore NonReadonlyMemberInGetHashCode
		}

		/// <summary>
		/// Gets or sets wether the department is currently checked in the
		/// resources-filter in the scheduler view.
		/// </summary>
		/// <value><c>true</c> if the department is checked; otherwise, <c>false</c>.</value>
		public bool IsCheckedInFilter
		{
			get { return m_bIsCheckedInFilter; }
			set
			{
				m_bIsCheckedInFilter = value;
				OnPropertyChanged(() => IsCheckedInFilter);
			}
		}

		/// <summary>
		/// Departments start as checked, so every department is shown in the filter until
		/// unchecked.
		/// </summary>
		private bool m_bIsCheckedInFilter = true;

		#region IResource Members

		/// <summary>
		/// Gets or sets the display name of the item.
		/// </summary>
		/// <value>The display name of the item.</value>
		public string DisplayName { get; set; }

		/// <summary>
		/// Gets or sets the name (ID) of the resource.
		/// </summary>
		/// <value>The name (id) of the resource.</value>
		public string ResourceName { get; set; }

		/// <summary>
		/// Gets or sets the type of the resource.
		/// </summary>
		/// <value>The type of the resource.</value>
		public string ResourceType { get; set; }

		#endregion

		#region IEquatable<IResource> Members

		/// <summary>
		/// Indicates whether the current resource-object (in our case a department-object) is equal to another object 
		/// of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the other parameter; otherwise, false.
		/// </returns>
		public bool Equals(IResource other)
		{
			if (other == null)
			{
				return false;
			}
			// Only another DepartmentViewModel can be equal; any other IResource gives false.
			return Equals((object)other);
		}

		#endregion

		/// <summary>
		/// Refreshes the entity. Useful when you want to reload entity data eg. after saving an item
		/// to get the latest value generated in the database, for values which are generated (triggers,
		/// identities ...)
		/// </summary>
		/// <returns>True in case of success</returns>
		public bool Refresh()
		{
			if (m_dbEntity == null)
			{
				return false;
			}
			try
			{
				// StoreWins overwrites the entity's values, including unsaved local edits, with
				// the current database row.
				App.DBEntities.Refresh(RefreshMode.StoreWins, m_dbEntity);
				// Assigning the same entity again copies the reloaded values into Name, Color,
				// Code and the other properties; the cached Brush and Capacities are not rebuilt.
				Entity = m_dbEntity;
				return true;
			}
			catch (Exception e)
			{
				// Failures are only traced; the caller sees false and the properties keep their
				// old values.
				Trace.TraceError(e.ToString());
				return false;
			}
		}

		#region Static Methods

		/// <summary>
		/// Holt alle Kostenstellen als DB-Entitites oder null, wenn ein Fehler auftrat, und
		/// gibt sie zurück.
		/// </summary>
		/// <param name="bIsVisible">Optional. Wenn angegeben, so wird nach dem Wert
		/// der Kostenstelle gefiltert.</param>
		/// <param name="dbContext">Optional. Kann man einen eigenen DB-Context mitgeben.</param>
		/// <returns></returns>
		public static ObservableCollection<tbl_Departments> GetDepartments
			(bool? bIsVisible = true
			, NorlaRixResourceTimePlannerEntities dbContext = null)
		{
			try
			{
				if (dbContext == null)
				{
					// Without a given context the shared application context is used, so the
					// returned entities are tracked by it.
					dbContext = App.DBEntities;
				}

				ObservableCollection<tbl_Departments> dbCollection = null;
				// true or false returns only visible or only hidden departments; null returns all
				// of them. In every case the order is by D_Pos.
				if (bIsVisible.HasValue)
				{
					// The query runs here, inside the try block, so database errors are caught
					// below.
					dbCollection = new ObservableCollection<tbl_Departments>(
						 from dep
							  in dbContext.tbl_Departments
						 where dep.D_IsVisible == bIsVisible.Value
						 orderby dep.D_Pos
						 select dep);
				}
				else
				{
					dbCollection = new ObservableCollection<tbl_Departments>
						(from d in dbContext.tbl_Departments
						 orderby d.D_Pos
						 select d);
				}
				return dbCollection;
			}
			catch (Exception exc)
			{
				Trace.TraceError(exc.ToString());
				// Null, not an empty list, means a failure; an empty list means no matching
				// departments.
				return null;
			}

		}

		/// <summary>
		/// Holt alle Kostenstellen als ViewModels und gibt sie zurück. Trat ein Fehler auf,
		/// so ist die Liste leer.
		/// </summary>
		/// <param name="bIsVisible">Optional. Wenn angegeben, so wird nach dem Wert
		/// der Kostenstelle gefiltert.</param>
		/// <param name="dbContext">Optional. Kann man einen eigenen DB-Context mitgeben.</param>
		/// <returns></returns>
		public static ObservableCollection<DepartmentViewModel> GetDepartmentViewModels
			(bool? bIsVisible = true
			, NorlaRixResourceTimePlannerEntities dbContext = null)
		{
			var departmentModels = new ObservableCollection<DepartmentViewModel>();
			var departmentEntities = GetDepartments(bIsVisible, dbContext);

			if (departmentEntities == null)
			{
				// A failed load and a lack of matches both give an empty list, so callers cannot
				// tell them apart.
				return departmentModels;	
			}

			foreach (var tbl_departmente in departmentEntities)
			{
				departmentModels.Add(new DepartmentViewModel(tbl_departmente));
			}
			return departmentModels;
		}
		#endregion
	}
}
