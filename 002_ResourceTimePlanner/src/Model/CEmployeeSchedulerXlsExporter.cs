/*
 * Configures the shared XLS exporter base for the employee scheduler type. It passes the output
 * directory and employee name to the base constructor and overrides the appointment hook.
 */
using System.Collections.Generic;


using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Model
{
  public class CEmployeeSchedulerXlsExporter : RenvoLinXlsExporterBase
  {
    public CEmployeeSchedulerXlsExporter(string strDirectoryPath, string strEmployeeName) :
      base(strDirectoryPath, enSchedulerTypes.Employees, strEmployeeName)
    {

    }

    protected override void AddAppointmentsToDocument(Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> diAppointments)
    {
    }
  }
}
