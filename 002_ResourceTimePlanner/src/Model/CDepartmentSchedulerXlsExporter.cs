/*
 * Configures the shared XLS exporter base for the department scheduler type. It passes the output
 * directory and department name to the base constructor and overrides the appointment hook.
 */
using System.Collections.Generic;


using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Model
{
  public class CDepartmentSchedulerXlsExporter : RenvoLinXlsExporterBase
  {
    public CDepartmentSchedulerXlsExporter(string strDirectoryPath, string strDepartmenName) :
      base(strDirectoryPath, enSchedulerTypes.Departments, strDepartmenName)
    {

    }

    protected override void AddAppointmentsToDocument(Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> diAppointments)
    {
    }
  }
}
