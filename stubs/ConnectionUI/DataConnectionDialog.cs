// Working replacement for the data connection dialog library (Microsoft.Data.ConnectionUI): a plain
// dialog in which the user edits a connection string, written from this program's callers. Not the
// vendor's code.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Data.ConnectionUI
{
    /// <summary>
    /// A kind of data store the dialog can connect to.
    /// </summary>
    public class DataSource
    {
        public static readonly DataSource SqlDataSource = new DataSource("Microsoft SQL Server");

        private DataSource(string strDisplayName)
        {
            DisplayName = strDisplayName;
        }

        internal string DisplayName { get; private set; }
    }

    /// <summary>
    /// The .NET data provider used for a data source.
    /// </summary>
    public class DataProvider
    {
        public static readonly DataProvider SqlDataProvider = new DataProvider(".NET Framework Data Provider for SQL Server");

        private DataProvider(string strDisplayName)
        {
            DisplayName = strDisplayName;
        }

        internal string DisplayName { get; private set; }
    }

    /// <summary>
    /// A dialog with one text box for the connection string and OK / Cancel.
    /// </summary>
    public class DataConnectionDialog : Form
    {
        private readonly Label m_lblSource = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(8) };
        private readonly TextBox m_txtConnectionString = new TextBox { Dock = DockStyle.Top };
        private readonly List<DataSource> m_liDataSources = new List<DataSource>();

        public DataConnectionDialog()
        {
            Text = "Connection string";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(520, 110);

            Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 340, Top = 75 };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 430, Top = 75 };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(m_txtConnectionString);
            Controls.Add(m_lblSource);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public ICollection<DataSource> DataSources
        {
            get { return m_liDataSources; }
        }

        /// <summary>
        /// The connection string as the user left it.
        /// </summary>
        public string ConnectionString
        {
            get { return m_txtConnectionString.Text; }
        }

        public void SetSelectedDataProvider(DataSource dataSource, DataProvider dataProvider)
        {
            m_lblSource.Text = dataSource.DisplayName + " (" + dataProvider.DisplayName + ")";
        }

        /// <summary>
        /// Shows the dialog modally; OK or Cancel.
        /// </summary>
        public static DialogResult Show(DataConnectionDialog dialog)
        {
            return dialog.ShowDialog();
        }
    }
}
