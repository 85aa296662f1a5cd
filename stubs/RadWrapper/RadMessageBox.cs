// Working replacement for the maker's RadWrapper library: the message box, written from this
// program's callers. Not the maker's code.
using System.Windows;

namespace RadWrapper
{
    /// <summary>
    /// Shows a message box with the caller's text, caption, buttons and image and returns the
    /// user's answer.
    /// </summary>
    public static class RadMessageBox
    {
        public static MessageBoxResult Show(Window owner, string strText, string strCaption, MessageBoxButton button, MessageBoxImage image)
        {
            if (owner == null)
            {
                return MessageBox.Show(strText, strCaption, button, image);
            }
            return MessageBox.Show(owner, strText, strCaption, button, image);
        }

        public static MessageBoxResult Show(string strText, string strCaption, MessageBoxButton button, MessageBoxImage image)
        {
            return MessageBox.Show(strText, strCaption, button, image);
        }
    }
}
