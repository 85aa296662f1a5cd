// Compile-only stand-in for Telerik UI for WPF (the vendor's control library); not the vendor's code.
// Only the types and members the program uses, written from its callers; plain bodies.

using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Documents.Model;

namespace Telerik.Windows.Controls
{
    public class RadRichTextBox : Control
    {
        public RadDocument Document { get; set; }

        public event EventHandler DocumentContentChanged;

        public event EventHandler<HyperlinkClickedEventArgs> HyperlinkClicked;
    }
}

namespace Telerik.Windows.Documents.Model
{
    public class RadDocument
    {
    }

    public class HyperlinkClickedEventArgs : EventArgs
    {
        public string URL { get; set; }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Rtf
{
    public class RtfFormatProvider
    {
        public RadDocument Import(string strInput)
        {
            return null;
        }

        public string Export(RadDocument document)
        {
            return null;
        }
    }
}
