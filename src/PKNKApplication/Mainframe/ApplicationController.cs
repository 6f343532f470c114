/*
 * Acts as the single controller between the main window and the loaded modules. It starts the
 * application by reading the config file, connecting to the database, loading the license key,
 * building the module list and attaching menus and toolbar. It then tracks the current user,
 * patient, examination and active module, and passes activation, enable/visibility, refresh and
 * language calls on to the modules. getMainframeControler returns one lazily created instance, and
 * MainframeView must be assigned before LoadData because LoadData and nearly every UI helper call
 * into it. A five-minute timer, started by Init, periodically frees resources of idle modules
 * other than the current one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Timers;

using PKNKApplication.Forms.Splash;
using PKNKApplication.Commons.ModuleBusiness;

using Communication.Mainframe;
using Entities;
using Communication.Module;
using Communication.Function;
using Communication.Commons;

using ISevicesLib;
using ISevicesLib.Factories;

using AppcationExceptions.ConnectionException;
using AppcationExceptions.LicenseKeyExceptions;

using ExControls;

using Translator.Readers;

using SupportLibrary.Forms;
using SupportLibrary.LicenseKey;
using SupportLibrary.BackupData;

using ConfigSupport;

using System.Configuration;

using Entities.Commons;
using Entities.SystemInfoEntities;
using PKNKApplication.Background;

using Worker;
using PKNKApplication.Commons;
using AccessPermissionManager;
using CommonVariables;
using DllProductCodeGenerator;
namespace PKNKApplication.Mainframe
{
    public class ApplicationController : IApplicationControler
    {
        /// <summary>
        /// Milliseconds (300000 = 5 minutes); serves both as the cleanup timer interval and as the
        /// idle threshold in ListModuleOverTime.
        /// </summary>
        private const int TimeSwap = 300000;
        /// <summary>
        /// Pause in ClearModule that keeps "Clean Completed" on the status bar for one second
        /// before it is blanked.
        /// </summary>
        private const int SleepTime = 1000;
        /// <summary>
        /// ClearModule stops cleaning once ListModule.Count minus the modules cleaned in this pass
        /// drops to this value.
        /// </summary>
        private const int MIN_KEPT_MODULES = 2;
        /// <summary>
        /// Backing instance for getMainframeControler; created on first request and kept for the
        /// life of the process.
        /// </summary>
        static private ApplicationController mainframeControler = null;
        /// <summary>
        /// Created and wired in the constructor but only started by Init, so no cleanup runs before
        /// the modules and UI exist.
        /// </summary>
        private System.Timers.Timer timer = null;
        private Color TOOLBARBUTTON_COLOR = Color.White;
        private Color TOOLBARBUTTON_ACTIVE_COLOR = Color.White;
        
        /// <summary>
        /// Filled by LoadData from ModuleBusiness; stays null until then, which is why several
        /// methods return early on a null ListModule.
        /// </summary>
        private List<IModule> listModule = null;
        private Mainframe mainframe = null;
        /// <summary>
        /// Module currently shown; assigned by setCurrentModule and by a successful
        /// activeWithFunctionID, and excluded from idle cleanup.
        /// </summary>
        private IModule currentModule = null;
        public LicenseKeyInfor _LicenseStartInfo = null;

        /// <summary>
        /// Shared with the splash thread: LoadData resets it, hands it to the splash form as
        /// SynFlash and blocks on it before using the splash.
        /// </summary>
        private static ManualResetEvent syn = new ManualResetEvent(false);
        /// <summary>
        /// Patient and examination selected in one module, kept here so other modules can read them
        /// through the getters; set and returned without checks.
        /// </summary>
        private PatientEntity Patient = null;
        private ExaminationEntity entityExamination = null;

        /// <summary>
        /// Private so instances only come from getMainframeControler; the elapsed handler is
        /// attached here but the timer stays stopped.
        /// </summary>
        private ApplicationController()
        {
            timer = new System.Timers.Timer(TimeSwap);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
        }

		#region IApplicationControler Members

        public LicenseKeyInfor LicenseStartInfo
        {
            get
            {
                return _LicenseStartInfo;
            }
            set
            {
                _LicenseStartInfo = value;
            }
        }

		public void CloseMainframe()
        {
            MainframeView.Close();
        }
		
		#endregion

		#region IApplicationControler Members
		
		/// <summary>
		/// The key lives in the EnvironmentVars singleton, so every reader of EnvironmentVars sees
		/// the same value; setting it, even to null, immediately rebuilds the license-dependent
		/// toolbar and menus, so MainframeView must already exist.
		/// </summary>
		public ProductCode LicenseKey
		{
			get
			{
                EnvironmentVars environmentVars = EnvironmentVars.getEnvironmentVars();
                return environmentVars.LicenseKey;
			}
			set
			{
                EnvironmentVars environmentVars = EnvironmentVars.getEnvironmentVars();
                environmentVars.LicenseKey = value;
              
                refreshbylicensekey();
			}
		}
		#endregion
		
		#region IApplicationControler Members

		public IntPtr getMainframeHandle()
		{
			return MainframeView.Handle;
		}

        #endregion

        #region IApplicationControler Members

        /// <summary>
        /// Delegates to the active module; currentModule must be set before this is called.
        /// </summary>
        public IFunction mainframeIsEdit()
        {
            return currentModule.isEditing();
        }

        #endregion

        #region IApplicationControler Members

        /// <summary>
        /// Switches the process-wide backup manager; LoadData turns it on at the end of startup.
        /// </summary>
        public void EnableAutomaticBackup(bool enable)
        {
            BackupManager _backupManager = BackupManager.getBackupManager();
            _backupManager.Enable(enable);
        }

        #endregion

       

        public bool paramRequestSaveData()
        {
            return currentModule.paramRequestSaveData();
        }

       
        #region IApplicationControler Members

        /// <summary>
        /// Does nothing when no module has been made current yet.
        /// </summary>
        public void refressData()
        {
            if (currentModule != null)
            {
                currentModule.refreshData();
            }
        }

        #endregion

        #region IApplicationControler Members

        public void endEditOnMainframe()
        {
            currentModule.endEdit();
        }

        #endregion

         #region IApplicationControler Members

        /// <summary>
        /// Rebuilds everything that depends on the license: toolbar buttons, the module list menu,
        /// then the parameter menu.
        /// </summary>
        public void refreshbylicensekey()
        {
            MainframeView.refreshToolberButton();
            MainframeView.refreshModuleListMenuitem();  
            refreshParamMenuByLicenseKey();  
        }

        /// <summary>
        /// The menu is cleared before reattaching so that repeated license changes do not add
        /// duplicate entries.
        /// </summary>
        private void refreshParamMenuByLicenseKey()
        {
            MainframeView.clearParamMenu();
            AttachParamMenu(); 
        }
		#region IApplicationControler Members
		
		/// <summary>
		/// The user is stored in EnvironmentVars before anything else so that activated modules see
		/// the new value. A non-null user with start license information jumps straight to that
		/// function. A null user switches the menu caption back to log in and brings up MD_LOGIN.
		/// </summary>
		public UserEntity User
		{
			get
			{
                return EnvironmentVars.getCurrentUser();
			}
			set
			{
                EnvironmentVars.setCurrentUser(value);
                if (value != null && Mainframe.LicenseStartInfo != null)
                {
                    activeWithFunctionID(Mainframe.LicenseStartInfo.FunctionID);
                }
                if (value == null)
                {
                    MainframeView.SetLogInItemText("&Đăng nhập");
                    ActiveModule("MD_LOGIN");
                }
                else
                    MainframeView.SetLogInItemText("&Đăng xuất");
			}
		}
		#endregion

        public void setLoadingState(bool isTrue)
        {
           
        }

        #endregion

        #region IApplicationControler Members


        public ProductCode getLicenseKey()
        {
            return LicenseKey;
        }

        #endregion

        #region IApplicationControler Members

        public Color getToolBarButtonColor()
        {
            return TOOLBARBUTTON_COLOR;
        }

        #endregion
        #region IApplicationControler Members

        /// <summary>
        /// gio bat dau lam viec
        /// </summary>
        public int getWorkingHourStart()
        {
            return 8;
        }

        public int getWorkingMinuteStart()
        {
            return 30;
        }

        /// <summary>
        /// Together with the start values the working day is fixed at 08:30 to 18:00; nothing is
        /// read from configuration.
        /// </summary>
        public int getWorkingHourEnd()
        {
            return 18;
        }

        public int getWorkingMinuteEnd()
        {
            return 0;
        }
        #endregion
        #region IApplicationControler Members

        public Color getToolBarActiveButtonColor()
        {
            return TOOLBARBUTTON_ACTIVE_COLOR;
        }

        #endregion

        #region IApplicationControler Members

        public List<IModule> getListModules()
        {
            return ListModule;
        }

        #endregion

        #region IApplicationControler Members

        /// <summary>
        /// Keeps each module in ListModule whose ID has a permission entry set to true in the
        /// license key. It breaks after the first match, so each module is added once and the
        /// result follows ListModule order. Example: modules A, B, C with permissions A=true,
        /// B=false give [A]. Without a key an empty list is returned.
        /// </summary>
        public IList<IModule> getListModuleByLicenseKey()
        {
            ProductCode licenseKey = CommonVariables.EnvironmentVars.getLicenseKey();
                if(licenseKey != null)
            {
                IList<IModule> listModules = getListModules();
                IList<DllProductCodeGenerator.ModulePermission> listPermissions = licenseKey.modulePermissionList;

                IList<IModule> moduleResult = new List<IModule>();
                for (int i = 0; i < listModules.Count; i++)
                { 
                    for (int j = 0; j < listPermissions.Count; j++) 
                    {
                        if (listModules[i].ModuleID == listPermissions[j].moduleID
                                && listPermissions[j].permission == true)
                        {
                            moduleResult.Add(listModules[i]);
                            break;
                        }
                    }
                }

                return moduleResult;
            }
            else
            {
                return new List<IModule>();
            }
        }

        #endregion
        #region IApplicationControler Members

        /// <summary>
        /// Finds the first module that contains the function ID and activates it there. A failed
        /// permission check returns silently and exceptions are shown in a message box. Unlike
        /// activeWithFunctionID, currentModule is not changed here.
        /// </summary>
        public void ActiveModuleWithFunctionID(string moduleID, string functionID)
        {
            if (ListModule == null) return;
            for (int i = 0; i < ListModule.Count; i++)
            {
                if (ListModule[i].ContainerFunctionWithId(functionID))
                {
                    try
                    {
                        if (ListModule[i].checkPermission() == false)
                            return;
                        if (ListModule[i].activeWithFunction(functionID) == true)
                        { 

                        }
                    }
                    catch (Exception ex)
                    {
                        ExMessageBox.Show(ex.Message, "Thông báo", 
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    return;
                }
            }
        }
        #endregion
		
		#region IApplicationControler Members
		
		public Mainframe MainframeView
		{
			get
			{
				return mainframe;
			}
			set
			{
				mainframe = value;
			}
		}
        #endregion
		
		#region IApplicationControler Members
		
		public List<IModule> ListModule
		{
			get
			{
				return listModule;
			}
			set
			{
				listModule = value;
			}
		}


        /// <summary>
        /// Linear scan of every module's function list; the first module holding the ID wins, null
        /// when none does. ListModule must already be loaded.
        /// </summary>
        public IModule getModuleContainerFunction(string functionID)
        {
            List<IFunction> listFunction = null;
            for (int i = 0; i < ListModule.Count; i++)
            {

                listFunction = ListModule[i].getListFunctions();
                for (int j = 0; j < listFunction.Count; j++)
                {
                    if (listFunction[j].FunctionID == functionID)
                    {
                        return ListModule[i];
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// currentModule is replaced only when the module reports a successful activation; on an
        /// exception the message is shown and the previous current module stays.
        /// </summary>
        public void activeWithFunctionID(string functionID)
        {
            IModule _Module = getModuleContainerFunction(functionID);
            if (_Module != null)
            {
                try
                {
                    if (_Module.activeWithFunction(functionID) == true)
                    {
                        currentModule = _Module;
                    }

                }
                catch (Exception ex)
                {
                    ExMessageBox.Show(ex.Message, "Thông báo",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        #endregion

        #region IApplicationControler Members

        public PatientEntity getPatient()
        {
            return Patient;
        }

        public void setPatient(PatientEntity patient)
        {
            Patient = patient;
        }

        public ExaminationEntity getExamination()
        {
            return entityExamination;
        }

        public void setExamination(ExaminationEntity entity)
        {
            entityExamination = entity;
        }

        #endregion

        #region IApplicationControler Members

        public UserEntity getUser()
        {
            return User;
        }

        /// <summary>
        /// Assigns through the User property, which may activate a module or the login screen, and
        /// only then refreshes the user display with the same value.
        /// </summary>
        public void setUser(ref UserEntity user)
        {
            User = user;
            MainframeView.DisplayUserInfo(user);
        }

        #endregion
        #region IApplicationControler Members
        /// <summary>
        /// Broadcast to every module; each module decides whether it owns the function code.
        /// </summary>
        public void enableFunction(string codeFunc, bool enable)
        {
            for (int i = 0; i < ListModule.Count; i++)
            {
                ListModule[i].enableFunction(codeFunc, enable);
            }
        }

        /// <summary>
        /// Same broadcast pattern as enableFunction, for visibility.
        /// </summary>
        public void visiableFunction(string codeFunc, bool visiable)
        {
            for (int i = 0; i < ListModule.Count; i++)
            {
                ListModule[i].visiableFunction(codeFunc, visiable);
            }
        }


        /// <summary>
        /// Returns the first module with a matching ID, or null; requires the list to be loaded.
        /// </summary>
        public Communication.Module.IModule getModuleWithId(string idModule)
        {
            for (int i = 0; i < listModule.Count; i++)
            {
                if (listModule[i].ModuleID == idModule)
                {
                    return listModule[i];
                }
            }
            return null;
        }

        #endregion

        #region IApplicationControler Members

        /// <summary>
        /// After the panel's controls are removed, a forced collection and finalizer wait release
        /// their resources right away rather than at some later collection.
        /// </summary>
        public void modulePanelClear()
        {
            MainframeView.modulePanelClear();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #endregion

        #region IApplicationControler Members

        /// <summary>
        /// Lazy creation on first call; later calls return the same controller.
        /// </summary>
        public static ApplicationController getMainframeControler()
        {
            if (mainframeControler == null) mainframeControler = new ApplicationController();
            return mainframeControler;
        }

        #endregion

        #region IApplicationControler Members


        public void addModuleMenuHandle(ref MenuItem item)
        {
            MainframeView.addModuleMenuHandle(ref item);
        }

        #endregion

        /// <summary>
        /// Hands the command to the background thread's processing.
        /// </summary>
        public void setBackgroundCmd(Command cmd)
        {
            BackgroundThread.setCommand(cmd);
        }

        #region IApplicationControler Members

		/// <summary>
		/// A successful decode assigns the key and refreshes the UI. SelectNotFoundException leaves
		/// the previous key and UI untouched. Any other failure sets the key to null, which also
		/// triggers a refresh.
		/// </summary>
		public void LoadLicenseKey()
		{
            AbsProductKeyServices _AbsProductKeyServices = new ProductKeyServices();
            try
            {
                LicenseKey = _AbsProductKeyServices.DecodeFromDB();
            }
            catch (SelectNotFoundException)
            {
            }
            catch(Exception)
            {
                LicenseKey = null;
            }
		}

		/// <summary>
		/// ACCEPT shows nothing; every other state shows the text that Permission supplies for it.
		/// </summary>
		public void DisplayKeyTextError(LicenseKeyStates state)
		{
			if(state != LicenseKeyStates.ACCEPT)	ShowError(getLicenseKeyTextError(state));
		}

        private string getLicenseKeyTextError(LicenseKeyStates state)
        {
            return Permission.getStateMessage(state);
        }

        private void ShowError(string msgError)
        {
            _ShowError(msgError);
        }

        /// <summary>
        /// Hien thi thong bao loi
        /// </summary>
        private void _ShowError(string msgError)
        {
            ExMessageBoxRequest.Show(msgError);
        }
        
		#endregion

        #region IApplicationControler Members

        /// <summary>
        /// When the changed configuration value cannot be converted to database info nothing
        /// happens. Otherwise the user is asked to restart, and only Yes restarts the application.
        /// </summary>
        public void DBChanged(ConfigurationEntity configurationEntity)
        {
            Entities.SystemInfoEntities.DBInfoEntity dbInfo = Entities.SystemInfoEntities.DBInfoEntity.Convert(configurationEntity.ConfigurationValue);
            if (dbInfo == null) return;

            DialogResult result = ExMessageBox.Show("Thông tin kết nối server đã thay đổi. Hệ thống cần khởi động lại!\r\n Bạn có muốn khởi động lại ngay không?", "Thông báo",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                Application.Restart();
            }
        }
        
        /// <summary>
        /// If assigning the key throws, for example while the UI is refreshed, the error is shown
        /// and the key is reset to null, which runs the refresh a second time.
        /// </summary>
        public void ChangeLicenseKey(ProductCode code)
        {
            try
            {
                LicenseKey = code;
            }
            catch (Exception ex)
            {
                ExMessageBox.Show(ex.Message, "Thông báo", 
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                LicenseKey = null;
            }
        }
        #endregion


        /// <summary>
        /// Startup sequence. It returns false when the application is exiting or restarting, and
        /// true once the UI is ready. The order matters: configuration, then services, then license
        /// key, then modules, then UI, because each step reads what the previous one set.
        /// </summary>
        public bool LoadData()
        {
            // Static event, so one handler covers every date editor in the application.
            ExDateEditor.StaticInvalidDate += new ExDateEditor.InvalidDateEventHandler(ExDateTimePicker_StaticInvalidDate);

            // The configuration file is System.DAT in the executable's folder, so the working
            // directory does not affect which file is read.
            FileInfo fileInfo = new FileInfo(Application.ExecutablePath);
            string fileName = fileInfo.Directory.FullName + "\\System.DAT";
            ConfigManager.Init(fileName);
            EnvironmentVars.setHandleMainframe(MainframeView.Handle);
            Translator.Environments.MainFrameHandle = MainframeView.Handle;
            SplashForm splash = new SplashForm();
            // Resetting before the thread starts means WaitOne cannot pass on a signal left over
            // from an earlier run.
            syn.Reset();

            Thread threadSplash = new Thread(ShowSplash);
            threadSplash.Start(splash);

            // Blocks until the event is set; the splash form holds the event as SynFlash, and
            // ShowInfo is called on it only after this wait.
            syn.WaitOne();
            MainframeView.MainframeControler = this;
            splash.ShowInfo("Đang tải dữ liệu. Xin vui lòng chờ...");
            

            DBInfoEntity dbInfo = ConfigManager.getConfiguration().getConfig("DB_INFO") as DBInfoEntity;
            // The factory type and assembly come from app settings and are stored on the factory
            // before InitServices, which receives them as well.
            string servicesFactoryType = ConfigurationManager.AppSettings["ServicesFactoryType"];
            string servicesAssemblyName = ConfigurationManager.AppSettings["ServicesAssemblyName"];

            ISevicesLib.Factories.AbstractServiceFactory.ServicesAssemblyName = servicesAssemblyName;
            ISevicesLib.Factories.AbstractServiceFactory.ServicesFactoryType = servicesFactoryType;
            // Without database settings the user is shown the connection dialog; Ignore requests a
            // restart, and in every case the method exits and reports false.
            if (dbInfo == null)
            {
                DialogResult result = splash.ShowDBInfo(dbInfo);
                if (result == DialogResult.Ignore) Application.Restart();
                Application.Exit();
                return false;
            }
            else
            {
                bool isDBChange = true;
                try
                {
                    ConnectInfo connectInfo = new ConnectInfo(dbInfo.Server, dbInfo.Port, dbInfo.DBName, dbInfo.UserName, dbInfo.DBPass);
                    isDBChange = AbstractServiceFactory.InitServices(connectInfo, servicesFactoryType, servicesAssemblyName);
                }
                catch (DBConnectionException)
                {
                    DialogResult result = splash.ShowMessageBox();
                    if (result == DialogResult.No)
                    {
                        Application.Exit();
                        return false;
                    }

                    result = splash.ShowDBInfo(dbInfo);
                    if (result == DialogResult.Ignore) Application.Restart();
                    Application.Exit();
                    return false;
                }
                splash.ShowInfo("Đang tải dữ liệu. Xin vui lòng chờ...");
                // The license key is loaded before the warranty check and module list, since the
                // warranty state is computed from LicenseKey.
                LoadLicenseKey();

                SupportLibrary.WarrantyStateManager warranty = new SupportLibrary.WarrantyStateManager();
                warranty.SaveWarrantyStateWithProxy(warranty.warranty(LicenseKey));
                warranty.Test();
                splash.ShowInfo("Đang tải dữ liệu. Xin vui lòng chờ...");

                ModuleBusiness moduleBus = new ModuleBusiness();
                // Modules receive this controller so they can call back into it; listModule must
                // be set before AttachComponent and Init.
                listModule = moduleBus.getListModule(this);

                splash.ShowInfo("Đang tải dữ liệu. Xin vui lòng chờ...");
                // The main view is initialised, menus and toolbar are attached and the login state
                // is set before the splash closes. Chat and automatic backup start afterwards.
                MainframeView.Init();
                AttachComponent();
                Init();
                splash.HideSplash();
                InitChat();

                BackupManager.getBackupManager().Enable(true);
                CommonStaticVars.MainframeHandle = MainframeView.Handle;
                return true;
            }
        }

        /// <summary>
        /// Only date pickers react; focus goes back to the offending control so the user can
        /// correct the date.
        /// </summary>
        private void ExDateTimePicker_StaticInvalidDate(object sender, EventArgs e)
        {
            ExDateTimePicker dtp = sender as ExDateTimePicker;
            if(dtp == null) return;
            
            ExMessageBox.Show("Định dạng ngày tháng không hợp lệ. Hãy nhập theo định dạng: Ngày/Tháng/Năm.", "Thông báo");
            
            dtp.Focus();
        }

        /// <summary>
        /// Any failure while starting chat is swallowed so startup continues without it; the
        /// created form is kept on Mainframe.mainForm.
        /// </summary>
        public void InitChat()
        {
			try
			{
				Mainframe.mainForm = QUATEVOChatControlLibraly.frm_MainForm.Init(this);
			}
			catch{}
        }

        /// <summary>
        /// Errors while stopping chat are ignored as well.
        /// </summary>
        public void StopChat()
        {
			try
			{
				QUATEVOChatControlLibraly.frm_MainForm.Stop();
			}
			catch{}
        }

        /// <summary>
        /// Runs on the splash thread. ShowDialog blocks this thread and gives the splash its own
        /// message loop, independent of the thread running LoadData.
        /// </summary>
        public static void ShowSplash(object data)
        {
            SplashForm splashForm = data as SplashForm;
            if (splashForm == null) return;
            splashForm.SynFlash = syn;
            splashForm.ShowDialog();
        }

        /// <summary>
        /// Setting a null user puts the caption back to log in and activates MD_LOGIN, which is
        /// then activated again here; the cleanup timer starts only after this.
        /// </summary>
        public void Init()
        {
            UserEntity user = null;
            setUser(ref user);
            ActiveModule("MD_LOGIN");
            timer.Start();
        }

        /// <summary>
        /// License and warranty warnings are shown only after a successful login.
        /// </summary>
        public void LoginSuccess()
        {
            Warning();
        }

        /// <summary>
        /// Logging out needs the current module to agree to deactivate. If it refuses, the user
        /// stays logged in and nothing changes.
        /// </summary>
        public void LogOut()
        {
            UserEntity user = User;
            if (user != null)
            {
                if (ClearAllModule() == false) 
                {
                    return;
                }
                User = null;
            }
        }
        /// <summary>
        /// Set by HardLogOut so the next setCurrentModule skips the current module's unactive check
        /// once and then clears the flag.
        /// </summary>
        private bool hardexit = false;
        public void HardLogOut()
        {
            //dieu kien them vao de thoat form chat QUATEVO
            hardexit = true;
            // Walks backwards because closing a form removes it from OpenForms, which would shift
            // later indexes in a forward loop; the main window and non-top-level forms are left
            // open.
            for (int i = System.Windows.Forms.Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (System.Windows.Forms.Application.OpenForms[i] != getMainframeControler().MainframeView && System.Windows.Forms.Application.OpenForms[i].TopLevel)
                {
                    System.Windows.Forms.Application.OpenForms[i].Close();
                }
            }
            UserEntity user = User;
            if (user != null)
            {
                // ExitAll lets the current module refuse; only when it agrees is the user cleared.
                if (ExitAll() == false)
                {
                    return;
                }
                User = null;
            }
        }

        public void WarnCurrentConnection()
        { 
        }
        
        /// <summary>
        /// If the license state is neither ACCEPT nor WARRANTY_TIMEOUT, admins get the
        /// request-style error box and other users a plain warning. Otherwise, for keys with
        /// keyType "1" and warranty "1", it warns when expiry falls between today and today plus
        /// the configured warning days.
        /// </summary>
        private void Warning()
        {
            LicenseKeyStates LicenseKeyState = Permission.LicenseKeyState();
			if(LicenseKeyState != LicenseKeyStates.ACCEPT && LicenseKeyState != LicenseKeyStates.WARRANTY_TIMEOUT)
            {
                if (Permission.IsAdmin())
                {
					DisplayKeyTextError(LicenseKeyState);
                }
                else
                    ExMessageBox.Show(getLicenseKeyTextError(LicenseKeyState), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                //kiem tra dieu kien gio thi tiep tuc warning trong phan gio
                if (LicenseKey != null
                    && LicenseKey.keyType == "1"
                    && LicenseKey.warranty == "1")
                {
                    if (LicenseKey.expiredDate.Date >= DateTime.Now.Date
                        && LicenseKey.expiredDate.Date <= DateTime.Now.Date.AddDays(EnvironmentVars.getWarningBeforeDate()))
                    {
                        // Days left counted on dates only. Example: expiry in 3 days with a 7-day
                        // window gives 3, so "@day" in the message becomes "3"; expiry today gives
                        // 0.
                        TimeSpan span = LicenseKey.expiredDate.Date - DateTime.Now.Date;
                        int date = span.Days;
                        string messageWarning = AbstractReader.getReader().getString(12);
                        messageWarning = messageWarning.Replace("@day", date.ToString());
                        ExMessageBoxWithConfirm.Show("SHOW_WARNING_CONFIG", messageWarning, "Thông báo", AccessPermissionManager.Permission.IsAdmin(), MainframeView);
                    }
                }
            }
        }

        /// <summary>
        /// Timer events arrive on a worker thread, and the cleanup itself runs on a further new
        /// thread, so the timer callback returns immediately.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Thread thread = new Thread(new ThreadStart(ClearModule));
            thread.Start();
        }

        /// <summary>
        /// Frees idle modules returned by ListModuleOverTime and reports progress on the status
        /// bar; nothing is shown when there are no candidates.
        /// </summary>
        public void ClearModule()
        {
            List<IModule> moduleList = ListModuleOverTime();
            if (moduleList.Count <= 0)
            {
                return;
            }
            mainframe.setStatusText("Cleanning...");
            mainframe.setProgressBarValue(0);
            mainframe.setProgressMaxValue(moduleList.Count);
            IModule minModule = null;
            int count = 0;
            // For each position j except the last, the current module is skipped. Starting from
            // module j, a later module replaces the pick when it is dirty and either the pick is
            // not dirty or it has a lower AccessCount. Example: candidates with AccessCount 5 and
            // 2, both dirty: the loop runs only for j=0 and cleans the module with count 2.
            for (int j = 0; j < moduleList.Count - 1; j++)
            {
                // Stops early, with the same completion display, once the modules not yet cleaned
                // in this pass drop to MIN_KEPT_MODULES.
                if (ListModule.Count - count <= MIN_KEPT_MODULES)
                {
                     MainframeView.setProgressBarValue(moduleList.Count);
                     mainframe.setStatusText("Clean Completed");
                     Thread.Sleep(SleepTime);
                     mainframe.setStatusText("");
                     mainframe.setProgressBarValue(0);
                   return;
                }
                else
                {
                    if (moduleList[j].ModuleID == currentModule.ModuleID)
                    {
                        continue;
                    }
                    minModule = moduleList[j];
                    for (int k = j + 1; k < moduleList.Count; k++)
                    {
                        if (moduleList[k].ModuleID != currentModule.ModuleID && moduleList[k].Dirty && (!minModule.Dirty || moduleList[k].AccessCount < minModule.AccessCount))
                        {
                            minModule = moduleList[k];
                        }
                    }
                    minModule.CleanResource();
                    // Clearing Dirty after cleaning makes the module lose against dirty ones in
                    // later comparisons and drop out of the next ListModuleOverTime.
                    minModule.Dirty = false;
                    count++;
                    MainframeView.setProgressBarValue(count);
                }
            }
            MainframeView.setProgressBarValue(moduleList.Count);
            mainframe.setStatusText("Clean Completed");
            Thread.Sleep(SleepTime);
            mainframe.setStatusText("");
            mainframe.setProgressBarValue(0);
        }

        /// <summary>
        /// A module qualifies when it is not current, is Dirty, and was last accessed more than
        /// TimeSwap ago. Example: last access 10:00 qualifies at 10:06 but not at 10:04.
        /// </summary>
        public List<IModule> ListModuleOverTime()
        {
            List<IModule> overlist = new List<IModule>();
            for (int i = 0; i < ListModule.Count; i++)
            {
                if (ListModule[i].ModuleID == currentModule.ModuleID)
                {
                    continue;
                }
                DateTime overTime = ListModule[i].LastAccess.AddMilliseconds(TimeSwap);
                if (ListModule[i].Dirty && overTime < DateTime.Now)
                {
                    overlist.Add(ListModule[i]);
                }
            }
            return overlist;
        }

        #region IApplicationControler Members

        public void ShowUserInfo()
        {
            MainframeView.ShowUserInfo();
        }

        public void HideUserInfo()
        {
            MainframeView.HideUserInfo();
        }

        #endregion

        /// <summary>
        /// The parameter menu is attached first and then rebuilt by refreshbylicensekey, which
        /// clears and reattaches it after the toolbar and module menu exist.
        /// </summary>
        private void AttachComponent()
        {
            AttachParamMenu();
            AttachModuleToolBar();
            AttactModuleListToMenu();
            refreshbylicensekey();
        }

        public void AttachModuleToolBarFromModuleTable()
        { 
            AbstractServiceFactory serFactory = AbstractServiceFactory.getServiceFactory();
            IModuleComponentServices comSer = serFactory.CreateModuleComponentServices();
            IList<Entities.ModuleEntity> listModuleEntity = comSer.SelectAllModule(true);                           
            ModuleEntity mod = null;
            IModule module = null;
            for (int i = 0; i < listModuleEntity.Count; i++)
            {
                mod = listModuleEntity[i];
                if (mod == null) continue;
                for (int j = 0; j < ListModule.Count; j++)
                {
                    module = ListModule[j];
                    if (module == null) continue;
                    if (module.ModuleID == mod.Id)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Builds a quoted, comma-separated ID list of parameter modules. Example: P1 and P2 give
        /// "'P1','P2'" after the trailing comma is cut. With no key, no modules or no parameter
        /// module it returns without attaching anything.
        /// </summary>
        private void AttachParamMenu()
        {
            if (LicenseKey == null) return;
            if (ListModule == null) return;
            string moduleIDList = "";
            for (int i = 0; i < ListModule.Count; i++)
            {
                if (ListModule[i].IsParamModule == true)
                    moduleIDList += "'" + ListModule[i].ModuleID + "',";
            }
            if (moduleIDList.Length <= 1) return;
            moduleIDList = moduleIDList.Substring(0, moduleIDList.Length - 1);
            AttachParamMenuByModuleParam(moduleIDList);
        }

        /// <summary>
        /// For every function row with a nonzero Displayed value, each module's functions are
        /// searched for the same ID. The break only ends the search within one module, so a
        /// function ID held by several modules is attached once for each of them.
        /// </summary>
        private void AttachParamMenuByModuleParam(string moduleIDList)
        { 
            AbstractServiceFactory serFactory = AbstractServiceFactory.getServiceFactory();
            IModuleComponentServices comSer = serFactory.CreateModuleComponentServices();
            IList<Entities.FunctionEntity> menuList = comSer.SelectAllFunctionByModuleIDList(moduleIDList);
            IList<IFunction> func = null;
            for (int i = 0; i < menuList.Count; i++)
            {
                for (int j = 0; j < ListModule.Count; j++)
                {
                    func = ListModule[j].getListFunctions();
                    if (menuList[i].Displayed == 0) continue;
                    for (int k = 0; k < func.Count; k++)
                    {
                        if (func[k].FunctionID == menuList[i].Id)
                        {
                            MainframeView.AttachParamMenu(menuList[i], func[k]);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toolbar buttons follow the order of the rows from the service. Parameter modules get no
        /// button, and modules without a matching row are skipped.
        /// </summary>
        private void AttachModuleToolBar()
        {
            AbstractServiceFactory serFactory = AbstractServiceFactory.getServiceFactory();
            IModuleComponentServices comSer = serFactory.CreateModuleComponentServices();
            IList<Entities.ModuleEntity> listModuleEntity = comSer.SelectAllModule(true);
            for (int i = 0; i < listModuleEntity.Count; i++)
            {
                for (int j = 0; j < ListModule.Count; j++)
                {
                    if (ListModule[j].ModuleID == listModuleEntity[i].Id)
                    {                
                        if(ListModule[j].IsParamModule == true) break;
                        MainframeView.AttachModuleToolBar(listModuleEntity[i], ListModule[j]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// MD_LOGIN and parameter modules are left out of the module menu; the remaining entries
        /// follow the service's row order.
        /// </summary>
        private void AttactModuleListToMenu()
        {
            AbstractServiceFactory serFactory = AbstractServiceFactory.getServiceFactory();
            IModuleComponentServices comSer = serFactory.CreateModuleComponentServices();
            IList<Entities.ModuleEntity> listModuleEntity = comSer.SelectAllModule(false);
            for (int i = 0; i < listModuleEntity.Count; i++)
            {
                if (listModuleEntity[i].Id == "MD_LOGIN") 
                    continue;
                for (int j = 0; j < ListModule.Count; j++)
                {
                    if (ListModule[j].IsParamModule == true) continue;
                    
                    if (ListModule[j].ModuleID == listModuleEntity[i].Id)
                    {
                        MainframeView.AttactModuleListToMenu(listModuleEntity[i], ListModule[j]);
                        break;
                    }
                }
            }
        }

        #region IApplicationControler Members

         /// <summary>
         /// Each module receives the handle and decides which of its placeholders to hide.
         /// </summary>
         public void HideAllFormPlaceHolder(IntPtr currentHandle)
        {
            if (ListModule == null) return;
            for (int i = 0; i < ListModule.Count; i++)
            {
                ListModule[i].HideFormPlaceHolder(currentHandle);
            }
        }
        #endregion

         #region IApplicationControler Members

         /// <summary>
         /// The current module can veto through exit(). After that every module, including the
         /// current one, releases its resources; an unloaded list counts as success.
         /// </summary>
         public bool ExitAll()
         {
             if (ListModule == null) return true;
             if (currentModule.exit() == false)
                 return false;
             for (int i = 0; i < ListModule.Count; i++)
             {
                 ListModule[i].CleanResource();
             }
             return true;
         }

         #endregion



         #region IApplicationControler Members

         /// <summary>
         /// Same as ExitAll, but the veto comes from unactive(); LogOut uses this path.
         /// </summary>
         public bool ClearAllModule()
         {
             if (ListModule == null) return true;
             if (currentModule.unactive() == false)
                 return false;
             for (int i = 0; i < ListModule.Count; i++)
             {
                 ListModule[i].CleanResource();
             }
             return true;
         }

         #endregion
        #region IApplicationControler Members
        /// <summary>
        /// The user info panel is hidden when nothing is current yet or the login module is
        /// requested. The first module with the ID is activated; a failed permission check returns
        /// quietly.
        /// </summary>
        public void ActiveModule(string moduleID)
        {
            if (currentModule == null || moduleID == "MD_LOGIN")
            {
                MainframeView.ShowUserInfoPanel(false);
            }
            if (ListModule != null)
            {
                for (int i = 0; i < ListModule.Count; i++)
                {
                    if (ListModule[i].ModuleID == moduleID)
                    {
                        try
                        {
                            if (ListModule[i].checkPermission() == false)
                                return;
                            if (ListModule[i].active() == true)
                            {
                            }
                        }
                        catch (AppcationExceptions.CommonException ex)
                        {
                            // Only this error code produces a message and a logout; a
                            // CommonException with any other code shows nothing.
                            if (ex.ErrorCode == 1042)//dang phien ban thu nghiem da het han su dung
                            {
                                ExMessageBox.Show(AbstractReader.getReader().getString(1042), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                LogOut();
                            }
                        }
                        catch (Exception ex)
                        {
                            ExMessageBox.Show(ex.Message, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        return;
                    }
                }
            }
        }


        #endregion

        #region IApplicationControler Members

        public void insertModuleMenu(int index, ref MenuItem item)
        {
            MainframeView.insertModuleMenu(index, ref item);
        }

        #endregion

        #region IApplicationControler Members

        public void setStatusText(string text)
        {
            MainframeView.setStatusText(text);
        }

        public void setProgressBarValue(int value)
        {
            MainframeView.setProgressBarValue(value);
        }

        public void setProgressMaxValue(int maxvalue)
        {
            MainframeView.setProgressMaxValue(maxvalue);
        }
        #endregion



        #region IApplicationControler Members

        public void addModuleButtonToolBar(ref Button button)
        {
            MainframeView.addModuleButtonToolBar(ref button);
        }

        #endregion

        #region IApplicationControler Members

        public Panel getModulePanel()
        {
            return MainframeView.getModulePanel();
        }

        #endregion


        #region IApplicationControler Members

        public void refreshData()
        {
            if (ListModule == null) return;
            if (currentModule != null)
                currentModule.refreshData();
        }

        #endregion


        #region IApplicationControler Members

        public void refreshLanguage(string languageID)
        {
            if (ListModule == null) return;
            for (int i = 0; i < ListModule.Count; i++)
            {
                ListModule[i].refreshLanguage(languageID);
            }
        }

        #endregion

        #region IApplicationControler Members

        /// <summary>
        /// Switching needs the current module to agree to deactivate unless a hard logout is in
        /// progress, and the hard-exit flag is cleared after one use. The user panel is shown for
        /// every module except MD_LOGIN, and the toolbar highlight and form focus follow the new
        /// module. An unknown ID returns true without changing anything.
        /// </summary>
        public bool setCurrentModule(string moduleID)
        {
            for (int i = 0; i < ListModule.Count; i++)
            {
                if (ListModule[i].ModuleID == moduleID)
                {
                    if (currentModule != null)
                    {
                        if ((hardexit == false && currentModule != null) && currentModule.unactive() == false)
                        {
                            return false;
                        }
                        hardexit = false;
                    }
                    currentModule = ListModule[i];
                    if (moduleID != "MD_LOGIN")
                    {
                        MainframeView.ShowUserInfoPanel(true);
                    }
                    else 
                        MainframeView.ShowUserInfoPanel(false);
                    setEnvironmentActive(currentModule.ModuleID);
                    MainframeView.setFormFocus();
                    return true;
                }
            }
            return true;
        }

        public void setEnvironmentActive(string moduleID)
        {
            MainframeView.setModuleToolBarActive(moduleID);
        }

        #endregion



        #region IApplicationControler Members

        public void setCaptionWindow(string text)
        {
            MainframeView.setCaptionWindow(text);
        }

        #endregion

        #region IApplicationControler Members

        public int getParamMenuIndex()
        {
            return 1;
        }

        /// <summary>
        /// Returns an empty string when no module is current.
        /// </summary>
        public string getCurrentModuleId()
        {
            if (currentModule != null)
                return currentModule.ModuleID;
            return "";
        }

        #endregion

        /// <summary>
        /// Drops the user, the module list, the main view and the current module references, then
        /// forces a collection; called from the finalizer.
        /// </summary>
        private void Clear()
        {
            EnvironmentVars.setCurrentUser(null);
            if (listModule != null)
            {
                listModule.Clear();
            }
            listModule = null;
            mainframe = null;
            currentModule = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #region IApplicationControler Members

        public void StopBackgroundThread()
        {
            BackgroundThread.Stop();
        }

        #endregion

        /// <summary>
        /// Runs Clear when the controller is finalized.
        /// </summary>
        ~ApplicationController()
        {
            Clear();
        }


    }
}
