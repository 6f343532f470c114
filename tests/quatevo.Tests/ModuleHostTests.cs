/*
 * Tests how the main window hosts modules: the toolbar and menu built for them, switching the
 * current module by button click, status and progress set from another thread, idle-module cleanup
 * and its timer, and the background command thread. Each test starts the program on a fresh
 * database seeded with one extra module row. FakeModule is an IModule that keeps the usage
 * properties the cleanup reads and counts CleanResource calls. Closing the main window must stop
 * both the background thread and the chat form, and Dispose clears the licence key for the next
 * test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Communication.Function;
using Communication.Module;
using DllProductCodeGenerator;
using PKNKApplication.Background;
using PKNKApplication.Mainframe;
using Xunit;

namespace quatevo.Tests
{
    public class ModuleHostTests : IDisposable
    {
        /// <summary>
        /// Seeds a second module row, MD_KHAC, the id under which the button test registers a
        /// FakeModule.
        /// </summary>
        private ApplicationController controler = TestSupport.Start(
            "INSERT INTO modules (Id, ModuleName, OrderNo) VALUES ('MD_KHAC', 'Module khác', 1);");

        public void Dispose()
        {
            controler.LicenseKey = null;
        }

        /// <summary>
        /// Dirty, AccessCount and LastAccess are what the idle-module cleanup looks at, and Cleaned
        /// counts how often CleanResource ran; every other member just reports success or does
        /// nothing.
        /// </summary>
        private class FakeModule : IModule
        {
            public string ModuleID { get; set; }
            public bool IsParamModule { get { return false; } }
            public bool Dirty { get; set; }
            public int AccessCount { get; set; }
            public DateTime LastAccess { get; set; }
            public int Cleaned;
            public void CleanResource() { Cleaned++; }
            public List<IFunction> getListFunctions() { return new List<IFunction>(); }
            public void HideFormPlaceHolder(IntPtr currentHandle) { }
            public bool exit() { return true; }
            public bool unactive() { return true; }
            public bool checkPermission() { return true; }
            public bool active() { return true; }
            public bool activeWithFunction(string functionID) { return true; }
            public bool ContainerFunctionWithId(string functionID) { return false; }
            public IFunction isEditing() { return null; }
            public bool paramRequestSaveData() { return true; }
            public void endEdit() { }
            public void refreshData() { }
            public void refreshLanguage(string languageID) { }
            public void enableFunction(string codeFunc, bool enable) { }
            public void visiableFunction(string codeFunc, bool visiable) { }
        }

        /// <summary>
        /// Returns a dirty module last accessed idleMinutes ago; Idle("MD_C", 0, 1) was used one
        /// minute before the test.
        /// </summary>
        private static FakeModule Idle(string id, int accessCount, int idleMinutes)
        {
            FakeModule module = new FakeModule();
            module.ModuleID = id;
            module.Dirty = true;
            module.AccessCount = accessCount;
            module.LastAccess = DateTime.Now.AddMinutes(-idleMinutes);
            return module;
        }

        [Fact]
        public void Each_created_module_gets_a_button_that_activates_and_marks_it()
        {
            // At start the toolbar holds only the login button, the module menu is empty, and the
            // bold font marks the login button as the current module.
            Control.ControlCollection buttons = TestSupport.Control<FlowLayoutPanel>(controler.MainframeView, "toolBar").Controls;
            Button login = (Button)Assert.Single(buttons);
            Assert.Equal("Đăng nhập", login.Text);
            Assert.Empty(TestSupport.Control<MenuItem>(controler.MainframeView, "menuModuleList").MenuItems);
            Assert.True(login.Font.Bold);

            // A key that permits MD_LOGIN keeps the login button enabled; a disabled button would
            // ignore PerformClick.
            ProductCode key = new ProductCode();
            ModulePermission permission = new ModulePermission();
            permission.moduleID = "MD_LOGIN";
            permission.permission = true;
            key.modulePermissionList.Add(permission);
            controler.LicenseKey = key;
            FakeModule other = Idle("MD_KHAC", 0, 0);
            controler.ListModule.Add(other);
            // Making the other module current must take the bold off the login button.
            controler.setCurrentModule("MD_KHAC");
            Assert.False(login.Font.Bold);

            // Clicking must make MD_LOGIN current again and bold its button.
            login.PerformClick();

            Assert.Equal("MD_LOGIN", controler.getCurrentModuleId());
            Assert.True(login.Font.Bold);
        }

        [Fact]
        public void Status_and_progress_show_when_set_from_a_worker_thread()
        {
            // The setters run on a separate thread, and WaitFor then pumps messages, so updates
            // that reach the controls through the window's message loop have time to land before
            // the checks.
            Thread worker = new Thread(delegate ()
            {
                controler.setStatusText("Cleanning...");
                controler.setProgressMaxValue(4);
                controler.setProgressBarValue(3);
            });
            worker.Start();
            worker.Join();

            ToolStripProgressBar progress = TestSupport.Control<ToolStripProgressBar>(controler.MainframeView, "progressBar");
            TestSupport.WaitFor(() => progress.Value == 3);
            Assert.Equal(4, progress.Maximum);
            Assert.Equal("Cleanning...", TestSupport.Control<ToolStripStatusLabel>(controler.MainframeView, "lblStatus").Text);
        }

        [Fact]
        public void ClearModule_cleans_the_least_used_idle_modules_down_to_two()
        {
            // Trace: all five are dirty; the current module and MD_C (used one minute ago) are
            // excluded from the over-time list. That leaves busy (9 accesses), rare (1) and some
            // (3) in list order, and of these only rare and some are cleaned and marked not dirty.
            FakeModule current = Idle("MD_HIEN_TAI", 0, 60);
            FakeModule busy = Idle("MD_A", 9, 60);
            FakeModule rare = Idle("MD_B", 1, 60);
            FakeModule recent = Idle("MD_C", 0, 1);
            FakeModule some = Idle("MD_D", 3, 60);
            controler.ListModule = new List<IModule> { current, busy, rare, recent, some };
            controler.setCurrentModule("MD_HIEN_TAI");

            Assert.Equal(new IModule[] { busy, rare, some }, controler.ListModuleOverTime());

            controler.ClearModule();

            Assert.Equal(new[] { 0, 0, 1, 0, 1 }, new[] { current.Cleaned, busy.Cleaned, rare.Cleaned, recent.Cleaned, some.Cleaned });
            Assert.False(rare.Dirty);
            Assert.False(some.Dirty);
        }

        [Fact]
        public void The_idle_module_timer_runs_from_the_start()
        {
            // The timer is read from the controller's private field; 300000 ms is five minutes,
            // already running after Start.
            System.Timers.Timer timer = TestSupport.Control<System.Timers.Timer>(controler, "timer");
            Assert.True(timer.Enabled);
            Assert.Equal(300000, timer.Interval);
        }

        /// <summary>
        /// Records the managed thread id it executes on; the lock guards the list because the
        /// background thread writes it while the test thread reads it.
        /// </summary>
        private class Record : Worker.Command
        {
            public List<int> Threads;
            public override void Execute() { lock (Threads) Threads.Add(Thread.CurrentThread.ManagedThreadId); }
        }

        [Fact]
        public void Background_commands_run_in_order_on_one_thread_and_closing_stops_it_and_the_chat()
        {
            List<int> threads = new List<int>();
            // Two queued commands must both run on one thread, and that thread must not be the
            // test thread.
            controler.setBackgroundCmd(new Record { Threads = threads });
            controler.setBackgroundCmd(new Record { Threads = threads });
            TestSupport.WaitFor(() => { lock (threads) return threads.Count == 2; });
            Assert.Equal(threads[0], threads[1]);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, threads[0]);
            // The background thread is read from BackgroundThread's private static field so the
            // test can check it has ended after the window closes.
            Thread background = (Thread)typeof(BackgroundThread).GetField("thread", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Assert.True(QUATEVOChatControlLibraly.frm_MainForm.IsRunning);

            // Closing the main window must end the background thread and the chat form.
            controler.MainframeView.Close();

            Assert.False(background.IsAlive);
            Assert.False(QUATEVOChatControlLibraly.frm_MainForm.IsRunning);
        }
    }
}
