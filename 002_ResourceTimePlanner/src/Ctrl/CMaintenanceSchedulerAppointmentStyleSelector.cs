/*
 * Picks the style for maintenance appointments in a Telerik schedule view:
 * CMachineMaintenanceAppointmentViewModel items get DefaultStyle, and every other item, including
 * non-appointments, keeps the style the base selector chooses.
 */
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using ResourceTimePlanner.Utils;
using ResourceTimePlanner.Model;
using System.Windows;

namespace ResourceTimePlanner.Ctrl
{
    public class CMaintenanceSchedulerAppointmentStyleSelector : OrientedAppointmentItemStyleSelector
    {
        #region Fields
        #endregion Fields

        #region Properties
        public Style DefaultStyle { get; set; }
        #endregion Properties

        #region Methods
        public override Style SelectStyle(object item, System.Windows.DependencyObject container, ViewDefinitionBase activeViewDefinition)
        {
            IAppointment appointment = item as IAppointment;
            if (appointment == null || !(appointment is CMachineMaintenanceAppointmentViewModel))
                return base.SelectStyle(item, container, activeViewDefinition);

            // DefaultStyle is returned as it is, so if it is never set these items get a null
            // style.
            return DefaultStyle;
        }
        #endregion Methods
    }
}
