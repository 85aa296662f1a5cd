/*
 * Builds the data for a machine-maintenance scheduler over the window from DisplayStart to
 * DisplayEnd. It takes maintenance appointments from a machine calendar collection that is rebuilt
 * only when the window changes or Refresh clears it. It also builds one resource type holding
 * every machine and keeps a formatted total of appointment minutes. Appointments and the total
 * load themselves on first read. Refresh runs special slots, appointments, resources and totals in
 * that order, because the total is summed from the appointments just loaded.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Telerik.Windows.Controls;
using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Model
{
    public class CMachineMaintenanceSchedulerVM : RenvoLinViewModel
    {
        public CMachineCalendarCollection CalendarCollection
        {
            get
            {
                // Stays null until SetAppointments first runs, and Refresh sets it back to null
                // before rebuilding.
                return m_CalendarCollection; 
            }
        }

        private CMachineCalendarCollection m_CalendarCollection;

        public ObservableCollection<CMachineMaintenanceAppointmentViewModel> Appointments
        {
            get
            {
                // First read loads the appointments, so a view bound before any Refresh still gets
                // data for the current window.
                if (m_Appointments == null)
                    SetAppointments();
                return m_Appointments;
            }

            set
            {
                m_Appointments = value;
                OnPropertyChanged(() => Appointments);
            }
        }

        private ObservableCollection<CMachineMaintenanceAppointmentViewModel> m_Appointments;

        public string TotalMaintenanceTimes
        {
            get
            {
                // A null or empty value causes a recompute, which also loads appointments if none
                // are cached yet.
                if (string.IsNullOrEmpty(m_strTotalMaintenaceTimes))
                    SetTotalTimes();
                return m_strTotalMaintenaceTimes;
            }

            set
            {
                m_strTotalMaintenaceTimes = value;
                OnPropertyChanged(() => TotalMaintenanceTimes);
            }
        }

        private string m_strTotalMaintenaceTimes;


        public CMachineMaintenanceSchedulerVM(Boolean bIsReadOnly)
            : base()
        {
            // The starting window is today from local midnight to the next midnight.
            DisplayStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            DisplayEnd = DisplayStart.AddDays(1);
            this.IsReadOnly = bIsReadOnly;
        }
      
        #region RenvoLinViewModel Members

        protected override void SetAppointments()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            ObservableCollection<CMachineMaintenanceAppointmentViewModel> observables = null;
            // The cached collection is reused only when both of its bounds equal the current
            // window, so scrolling to a new range loads new data.
            if (m_CalendarCollection == null || !m_CalendarCollection.Start.Equals(DisplayStart) || !m_CalendarCollection.End.Equals(DisplayEnd))
            {
                m_CalendarCollection = new CMachineCalendarCollection(DisplayStart, DisplayEnd, enDisplayStates.Planning);
            }
            observables = m_CalendarCollection.GetMaintenanceAppointmentsForScheduler();

            // In read-only mode each loaded appointment is marked not editable before it is
            // published.
            if (this.IsReadOnly)
            {
                foreach (CMachineMaintenanceAppointmentViewModel appointment in observables)
                {
                    appointment.IsEditable = false;
                }
            }

            Appointments = observables;

            sw.Stop();
        }

        protected override void SetResourceTypes()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            ObservableCollection<ResourceType> resourceTypes = new ObservableCollection<ResourceType>();
            ResourceType machines = new ResourceType("Maschinen");

            MachineResourceViewModel resource;
            foreach(tbl_MachineResources machine in MachineResourceViewModel.GetMachines(true))
            {
                resource = new MachineResourceViewModel(machine);
                machines.Resources.Add(resource);
            }

            resourceTypes.Add(machines);
            ResourceTypes = resourceTypes;

            sw.Stop();
        }

        #endregion

        #region Functions

        public void Refresh(DateTime start, DateTime end)
        {
            DisplayStart = start;
            DisplayEnd = end;
            Refresh();
        }

        public void Refresh()
        {
            // Clearing the cache makes SetAppointments build a new collection even when the window
            // is unchanged, so data changed elsewhere is reloaded.
            m_CalendarCollection = null;
            SetSpecialSlots();
            SetAppointments();
            SetResourceTypes();
            SetTotalTimes();
        }

        public void  NotifyAppointmentsChanged()
        {
            // The copy holds the same appointment objects in a new collection instance, and
            // assigning it through the setter raises a change notification for Appointments.
            ObservableCollection<CMachineMaintenanceAppointmentViewModel> temp = new ObservableCollection<CMachineMaintenanceAppointmentViewModel>(Appointments);
            Appointments = temp;
        }

        private void SetTotalTimes()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            if (m_Appointments == null)
                SetAppointments();

            double totalMinutes = 0;
            int iTotalMinutes = 0;

            try
            {
                // If the sum or the conversion throws, the catch leaves the minutes at 0.
                // Convert.ToInt32 rounds half to even, so 45 plus 30.5 minutes gives 75.5, which
                // becomes 76, while 74.5 would become 74.
                totalMinutes = Appointments.Sum(x => x.Duration.TotalMinutes);
                iTotalMinutes = Convert.ToInt32(totalMinutes);
            }
            catch (Exception)
            {
            }
            TotalMaintenanceTimes = RenvoLinUtils.GetFormattedTimesString(iTotalMinutes);

            sw.Stop();
        }
    }
}
#endregion
