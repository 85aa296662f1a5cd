using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using Utils.WPF;

namespace ResourceTimePlanner.Model
{
	/// <summary>
	/// View model for one time booking; it copies the entity's fields on assignment so the getters
	/// read the copies, not the entity.
	/// </summary>
	public class TaskTimeBookingViewModel: CViewModelBase
	{
		tbl_TaskTimeBooking m_dbEntity;
		
		public tbl_TaskTimeBooking Entity
		{ get { return m_dbEntity; }
		  set { 
		  	m_dbEntity = value;
			
			// A null entity is stored but leaves the copied fields at their previous values, or at
			// defaults if it is the first assignment.
			if (value == null)
				return;
			
			m_daDate 		= m_dbEntity.TTB_Date;
			m_vmHr    	    = HumanResourceViewModel.GetHumanResourceViewModel(m_dbEntity.TTB_FK_HR_ID);
			m_iDurationMinutes = m_dbEntity.TTB_BookedTimeMin;
			m_strStart		= m_dbEntity.TTB_Begin;
			m_strEnd		= m_dbEntity.TTB_End;
  				}
		}
		
		DateTime m_daDate;
		public DateTime BookingDate
		{
			get { return m_daDate; }
		}
		
		public string BookingDateString
		{
			get { return m_daDate.ToShortDateString(); }
		}
		
		HumanResourceViewModel m_vmHr;
		public HumanResourceViewModel HumanResource
		{
			get { return m_vmHr; }
		}
		
		int m_iDurationMinutes;
		public int Duration
		{
			get { return m_iDurationMinutes; }
		}
		
		public string DurationString
		{
			get{
				TimeSpan span = TimeSpan.FromMinutes(m_iDurationMinutes);
				// Only Hours and Minutes are formatted, so durations of a day or more lose the
				// days: 1500 minutes shows as "01 Std. 00 Min.".
				string strDur = string.Format("{0:D2} Std. {1:D2} Min.", span.Hours, span.Minutes);
				return strDur; }
		}
		
		string m_strStart;
		public string Start
		{
			get { return m_strStart; }
		}
		
		string m_strEnd;
		public string End
		{
			get { return m_strEnd; }
		}
		
		public TaskTimeBookingViewModel(tbl_TaskTimeBooking dbBooking)
		{
			this.Entity = dbBooking;
		
		}
		
		static public ObservableCollection<TaskTimeBookingViewModel> GetBookingsForTask(tbl_Task dbTask)
		{
			ObservableCollection<TaskTimeBookingViewModel> vmCol = new ObservableCollection<TaskTimeBookingViewModel>();
			
			// Any failure while reading the bookings is logged and the items collected so far are
			// returned, so a partial list is possible.
			try{
				foreach (tbl_TaskTimeBooking bk in dbTask.tbl_TaskTimeBooking)
				{
					vmCol.Add(new TaskTimeBookingViewModel(bk));
				}
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.TraceError(ex.ToString());
			}
			return vmCol;
		}
		
		
		static public ObservableCollection<TaskTimeBookingViewModel> GetBookingsForTask(tbl_Task dbTask, HumanResourceViewModel humanResource)
		{
			ObservableCollection<TaskTimeBookingViewModel> vmCol = new ObservableCollection<TaskTimeBookingViewModel>();
			
			try{
				// Keeps only bookings made by the given human resource, matched on its DbId.
				foreach (tbl_TaskTimeBooking bk in dbTask.tbl_TaskTimeBooking.Where(x => x.TTB_FK_HR_ID == humanResource.DbId))
				{
					vmCol.Add(new TaskTimeBookingViewModel(bk));
				}
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.TraceError(ex.ToString());
			}
			return vmCol;
		}
		
		/// <summary>
		/// Gibt die Summe der Minuten aller Zeitbuchungen zurück, die einem noch nicht zugeordneten Arbeiter mit einer Aufgabe in Verbindung stehen (Die
		/// Zeitbuchungen sind noch den als Trainties (Trainees, Worker, Ressource) übernehmen Aufgaben zugeordnet)
		/// und im angegebenen Zeitrahmen liegen.
		/// </summary>
		static public long GetUnassignedBookingsMinutes(DateTime start, DateTime end)
		{
			try{
				NorlaRixResourceTimePlannerEntities dbEntities = App.DBEntities;
			
				if (App.DBEntities == null)
				return 0;


				int minutes = 0;
				// A booking counts as unassigned when its task has no association row for the
				// booking's human resource; both date bounds are inclusive.
				var erg = from t in dbEntities.tbl_TaskTimeBooking
					where t.TTB_Date >= start && t.TTB_Date <= end
						&& !t.tbl_Task.tbl_HumanTaskAssoc.Any(y => y.HTA_FK_HR_ID == t.TTB_FK_HR_ID)	//Prüfen, ob noch nicht zugeordnet
					select t.TTB_BookedTimeMin;
				
				// Count() before Sum() avoids summing an empty set, which would fail in the
				// database query; with no rows the result stays 0.
				if (erg != null && erg.Count() > 0)
					minutes = erg.Sum();
				
				return minutes;
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.TraceError(ex.ToString());
			}
			return 0;
		}
		
		/// <summary>
		/// Gibt ein Dictionary mit DateTime und der Summe an Minuten zurück, die von einem noch nicht zugeordneten Arbeiter mit einer Aufgabe in Verbindung stehen.
		/// Die Zeitbuchungen sind also noch den als Trainties (Trainees, Worker, Ressource) übernehmen Aufgaben zugeordnet
		/// und im angegebenen Zeitrahmen liegen.
		/// </summary>
		static public Dictionary<DateTime, long> GetUnassignedBookingsMinutesOfDays(DateTime start, DateTime end)
		{
			Dictionary<DateTime, long> dict = new Dictionary<DateTime, long>();
			
			try{
				NorlaRixResourceTimePlannerEntities dbEntities = App.DBEntities;
			
				if (App.DBEntities == null)
				return dict;

				var erg = from t in dbEntities.tbl_TaskTimeBooking
					where t.TTB_Date >= start && t.TTB_Date <= end
						&& !t.tbl_Task.tbl_HumanTaskAssoc.Any(y => y.HTA_FK_HR_ID == t.TTB_FK_HR_ID)	//Prüfen, ob noch nicht zugeordnet
					group t by t.TTB_Date into g
					select new {
						date = g.Key,
						sum = g.Sum(t => t.TTB_BookedTimeMin)
					};
				
				if (erg != null){
					foreach(var pair in erg)
					{
						// Keys are cut to the date; two groups on the same day but with different
						// times raise a duplicate key error, which is logged and ends the fill
						// early.
						dict.Add(pair.date.Date, pair.sum);
					}
				}
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.TraceError(ex.ToString());
			}
			return dict;
		}
	}
}
