namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// The data a new database is filled with (App.InstallDatabase): the administrator, its group
    /// and the default colours, all taken from Properties.Resources.
    /// </summary>
    public class CDefaultAppData
    {
        public string DefaultAdminName { get; set; }
        public string DefaultAdminPwd { get; set; }
        public string DefaultAdminGroupName { get; set; }
        public string DefaultHolidayAppointmentsColor { get; set; }
        public string DefaultIllnessAppointmentColor { get; set; }
        public string DefaultTraningAppointmentColor { get; set; }
        public string DefaultRestColor { get; set; }
    }
}
