using System;
using System.Collections.Generic;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using ResourceTimePlanner.Utils;
using System.Collections;
using System.Linq;
using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Ctrl
{
    public class CMaintenanceSchedulerDragDropBehavior : DefaultDragDropBehavior
    {
        /// <summary>
        /// Raised after a machine was dropped as a new maintenance, with the maintenance as
        /// sender, so the scheduler stores it.
        /// </summary>
        public event EventHandler AppointmentDropped;

        protected override DragDropState GetDragDropStateForExternalDrag(object payload, IDataObject dragDataObject, IEnumerable destinationAppointmentsSource)
        {
            IEnumerable enumerable = payload as IEnumerable;
            // A machine dropped from outside goes on to be wrapped as an appointment. Any other
            // payload, whether a list or not, or one that holds existing occurrences, is left to the
            // default handling.
            if (!(payload is tbl_MachineResources) || (enumerable != null && enumerable.OfType<IOccurrence>().Any()))
            {
                return base.GetDragDropStateForExternalDrag(payload, dragDataObject, destinationAppointmentsSource);
            }

            // The payload is wrapped so the base class checks the drop against a real appointment
            // view model rather than the raw resource row.
            IEnumerable<CMachineMaintenanceAppointmentViewModel> payloadAppointments = CreateAppointments(payload as tbl_MachineResources);
            
            
            return base.GetDragDropStateForExternalDrag(payloadAppointments, dragDataObject, destinationAppointmentsSource);
        }

        public override void Drop(DragDropState state)
        {
            CMachineMaintenanceAppointmentViewModel machineMaintenanceAppointment = (CMachineMaintenanceAppointmentViewModel)state.Appointment;
            // Only appointments built from a machine drag take the slot's times. Appointments
            // moved inside the calendar keep what the base drop sets.
            if (machineMaintenanceAppointment.IsCreatedFromDrag)
            {
                // The first destination slot sets both start and end, so the new appointment spans
                // exactly that one slot.
                Slot slot = state.DestinationSlots.ElementAt(0);
                machineMaintenanceAppointment.Start = slot.Start;
                machineMaintenanceAppointment.End = slot.End;
               
            }

            base.Drop(state);

            if (machineMaintenanceAppointment.IsCreatedFromDrag && AppointmentDropped != null)
            {
                AppointmentDropped(machineMaintenanceAppointment, EventArgs.Empty);
            }
        }

        private static IEnumerable<CMachineMaintenanceAppointmentViewModel> CreateAppointments(tbl_MachineResources p)
        {
            List<CMachineMaintenanceAppointmentViewModel> maintenanceElements = new List<CMachineMaintenanceAppointmentViewModel>();
            CMachineMaintenanceAppointmentViewModel machineMaintenanceAppointment = new CMachineMaintenanceAppointmentViewModel(p);
            // This flag is what tells Drop to snap this appointment to the slot it lands on.
            machineMaintenanceAppointment.IsCreatedFromDrag = true;
                maintenanceElements.Add(machineMaintenanceAppointment);

            return maintenanceElements;
        }
    }
}
