// Plain stand-in for the FormFlashLibrary Flash player control; it plays nothing and shows an
// empty area of the given size. Not the maker's code.
using System.Windows.Forms;

namespace FormFlashLibrary
{
    public class FlashAxControl : Control
    {
        public bool IsLoop { get; set; }

        public void LoadMovie(string strPath)
        {
        }

        public void Play()
        {
        }
    }
}
