/*
 * Contract the main window exposes to modules: the panel that hosts module forms, switching
 * modules by ID, hiding placeholders, and the logged-in user.
 */
using System.Windows.Forms;
using Entities;

namespace Communication.Mainframe
{
    public interface IApplicationControler
    {
        Panel getModulePanel();
        bool setCurrentModule(string moduleID);
        void HideAllFormPlaceHolder(System.IntPtr currentHandle);
        UserEntity getUser();
        void setUser(ref UserEntity user);
        void LoginSuccess();
        void ShowUserInfo();
    }
}
