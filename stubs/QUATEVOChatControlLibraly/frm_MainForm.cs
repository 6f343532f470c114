// Stand-in for the maker's chat client (QUATEVOChatControlLibraly), whose server is not to be had:
// it only tells whether it was started and not stopped.
using Communication.Mainframe;

namespace QUATEVOChatControlLibraly
{
    public class frm_MainForm
    {
        private static frm_MainForm mainForm = null;

        public static frm_MainForm Init(IApplicationControler controler)
        {
            mainForm = new frm_MainForm();
            return mainForm;
        }

        public static void Stop()
        {
            mainForm = null;
        }

        public static bool IsRunning
        {
            get { return mainForm != null; }
        }
    }
}
