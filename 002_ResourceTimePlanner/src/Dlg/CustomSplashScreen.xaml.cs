/*
 * Plays a one-shot Flash splash animation from the "img/anim" file beside the running executable.
 * The movie header is read first, and its frame size sets the control and grid sizes before a
 * Flash ActiveX control is hosted and started. Loading runs when the control's Loaded event fires.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Forms.Integration;
using FormFlashLibrary;
using System.Diagnostics;
using System.IO;
using Utils.Mov;
using System;

namespace ResourceTimePlanner.Dlg
{
    /// <summary>
    /// Interaction logic for CustomSplashScreen.xaml
    /// </summary>
    public partial class CustomSplashScreen : System.Windows.Controls.UserControl
    {
        public CustomSplashScreen()
        {
            InitializeComponent();
        }

        public bool LoadSwfFile()
        {
            try
            {
                // Uses the executable's folder rather than the working directory, so the path
                // holds however the program is launched.
                string mainFullPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                string full = mainFullPath + "/img/anim";
                // The header is parsed before any hosting so the frame size is known.
                SWFFileHeader movieFileHeader = new SWFFileHeader(full);

                //画布大小顺应影片大小变化
                this.Width = movieFileHeader.FrameSize.WidthInPixels;
                this.Height = movieFileHeader.FrameSize.HeightInPixels;

                //实例化控件
                WindowsFormsHost host = new WindowsFormsHost();

                FlashAxControl axShockwaveFlash1 = new FlashAxControl();
                host.Child = axShockwaveFlash1;
                grdMain.Children.Add(host);

                //使外围元素同样随影片大小变化
                axShockwaveFlash1.Width = (int)this.Width;
                // The int cast truncates, so a width of 550.7 becomes 550.
                axShockwaveFlash1.Height = (int)this.Height;

                grdMain.Width = this.Width;
                grdMain.Height = this.Height;

                axShockwaveFlash1.LoadMovie(full);
                axShockwaveFlash1.IsLoop = false;
                axShockwaveFlash1.Play();
                return true;
            }
            catch (Exception e)
            {
                // Any failure, including an unreadable file, is traced and reported as false.
                Trace.TraceError(e.ToString());
                return false;
            }
        }

        private void ctrl_Loaded(object sender, RoutedEventArgs e)
        {
            // The success flag is discarded here.
            LoadSwfFile();
        }
    }
}
