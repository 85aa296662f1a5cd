/*
 * Lets employees be dragged into the schedule view from outside as new absences, while other drags
 * keep the default behaviour. An external drag of one employee is turned into a one-element list
 * of absence view models flagged IsCreatedFromDrag. Drop fits such an absence to the first
 * destination slot, runs the default drop and then raises AppointmentDropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Properties;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Ctrl
{
    public class AbsenceSchedulerDragDropBehavior : DefaultDragDropBehavior
    {
        /// <summary>
        /// Raised after an employee was dropped as a new absence, with the absence as sender, so
        /// the scheduler stores it.
        /// </summary>
        public event EventHandler AppointmentDropped;

        protected override DragDropState GetDragDropStateForExternalDrag(object payload, IDataObject dragDataObject, IEnumerable destinationAppointmentsSource)
        {
            var payloadAsCollection = payload as IEnumerable;

            // The default path is kept for anything that is neither an employee nor a collection
            // without occurrences. A collection with no occurrences falls through, and because the
            // cast below then yields null, it gets an empty list.
            if (!(payload is tbl_HumanResources) && (payloadAsCollection == null || payloadAsCollection.OfType<IOccurrence>().Any()))
            {
                return base.GetDragDropStateForExternalDrag(payload, dragDataObject, destinationAppointmentsSource);
            }

            IEnumerable<CHumanResourceAbsenceAppointmentVieModel> appojintments = CreateAppointments(payload as tbl_HumanResources);

            return base.GetDragDropStateForExternalDrag(appojintments, dragDataObject, destinationAppointmentsSource);
        }

        public override void Drop(DragDropState state)
        {
            var agentAppointment = (CHumanResourceAbsenceAppointmentVieModel)state.Appointment;

            // Only absences built by CreateAppointments take the slot's times. ElementAt(0) needs
            // at least one destination slot.
            if (agentAppointment.IsCreatedFromDrag)
            {
                var sourceSlot = state.DestinationSlots.ElementAt(0);
                agentAppointment.Start = sourceSlot.Start;
                agentAppointment.End = sourceSlot.End;
            }

            base.Drop(state);

            // Raised only after the default drop has run, and only for new absences, not for moved
            // ones.
            if (agentAppointment.IsCreatedFromDrag && AppointmentDropped != null)
            {
                AppointmentDropped(agentAppointment, EventArgs.Empty);
            }
        }

        private static IEnumerable<CHumanResourceAbsenceAppointmentVieModel> CreateAppointments(tbl_HumanResources p)
        {
            List<CHumanResourceAbsenceAppointmentVieModel> result = new List<CHumanResourceAbsenceAppointmentVieModel>();

            // With no staff record or no configured shift the list is empty, so nothing is created
            // and the drag offers nothing to drop.
            var c = ShiftViewModel.GetConfiguredShiftVm();
            
            if (p == null || c == null)
                return result;

            // Drop checks this flag to resize the absence and to raise AppointmentDropped.
            var appt = new CHumanResourceAbsenceAppointmentVieModel(p, c) { IsCreatedFromDrag = true};
            result.Add(appt);

            return result;
        }
    }
}
