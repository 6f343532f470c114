/*
 * Creates the main window and gives it to the controller singleton as its view. The message loop
 * runs only when LoadData returns true; otherwise the program exits without showing the window.
 */
using System;
using System.Windows.Forms;
using PKNKApplication.Mainframe;

namespace quatevo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Mainframe mainframe = new Mainframe();
            ApplicationController controler = ApplicationController.getMainframeControler();
            controler.MainframeView = mainframe;
            if (controler.LoadData())
            {
                Application.Run(mainframe);
            }
        }
    }
}
