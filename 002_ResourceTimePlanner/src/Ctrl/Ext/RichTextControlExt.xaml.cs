using System;
using System.Windows;
using System.CodeDom.Compiler;
using ResourceTimePlanner.Properties;

namespace ResourceTimePlanner.Ctrl.Ext
{
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public partial class RichTextControlExt {

        public RichTextControlExt()
        {
            InitializeComponent();
            m_fmpFormatProvider = new Telerik.Windows.Documents.FormatProviders.Rtf.RtfFormatProvider();
        }
        private Telerik.Windows.Documents.FormatProviders.Rtf.RtfFormatProvider m_fmpFormatProvider;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text",
            typeof(string), typeof(RichTextControlExt), new PropertyMetadata("", TextPropertyChangedCallback));

        private bool m_bShouldUpdateDocument = true;

        
        private static void TextPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            RichTextControlExt control = (RichTextControlExt) sender;

            if (!control.m_bShouldUpdateDocument)
                return;

            Telerik.Windows.Documents.Model.RadDocument document = new Telerik.Windows.Documents.Model.RadDocument();
            
            if (e.NewValue != null && !string.IsNullOrEmpty(e.NewValue.ToString()))
            {
                if (e.NewValue.ToString().IndexOf(Properties.Resources.RTFResourceIdent, 0) != 0)
                    return;
                document = control.m_fmpFormatProvider.Import(e.NewValue as string);
            }
            control.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        control.TextBoxNote.Document = document;
                    }
                    catch (Exception)
                    {
                    }
                }));


        }

        private void richTextBox_DocumentContentChanged(object sender, EventArgs e)
        {
            m_bShouldUpdateDocument = false;
            SetValue(TextProperty, m_fmpFormatProvider.Export(TextBoxNote.Document));
            m_bShouldUpdateDocument = true;
        }

        private void TextBoxNote_HyperlinkClicked(object sender, Telerik.Windows.Documents.Model.HyperlinkClickedEventArgs e)
        {
            try
            {
                Uri uri;
                if (!Uri.TryCreate(e.URL, UriKind.Absolute, out uri))
                    return;
                if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps && uri.Scheme != Uri.UriSchemeMailto)
                    return;
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
            catch (Exception ex) { 
                System.Diagnostics.Trace.TraceError(ex.ToString());
            }
        }
    }
}
