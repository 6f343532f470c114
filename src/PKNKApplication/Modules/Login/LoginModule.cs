/*
 * Runs the login screen as a module: active() embeds one reusable LoginForm in the controller's
 * module panel and hides other modules' forms. The form calls Login, which looks the user up
 * through the param services, checks the password and hands the user to the controller. The module
 * has no functions and no editable data, so most IModule members return fixed answers.
 * CleanResource drops the form, and the next active() builds it again.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using Communication.Function;
using Communication.Mainframe;
using Communication.Module;
using Entities;
using ISevicesLib.Factories;

namespace PKNKApplication.Modules.Login
{
    /// <summary>
    /// Module dang nhap (MD_LOGIN): form dang nhap trong vung module cua man hinh chinh
    /// </summary>
    public class LoginModule : IModule
    {
        public const string MODULE_ID = "MD_LOGIN";
        private IApplicationControler controler;
        private LoginForm form = null;
        /// <summary>
        /// Set to true on every activation; nothing in this class sets it back.
        /// </summary>
        private bool dirty = false;
        private int accessCount = 0;
        private DateTime lastAccess = DateTime.Now;

        public LoginModule(IApplicationControler controler)
        {
            this.controler = controler;
        }

        #region IModule Members

        public string ModuleID
        {
            get { return MODULE_ID; }
        }

        public bool IsParamModule
        {
            get { return false; }
        }

        public bool Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }

        public int AccessCount
        {
            get { return accessCount; }
        }

        public DateTime LastAccess
        {
            get { return lastAccess; }
        }

        public void CleanResource()
        {
            // Disposing the form and setting it to null makes the next active() build and attach a
            // new one.
            if (form != null) form.Dispose();
            form = null;
        }

        public List<IFunction> getListFunctions()
        {
            return new List<IFunction>();
        }

        public void HideFormPlaceHolder(IntPtr currentHandle)
        {
            if (form != null && form.Handle != currentHandle) form.Hide();
        }

        public bool exit()
        {
            return true;
        }

        public bool unactive()
        {
            if (form != null) form.Hide();
            return true;
        }

        public bool checkPermission()
        {
            return true;
        }

        public bool active()
        {
            // When the controller refuses the switch, the form is neither created nor shown, and
            // false is returned.
            if (controler.setCurrentModule(MODULE_ID) == false) return false;
            if (form == null)
            {
                form = new LoginForm(this);
                // WinForms only lets a Form be added as a child control of the panel once it is no
                // longer top-level.
                form.TopLevel = false;
                form.Dock = DockStyle.Fill;
                controler.getModulePanel().Controls.Add(form);
            }
            // Other modules hide their forms unless the handle matches this one, as
            // HideFormPlaceHolder does here.
            controler.HideAllFormPlaceHolder(form.Handle);
            // Clear runs on every activation, not only when the form is new.
            form.Clear();
            form.Show();
            dirty = true;
            accessCount++;
            lastAccess = DateTime.Now;
            return true;
        }

        public bool activeWithFunction(string functionID)
        {
            // ContainerFunctionWithId always returns false, so && skips active() and this always
            // returns false.
            return ContainerFunctionWithId(functionID) && active();
        }

        public bool ContainerFunctionWithId(string functionID)
        {
            return false;
        }

        public IFunction isEditing()
        {
            return null;
        }

        public bool paramRequestSaveData()
        {
            return true;
        }

        /// <summary>
        /// Module dang nhap khong co du lieu dang sua
        /// </summary>
        public void endEdit()
        {
        }

        public void refreshData()
        {
            if (form != null) form.Clear();
        }

        /// <summary>
        /// Giao dien chi co tieng Viet
        /// </summary>
        public void refreshLanguage(string languageID)
        {
        }

        /// <summary>
        /// Module dang nhap khong co chuc nang nao
        /// </summary>
        public void enableFunction(string codeFunc, bool enable)
        {
        }

        public void visiableFunction(string codeFunc, bool visiable)
        {
        }

        #endregion

        /// <summary>
        /// Dang nhap: tra ve thong bao loi, null khi thanh cong
        /// </summary>
        public string Login(string userName, string password)
        {
            // Only empty strings are rejected here, and this check runs before any database
            // lookup.
            if (userName == "" || password == "") return "Hãy nhập tên đăng nhập và mật khẩu!";
            UserEntity user = AbstractServiceFactory.getServiceFactory().CreateParamServices().SelectUserByUserName(userName);
            // An unknown user and a wrong password give the same message.
            if (user == null || !CheckPassword(password, user.Password)) return "Tên đăng nhập hoặc mật khẩu không đúng!";
            // The user is handed over before LoginSuccess and ShowUserInfo run; form.Hide relies
            // on active() having created the form.
            controler.setUser(ref user);
            controler.LoginSuccess();
            form.Hide();
            controler.ShowUserInfo();
            return null;
        }

        /// <summary>
        /// Mat khau luu dang "salt:hash" (Base64, PBKDF2-SHA256, 10000 vong);
        /// dong cu (co so du lieu, ban sao luu truoc do) con luu mat khau goc thi so sanh truc tiep
        /// </summary>
        private static bool CheckPassword(string password, string stored)
        {
            // A stored value with no colon, or with more than one, splits into a part count other
            // than two.
            string[] parts = stored.Split(':');
            if (parts.Length != 2) return stored == password;
            // The salt part is Base64-decoded; text that is not valid Base64 makes
            // FromBase64String throw, and the exception passes out of Login.
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, Convert.FromBase64String(parts[0]), 10000, HashAlgorithmName.SHA256))
            {
                // The 32 derived bytes encode to 44 Base64 characters, which must match the stored
                // hash part exactly, including case.
                return Convert.ToBase64String(pbkdf2.GetBytes(32)) == parts[1];
            }
        }
    }
}
