/*
 * Declares the shared enumerations for the planner: access permissions and their stored forms, log
 * entry kinds, scheduler views, dialog modes, note colours, presence and absence appointment
 * kinds, shift assignment and Excel export results, and display states. The DEBUG symbol is
 * undefined here, so it is off for this file only.
 */
#undef DEBUG

using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Data;
using System.Windows.Interop;
using System.Windows.Threading;
using LicenseXmlHandler;
using ResourceTimePlanner.Utils;

using Excel = Microsoft.Office.Interop.Excel;


namespace ResourceTimePlanner
{
    /// <summary>
    /// enPermission has a None level but a single Write, while the stored values split writing into
    /// Proposal, Contract and Planning variants, whose names match enDisplayStates.
    /// </summary>
    public enum enPermission { Read, Write, None };
    public enum enPermissionDbValues { Read, Write, WriteProposal, WriteContract, WritePlanning };

    /// <summary>
    /// No member has an explicit value, so each number follows declaration order from TypeNone = 0;
    /// inserting a member inside a group shifts every later number by one, while appending after
    /// TypeTaskDelete leaves existing numbers unchanged.
    /// </summary>
    public enum enLogTypes
    {
        TypeNone,
        TypeAdd,
        TypeDelete,
        TypeModify,

        TypeLogin,
        TypeLogout,
        TypeExit,
        TypeLoginInvalid,

        TypeTaskCompleted,

        TypeAddArticle,
        TypeDeleteArticle,
        TypeModifyArticle,

        TypeAddDepartment,
        TypeDeleteDepartment,
        TypeModifyDepartment,

        TypeAddHuman,
        TypeDeleteHuman,
        TypeModifyHuman,

        TypeAddMachines,
        TypeDeleteMachines,
        TypeModifyMachines,

        TypeAddProject,
        TypeDeleteProject,
        TypeModifyProject,

        TypeAddSection,
        TypeDeleteSection,
        TypeModifySection,

        TypeAddSectionProposal,
        TypeDeleteSectionProposal,
        TypeModifySectionProposal,

        TypeAddProjectNote,
        TypeChangeStateProjectNote,
        TypeAddSectionNote,
        TypeChangeStateSectionNote,
        TypeAddTaskNote,
        TypeChangeStateTaskNote,

        TypeHideProject,
        TypeHideSection,
        TypeLogSectionProposal,

        TypeHideTask,

        TypeAddedShiftAssignment,
        TypeDeletedShiftAssignment,
        TypeChangedShiftAssignment,

        TypeAddedHolidayAssignment,
        TypeDeletedHolidayAssignment,
        TypeChangedHolidayAssignment,

        TypeAddedTrainingAssignment,
        TypeDeletedTrainingAssignment,
        TypeChangedTrainingAssignment,

        TypeAddedIllnessAssignment,
        TypeDeletedIllnessAssignment,
        TypeChangedIllnessAssignment,

        TypeAddedMachineMaintenanceAssignment,
        TypeDeletedMachineMaintenanceAssignment,
        TypeChangedMachineMaintenanceAssignment,

        TypeTaskDelete
    };

    public enum enSchedulerTypes { Shifts, Departments, Employees };
    public enum enSchedulerDialogMode { Create, Edit };

    /// <summary>
    /// Values run from Green = 0 to Red = 4 in declaration order.
    /// </summary>
    public enum enNoteState { Green, Yellow, Purple, Blue, Red };

    public enum enPresenceAppointmentTypes { Regular, Overtime }
    public enum enAbsenceAppointmentTypes { Holiday, Training, Illness }

    public enum enCreateShiftAssignmentReturnCodes { Available, Unavailable, PartiallyAvailable };

    // Excel output
    public enum enExcelExportReturnCodes { Success, SaveError, InitializationError };

    public enum enDisplayStates { Proposal, Contract, Planning };

}
