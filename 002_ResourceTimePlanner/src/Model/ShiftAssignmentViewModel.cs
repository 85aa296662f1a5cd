namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// The stored assignment of an employee to a shift in a department.
    /// </summary>
    public class ShiftAssignmentViewModel
    {
        public tbl_ShiftAssignments Entity { get; private set; }

        public ShiftAssignmentViewModel(tbl_ShiftAssignments dbShiftAssignment)
        {
            Entity = dbShiftAssignment;
        }
    }
}
