using System;
using System.Diagnostics;
using System.Windows;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Logging;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Dlg
{
    /// <summary>
    /// Interaction logic for AddArticleDlg.xaml
    /// </summary>
    public partial class AddArticleDlg : RadWindow
    {
        /// <summary>
        /// Set only by Save-and-close, so a plain Save keeps the window open.
        /// </summary>
        bool m_bCloseOnSave;

        #region Properties

        /// <summary>
        /// Without a logged-in user the dialog stays editable. Imported articles are always
        /// read-only, whatever the user's rights.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                if (CurrentUserLogin == null)
                    return false;

                ArticleResourceViewModel vmArticle = DataContext as ArticleResourceViewModel;
                if (vmArticle != null && vmArticle.IsImport)
                    return true;

                return !CurrentUserLogin.CanAddArticles;
            }
        }

        public bool IsNotReadOnly
        {
            get
            {
                return !IsReadOnly;
            }
        }

        public HumanResourceViewModel CurrentUserLogin { get; set; }

        #endregion

        public AddArticleDlg()
        {
            InitializeComponent();
            TextBoxArticleName.Focus();
        }

        #region Methods

        /// <summary>
        /// The costs are not bound, so an article opened for editing shows its stored costs here.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ArticleResourceViewModel vmArticle = DataContext as ArticleResourceViewModel;
            if (vmArticle != null)
            {
                nudArticleCost.Value = vmArticle.DefaultCostsPerUsage;
            }
        }

        private void ButtonSaveArticle_Click(object sender, RoutedEventArgs e)
        {
            // An article needs a name; the dialog stays open on the empty field.
            if (string.IsNullOrEmpty(TextBoxArticleName.Text))
            {
                TextBoxArticleName.Focus();
                return;
            }

            bool bCreateNew = false;

            try
            {
                // A missing DataContext means a new article. The new view model becomes the
                // DataContext, so a second Save on the same dialog edits that record.
                ArticleResourceViewModel vmArticle = DataContext as ArticleResourceViewModel;
                if (vmArticle == null)
                {
                    tbl_ArticleResources dbArticle = App.DBEntities.tbl_ArticleResources.CreateObject();

                    dbArticle.AR_Name = TextBoxArticleName.Text;
                    dbArticle.AR_Number = TextBoxArticleNumber.Text;
                    dbArticle.AR_DefaultCosts = nudArticleCost.Value.GetValueOrDefault();
                    dbArticle.AR_IsVisible = true;

                    App.DBEntities.AddTotbl_ArticleResources(dbArticle);

                    vmArticle = new ArticleResourceViewModel(dbArticle);
                    DataContext = vmArticle;
                    bCreateNew = true;
                }
                else
                {
                    // Name and number reach the view model through their bindings.
                    vmArticle.DefaultCostsPerUsage = nudArticleCost.Value.GetValueOrDefault();
                    vmArticle.SaveChanges();
                }

                App.DBEntities.SaveChanges();

                string strArticleStatInfo = vmArticle.Number + " - " + vmArticle.Name;
                CUserActionDbLogger.LogActionStat(bCreateNew ? enLogTypes.TypeAddArticle : enLogTypes.TypeModifyArticle, CurrentUserLogin, strArticleStatInfo);

                if (m_bCloseOnSave)
                {
                    DialogResult = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        private void ButtonSaveAndCloseArticle_Click(object sender, RoutedEventArgs e)
        {
            m_bCloseOnSave = true;
            ButtonSaveArticle_Click(sender, e);
        }

        private void ButtonCancelAddArticle_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        #endregion
    }
}
