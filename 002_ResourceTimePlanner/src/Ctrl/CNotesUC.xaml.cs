using System.Windows.Controls;

namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// Interaction logic for CNotesUC.xaml. Lists the notes (NoteViewModelBase) given as
    /// DataContext, newest first as the caller sorts them.
    /// </summary>
    public partial class CNotesUC : UserControl
    {
        public CNotesUC()
        {
            InitializeComponent();
        }
    }
}
