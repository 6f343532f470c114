/*
 * Builds the main window in code: a menu, a module toolbar, a user-info strip, a module host panel
 * and a status bar. An ApplicationController assigned through MainframeControler drives what it
 * shows. The attach methods add a toolbar button or menu entry per module or function, and each
 * click passes its ID back to the controller. The refresh methods enable only the modules in the
 * controller's license-key list. The status and progress setters work from any thread. Closing
 * first asks the controller to exit all modules.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Communication.Function;
using Communication.Module;
using Entities;
using PKNKApplication.Commons.MenuItems;
using PKNKApplication.Forms;
using SupportLibrary.LicenseKey;

namespace PKNKApplication.Mainframe
{
    /// <summary>
    /// Man hinh chinh: menu, thanh cong cu cua cac module, vung module va thanh trang thai
    /// </summary>
    public class Mainframe : Form
    {
        #region Class Member Declarations

        public static QUATEVOChatControlLibraly.frm_MainForm mainForm = null;
        private ApplicationController mainframeControler = null;
        private MainMenu mainMenu;
        private MenuItem menuSystem;
        private MenuItem menuLogIn;
        private MenuItem menuParam;
        private MenuItem menuModuleList;
        private FlowLayoutPanel toolBar;
        private Panel userInfoPanel;
        private Label lblUserInfo;
        private Panel modulePanel;
        private StatusStrip statusBar;
        private ToolStripStatusLabel lblStatus;
        private ToolStripProgressBar progressBar;

        #endregion

        #region Constructor

        public Mainframe()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Docking is applied in reverse of the order in which controls are added. The status bar
        /// takes the bottom, the hidden user-info strip takes the very top, the toolbar sits under
        /// it and the module panel fills the rest. Reordering the Controls.Add calls changes this
        /// layout.
        /// </summary>
        private void InitializeComponent()
        {
            menuLogIn = new MenuItem("&Đăng nhập", new EventHandler(menuLogIn_Click));
            menuSystem = new MenuItem("&Hệ thống", new MenuItem[] {
                menuLogIn,
                new MenuItem("&Sao lưu - Khôi phục dữ liệu", new EventHandler(menuBackup_Click)),
                new MenuItem("&In phong bì", new EventHandler(menuInPhongBi_Click)),
                new MenuItem("-"),
                new MenuItem("&Thoát", new EventHandler(menuExit_Click)) });
            menuParam = new MenuItem("&Danh mục");
            menuModuleList = new MenuItem("&Phân hệ");
            mainMenu = new MainMenu(new MenuItem[] { menuSystem, menuParam, menuModuleList });

            modulePanel = new Panel();
            modulePanel.Dock = DockStyle.Fill;
            toolBar = new FlowLayoutPanel();
            toolBar.Dock = DockStyle.Top;
            toolBar.Height = 34;
            lblUserInfo = new Label();
            lblUserInfo.Dock = DockStyle.Fill;
            lblUserInfo.TextAlign = ContentAlignment.MiddleRight;
            userInfoPanel = new Panel();
            userInfoPanel.Dock = DockStyle.Top;
            userInfoPanel.Height = 22;
            userInfoPanel.Visible = false;
            userInfoPanel.Controls.Add(lblUserInfo);
            lblStatus = new ToolStripStatusLabel();
            lblStatus.Spring = true;
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            progressBar = new ToolStripProgressBar();
            statusBar = new StatusStrip();
            statusBar.Items.AddRange(new ToolStripItem[] { lblStatus, progressBar });

            Controls.Add(modulePanel);
            Controls.Add(toolBar);
            Controls.Add(userInfoPanel);
            Controls.Add(statusBar);
            Menu = mainMenu;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(1000, 700);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "PKNK - Phòng khám nha khoa";
        }

        #endregion

        #region Properties

        public ApplicationController MainframeControler
        {
            get { return mainframeControler; }
            set { mainframeControler = value; }
        }

        /// <summary>
        /// Chuc nang mo ngay khi dang nhap, giu trong ApplicationController
        /// </summary>
        public static LicenseKeyInfor LicenseStartInfo
        {
            // Reads through the controller singleton, not the mainframeControler field, so it does
            // not depend on that field being set.
            get { return ApplicationController.getMainframeControler().LicenseStartInfo; }
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Empties the toolbar, both dynamic menus and the module panel so modules can be attached
        /// afresh; the System menu is left as it is.
        /// </summary>
        public void Init()
        {
            toolBar.Controls.Clear();
            menuModuleList.MenuItems.Clear();
            menuParam.MenuItems.Clear();
            modulePanelClear();
        }

        public void SetLogInItemText(string text)
        {
            menuLogIn.Text = text;
        }

        public void DisplayUserInfo(UserEntity user)
        {
            lblUserInfo.Text = user == null ? "" : "Người dùng: " + user.FullName;
        }

        public void ShowUserInfo()
        {
            ShowUserInfoPanel(true);
        }

        public void HideUserInfo()
        {
            ShowUserInfoPanel(false);
        }

        public void ShowUserInfoPanel(bool show)
        {
            userInfoPanel.Visible = show;
        }

        public void AttachParamMenu(FunctionEntity functionEntity, IFunction function)
        {
            // Only the ID string is captured for the click handler, which passes it to
            // activeWithFunctionID.
            string functionID = function.FunctionID;
            menuParam.MenuItems.Add(functionEntity.FunctionName, delegate { mainframeControler.activeWithFunctionID(functionID); });
        }

        public void clearParamMenu()
        {
            menuParam.MenuItems.Clear();
        }

        public void AttachModuleToolBar(ModuleEntity moduleEntity, IModule module)
        {
            Button button = new Button();
            button.Text = moduleEntity.ModuleName;
            // The module is kept in Tag so the refresh and highlight methods can find it again.
            // Buttons without an IModule tag are skipped by them.
            button.Tag = module;
            button.AutoSize = true;
            // mainframeControler must already be assigned before any attach call, since it
            // supplies the color and handles the click.
            button.BackColor = mainframeControler.getToolBarButtonColor();
            button.Click += delegate { mainframeControler.ActiveModule(module.ModuleID); };
            toolBar.Controls.Add(button);
        }

        public void AttactModuleListToMenu(ModuleEntity moduleEntity, IModule module)
        {
            ItemListModule item = new ItemListModule(moduleEntity);
            item.Click += delegate { mainframeControler.ActiveModule(module.ModuleID); };
            menuModuleList.MenuItems.Add(item);
        }

        /// <summary>
        /// Chi cac module co trong khoa ban quyen moi duoc dung
        /// </summary>
        public void refreshToolberButton()
        {
            IList<IModule> permitted = mainframeControler.getListModuleByLicenseKey();
            foreach (Control control in toolBar.Controls)
            {
                // Contains uses IModule equality, so a button is enabled only when the permitted
                // list holds that module.
                if (control.Tag is IModule) control.Enabled = permitted.Contains((IModule)control.Tag);
            }
        }

        public void refreshModuleListMenuitem()
        {
            IList<IModule> permitted = mainframeControler.getListModuleByLicenseKey();
            foreach (MenuItem menuItem in menuModuleList.MenuItems)
            {
                ItemListModule item = menuItem as ItemListModule;
                if (item == null) continue;
                // An entry is matched by comparing ModuleID with ModuleInfo.Id, and it is enabled
                // exactly when a match is found. Menu items that are not ItemListModule are left
                // unchanged.
                item.Highlight = false;
                foreach (IModule module in permitted)
                {
                    if (module.ModuleID == item.ModuleInfo.Id) item.Highlight = true;
                }
                item.Enabled = item.Highlight;
            }
        }

        public void setModuleToolBarActive(string moduleID)
        {
            foreach (Control control in toolBar.Controls)
            {
                IModule module = control.Tag as IModule;
                if (module == null) continue;
                bool active = module.ModuleID == moduleID;
                control.BackColor = active ? mainframeControler.getToolBarActiveButtonColor() : mainframeControler.getToolBarButtonColor();
                // A new Font based on the form's Font is created for each tagged button on every
                // call; it is bold only for the active module.
                control.Font = new Font(Font, active ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        public void addModuleButtonToolBar(ref Button button)
        {
            toolBar.Controls.Add(button);
        }

        public void addModuleMenuHandle(ref MenuItem item)
        {
            mainMenu.MenuItems.Add(item);
        }

        public void insertModuleMenu(int index, ref MenuItem item)
        {
            mainMenu.MenuItems.Add(index, item);
        }

        public Panel getModulePanel()
        {
            return modulePanel;
        }

        public void modulePanelClear()
        {
            modulePanel.Controls.Clear();
        }

        /// <summary>
        /// Chay tren luong cua man hinh, ke ca khi duoc goi tu luong khac
        /// </summary>
        private void RunOnUI(MethodInvoker action)
        {
            // BeginInvoke queues the action and returns at once, so a background caller does not
            // wait. On the UI thread the action runs immediately.
            if (InvokeRequired) BeginInvoke(action);
            else action();
        }

        public void setStatusText(string text)
        {
            RunOnUI(delegate { lblStatus.Text = text; });
        }

        public void setProgressBarValue(int value)
        {
            // The value must lie within the progress bar's range, or the setter throws, so set the
            // maximum first with setProgressMaxValue.
            RunOnUI(delegate { progressBar.Value = value; });
        }

        public void setProgressMaxValue(int maxValue)
        {
            RunOnUI(delegate { progressBar.Maximum = maxValue; });
        }

        public void setCaptionWindow(string text)
        {
            Text = text;
        }

        public void setFormFocus()
        {
            Activate();
        }

        #endregion

        #region events bind

        private void menuLogIn_Click(object sender, EventArgs e)
        {
            // With no logged-in user, the click opens the MD_LOGIN module; otherwise it logs out.
            if (mainframeControler.getUser() == null) mainframeControler.ActiveModule("MD_LOGIN");
            else mainframeControler.LogOut();
        }

        private void menuBackup_Click(object sender, EventArgs e)
        {
            using (Backup_RestoreForm form = new Backup_RestoreForm())
            {
                form.ShowDialog(this);
            }
        }

        private void menuInPhongBi_Click(object sender, EventArgs e)
        {
            using (frmInPhongBi form = new frmInPhongBi())
            {
                form.ShowDialog(this);
            }
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // With no controller, the form just closes. If ExitAll returns false, the close is
            // cancelled and chat and the background thread keep running. They are stopped only
            // once the close goes ahead.
            base.OnFormClosing(e);
            if (mainframeControler == null) return;
            if (mainframeControler.ExitAll() == false)
            {
                e.Cancel = true;
                return;
            }
            mainframeControler.StopChat();
            mainframeControler.StopBackgroundThread();
        }

        #endregion
    }
}
