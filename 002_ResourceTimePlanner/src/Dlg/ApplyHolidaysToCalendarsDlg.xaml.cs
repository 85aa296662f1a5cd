/*
 * Dialog that asks which calendar kinds holidays are applied to: shifts, absences or machine
 * maintenances. The three flags stay false until Commit is clicked, which copies the checkbox
 * states and closes with DialogResult true. Callers should read ApplyToShifts, ApplyToAbsences and
 * ApplyToMaintenances only after that result.
 */
namespace ResourceTimePlanner.Dlg
{
  using Telerik.Windows.Controls;
  using System.Windows;

  public partial class ApplyHolidaysToCalendarsDlg : RadWindow
  {
    public ApplyHolidaysToCalendarsDlg()
    {
      InitializeComponent();
    }



    bool m_bApplyToShifts;
    public bool ApplyToShifts
    {
      get
      {
        return m_bApplyToShifts;
      }
    }

    bool m_bApplyToAbsences;
    public bool ApplyToAbsences
    {
      get
      {
        return m_bApplyToAbsences;
      }
    }

    bool m_bApplyToMaintenances;
    public bool ApplyToMaintenances
    {
      get
      {
        return m_bApplyToMaintenances;
      }
    }


    private void ButtonCommit_Click(object sender, RoutedEventArgs e)
    {
      // An indeterminate (null) checkbox counts as unchecked.
      m_bApplyToShifts = cbApplyToShifts.IsChecked != null ? (bool)cbApplyToShifts.IsChecked : false;
      m_bApplyToAbsences = cbApplyToAbsences.IsChecked != null ? (bool)cbApplyToAbsences.IsChecked : false;
      m_bApplyToMaintenances = cbApplyToMachineMaintenances.IsChecked != null ? (bool)cbApplyToMachineMaintenances.IsChecked : false;

      DialogResult = true;
      Close();
    }

    private void ButtonCancel_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
      Close();
    }
  }
}
