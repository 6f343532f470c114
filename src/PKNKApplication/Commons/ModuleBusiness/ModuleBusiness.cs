using System.Collections.Generic;
using Communication.Mainframe;
using Communication.Module;
using PKNKApplication.Modules.Login;

namespace PKNKApplication.Commons.ModuleBusiness
{
    public class ModuleBusiness
    {
        /// <summary>
        /// Cac module cua chuong trinh, module dang nhap dau tien
        /// </summary>
        public List<IModule> getListModule(IApplicationControler controler)
        {
            List<IModule> listModule = new List<IModule>();
            listModule.Add(new LoginModule(controler));
            return listModule;
        }
    }
}
