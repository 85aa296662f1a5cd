/*
 * Turns a log-entry type into the localized text shown in the UI. The input may be a boxed
 * enLogTypes or a boxed Int32. Each known type maps to one string from the application's
 * resources. Null, any other input type, and any value not listed all produce an empty string. The
 * conversion is one-way.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls;
using ResourceTimePlanner.Model;
using System.Windows.Data;
using ResourceTimePlanner.Properties;

namespace ResourceTimePlanner.Ctrl.Converter
{
    /// <summary>
    /// Konvertiert enLogTypes in string
    /// </summary>
    public class CLogTypeStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A missing value shows as blank text instead of causing an error in the binding.
            if (value == null)
            {
                return string.Empty;
            }

            enLogTypes logType = enLogTypes.TypeNone;
            // Raw integers, as they might come from a database column, are accepted alongside the
            // enum. Both are cast straight to enLogTypes.
            if (value is Int32 || value is enLogTypes)
            {
                logType = (enLogTypes)value;
            }
            else
            {
                // Inputs of any other type, such as strings, are not parsed. They show as blank.
                return string.Empty;
            }

            // Stays empty when none of the branches below matches, so an enLogTypes value without
            // a mapping shows as blank. The first matching branch wins.
            string sReturn = string.Empty;
            if (logType.Equals(enLogTypes.TypeLogin))
            {
                // Session events come first: login, logout, application exit, and a failed login
                // attempt.
                sReturn = ResourceTimePlanner.Properties.Resources.LogLogin;
            }
            else if (logType.Equals(enLogTypes.TypeLogout))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogLogout;
            }
            else if (logType.Equals(enLogTypes.TypeExit))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogExit;
            }
            else if (logType.Equals(enLogTypes.TypeLoginInvalid))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogInvalidLogin;
            }
            else if (logType.Equals(enLogTypes.TypeTaskCompleted))
            {
                // Completing a task has its own text, separate from the generic task edits further
                // down.
                sReturn = ResourceTimePlanner.Properties.Resources.LogTaskCompleted;
            }
            else if (logType.Equals(enLogTypes.TypeAddArticle))
            {
                // The master-data groups below each follow the add, delete, modify order, one
                // resource string per action. This covers articles, departments, humans, machines,
                // projects, sections and section proposals.
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddArticle;
            }
            else if (logType.Equals(enLogTypes.TypeDeleteArticle))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeleteArticle;
            }
            else if (logType.Equals(enLogTypes.TypeModifyArticle))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogModifyArticle;
            }
            else if (logType.Equals(enLogTypes.TypeAddDepartment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddDepartment;
            }
            else if (logType.Equals(enLogTypes.TypeDeleteDepartment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeleteDepartment;
            }
            else if (logType.Equals(enLogTypes.TypeModifyDepartment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogModifyDepartment;
            }
            else if (logType.Equals(enLogTypes.TypeAddHuman))
            {
                // Human records use the LogAddHuman, LogDeleteHuman and LogModifyHuman texts.
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddHuman;
            }
            else if (logType.Equals(enLogTypes.TypeDeleteHuman))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeleteHuman;
            }
            else if (logType.Equals(enLogTypes.TypeModifyHuman))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogModifyHuman;
            }
            else if (logType.Equals(enLogTypes.TypeAddMachines))
            {
                // The machine types are plural, TypeAddMachines and so on, and map to the matching
                // plural resource names.
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddMachines;
            }
            else if (logType.Equals(enLogTypes.TypeDeleteMachines))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeleteMachines;
            }
            else if (logType.Equals(enLogTypes.TypeModifyMachines))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogModifyMachines;
            }
            else if (logType.Equals(enLogTypes.TypeAddProject))
            {
                // The project entries use the LogAddProject, LogDeleteProject and LogModifyProject
                // texts.
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddProject;
            }
            else if (logType.Equals(enLogTypes.TypeDeleteProject))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeleteProject;
            }
            else if (logType.Equals(enLogTypes.TypeModifyProject))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogModifyProject;
            }
            else if (logType.Equals(enLogTypes.TypeAddSection))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddSection;
            }
            else if (logType.Equals(enLogTypes.TypeDeleteSection))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeleteSection;
            }
            else if (logType.Equals(enLogTypes.TypeModifySection))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogModifySection;
            }
            else if (logType.Equals(enLogTypes.TypeAddSectionProposal))
            {
                // Section proposals are a separate group from sections, each with its own add,
                // delete and modify texts.
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddSectionProposal;
            }
            else if (logType.Equals(enLogTypes.TypeDeleteSectionProposal))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeleteSectionProposal;
            }
            else if (logType.Equals(enLogTypes.TypeModifySectionProposal))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogModifySectionProposal;
            }
            else if (logType.Equals(enLogTypes.TypeAdd))
            {
                // The plain TypeAdd, TypeDelete and TypeModify values are shown with the task
                // texts: LogAddTask, LogDeleteTask and LogModifyTask.
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddTask;
            }
            else if (logType.Equals(enLogTypes.TypeDelete))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeleteTask;
            }
            else if (logType.Equals(enLogTypes.TypeModify))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogModifyTask;
            }
            else if (logType.Equals(enLogTypes.TypeAddProjectNote))
            {
                // Notes on projects, sections and tasks each have two events: a note was added, or
                // a note's state was changed.
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddProjectNote;
            }
            else if (logType.Equals(enLogTypes.TypeChangeStateProjectNote))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogChangeStateProjectNote;
            }
            else if (logType.Equals(enLogTypes.TypeAddSectionNote))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddSectionNote;
            }
            else if (logType.Equals(enLogTypes.TypeChangeStateSectionNote))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogChangeStateSectionNote;
            }
            else if (logType.Equals(enLogTypes.TypeAddTaskNote))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddTaskNote;
            }
            else if (logType.Equals(enLogTypes.TypeChangeStateTaskNote))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogChangeStateTaskNote;
            }
            else if (logType.Equals(enLogTypes.TypeHideProject))
            {
                // These entries record hiding a project, section or task.
                sReturn = ResourceTimePlanner.Properties.Resources.LogHideProject;
            }
            else if (logType.Equals(enLogTypes.TypeHideSection))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogHideSection;
            }
            else if (logType.Equals(enLogTypes.TypeLogSectionProposal))
            {
                // TypeLogSectionProposal is shown with the LogHideSectionProposal text. It sits
                // among the hide entries.
                sReturn = ResourceTimePlanner.Properties.Resources.LogHideSectionProposal;
            }
            else if (logType.Equals(enLogTypes.TypeHideTask))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogHideTask;
            }
            else if (logType.Equals(enLogTypes.TypeAddedShiftAssignment))
            {
                // Shift assignments: added, deleted or changed.
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddedShiftAssignment;
            }
            else if (logType.Equals(enLogTypes.TypeDeletedShiftAssignment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeletedShiftAssignment;
            }
            else if (logType.Equals(enLogTypes.TypeChangedShiftAssignment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogChangedShiftAssignment;
            }
            else if (logType.Equals(enLogTypes.TypeAddedHolidayAssignment))
            {
                // Absence assignments are grouped by action rather than by kind. All added
                // holiday, training and illness entries come first, then all deleted ones, then
                // all changed ones.
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddedHolidayAssigment;
            }
            else if (logType.Equals(enLogTypes.TypeAddedTrainingAssignment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddedTrainingAssigment;
            }
            else if (logType.Equals(enLogTypes.TypeAddedIllnessAssignment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddedIllnessAssigment;
            }
            else if (logType.Equals(enLogTypes.TypeDeletedHolidayAssignment))
            {
                // Deleted holiday, training and illness assignments each map to their own resource
                // text.
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeletedHolidayAssignment;
            }
            else if (logType.Equals(enLogTypes.TypeDeletedTrainingAssignment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeletedTrainingAssignment;
            }
            else if (logType.Equals(enLogTypes.TypeDeletedIllnessAssignment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeletedIllnessAssignment;
            }
            else if (logType.Equals(enLogTypes.TypeChangedHolidayAssignment))
            {
                // Changed holiday, training and illness assignments each map to their own resource
                // text.
                sReturn = ResourceTimePlanner.Properties.Resources.LogChangedHolidayAssignment;
            }
            else if (logType.Equals(enLogTypes.TypeChangedTrainingAssignment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogChangedTrainingAssignment;
            }
            else if (logType.Equals(enLogTypes.TypeChangedIllnessAssignment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogChangedIllnessAssignment;
            }
            else if (logType.Equals(enLogTypes.TypeAddedMachineMaintenanceAssignment))
            {
                // Machine maintenance assignments map to resource names without the "Assignment"
                // suffix.
                sReturn = ResourceTimePlanner.Properties.Resources.LogAddedMachineMaintenance;
            }
            else if (logType.Equals(enLogTypes.TypeDeletedMachineMaintenanceAssignment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogDeletedMachineMaintenance;
            }
            else if (logType.Equals(enLogTypes.TypeChangedMachineMaintenanceAssignment))
            {
                sReturn = ResourceTimePlanner.Properties.Resources.LogChangedMachineMaintenance;
            }
            else if (logType.Equals(enLogTypes.TypeTaskDelete))
            {
                // TypeTaskDelete has its own LogTaskDelete text. It is kept apart from the generic
                // TypeDelete, which shows LogDeleteTask.
                sReturn = ResourceTimePlanner.Properties.Resources.LogTaskDelete;
            }
           
            // Resource lookups follow the current UI culture of the resource manager, so the same
            // log type can read differently per language.
            return sReturn;
        }
        /// <summary>
        /// The binding is display-only, and editing never writes a type back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
