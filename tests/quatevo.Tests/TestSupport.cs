/*
 * Builds the MySQL test database from schema.sql plus seed statements, then writes the config file
 * the program reads its connection from and starts the controller on a new main window. Reflection
 * helpers read private fields and call non-public methods. Messages answers message boxes while an
 * action runs, and WaitFor pumps messages until a condition holds. Tests run one at a time because
 * they share one database name, one System.DAT path and the controller returned by
 * getMainframeControler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ConfigSupport;
using Entities.Commons;
using Entities.SystemInfoEntities;
using ISevicesLib;
using ISevicesLib.Factories;
using MySqlConnector;
using PKNKApplication.Mainframe;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace quatevo.Tests
{
    /// <summary>
    /// Test database (rebuilt from schema.sql) and the program started against it, as Program.Main does.
    /// Server, user and password come from QUATEVO_TEST_SERVER, QUATEVO_TEST_USER, QUATEVO_TEST_PASSWORD.
    /// </summary>
    public static class TestSupport
    {
        public const string DB_NAME = "quatevo_test";
        /// <summary>
        /// Password serves both the direct SQL connections and DB_INFO; ConnectInfo takes its own
        /// password so a wrong one can be tried.
        /// </summary>
        public static readonly string Server = Environment.GetEnvironmentVariable("QUATEVO_TEST_SERVER") ?? "localhost";
        public static readonly string User = Environment.GetEnvironmentVariable("QUATEVO_TEST_USER") ?? "quatevo";
        public static readonly string Password = Environment.GetEnvironmentVariable("QUATEVO_TEST_PASSWORD") ?? "quatevo";
        /// <summary>
        /// Lies under the temp directory and is passed to the program as BACKUP_INFO.
        /// </summary>
        public static readonly string BackupDir = Path.Combine(Path.GetTempPath(), "quatevo-test-backup");

        public static string SystemDat
        {
            // System.DAT sits beside the executable running the tests; Start deletes it before
            // writing new settings and again after loading.
            get { return new FileInfo(Application.ExecutablePath).Directory.FullName + "\\System.DAT"; }
        }

        public static ConnectInfo ConnectInfo(string password)
        {
            // The port is fixed at 3306, the same as in Start's DB_INFO.
            return new ConnectInfo(Server, 3306, DB_NAME, User, password);
        }

        /// <summary>
        /// Runs the statements; the first value of the first row they return, if any
        /// </summary>
        public static object Exec(string sql)
        {
            // A new connection is opened and disposed on each call; the string names no database,
            // so statements select one with USE, as Scalar and CreateDatabase do.
            string connection = "Server=" + Server + ";User ID=" + User + ";Password=" + Password + ";CharSet=utf8mb4";
            using (MySqlConnection conn = new MySqlConnection(connection))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        public static object Scalar(string sql)
        {
            return Exec("USE " + DB_NAME + "; " + sql);
        }

        /// <summary>
        /// A new test database from the shipped schema, plus the given statements
        /// </summary>
        public static void CreateDatabase(string data)
        {
            // One batch drops and recreates the database and selects it, then runs the schema
            // followed by the data. The seed statements can therefore use unqualified table names,
            // as in ModuleHostTests' INSERT INTO modules.
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            Exec("DROP DATABASE IF EXISTS " + DB_NAME + "; CREATE DATABASE " + DB_NAME + " CHARACTER SET utf8mb4; USE " + DB_NAME + ";\n" + schema + "\n" + data);
        }

        /// <summary>
        /// Writes System.DAT for the test database and runs LoadData on a new main window
        /// </summary>
        public static ApplicationController Start(string data)
        {
            // The database must exist and System.DAT must hold DB_INFO and BACKUP_INFO before
            // LoadData reads them.
            CreateDatabase(data);
            DBInfoEntity dbInfo = new DBInfoEntity();
            dbInfo.Server = Server;
            dbInfo.Port = 3306;
            dbInfo.DBName = DB_NAME;
            dbInfo.UserName = User;
            dbInfo.DBPass = Password;
            BackupInfo backupInfo = new BackupInfo();
            backupInfo.Dir = BackupDir;
            File.Delete(SystemDat);
            ConfigManager.Init(SystemDat);
            ConfigManager.getConfiguration().setConfig("DB_INFO", dbInfo);
            ConfigManager.getConfiguration().setConfig("BACKUP_INFO", backupInfo);
            ApplicationController controler = ApplicationController.getMainframeControler();
            // The controller may still hold the previous test's window, so it is disposed before a
            // new Mainframe is assigned.
            if (controler.MainframeView != null) controler.MainframeView.Dispose();
            controler.MainframeView = new PKNKApplication.Mainframe.Mainframe();
            // LoadData must succeed; automatic backup is then turned off and the window shown.
            Assert.True(controler.LoadData());
            File.Delete(SystemDat);
            controler.EnableAutomaticBackup(false);
            controler.MainframeView.Show();
            return controler;
        }

        /// <summary>
        /// Runs the action; every message box it shows is answered with its first button. Returns their texts.
        /// </summary>
        public static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            // This Windows Forms timer ticks on the UI thread only while messages are pumped, such
            // as inside a modal message box the action opens; it checks every 50 ms.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Works over a copy of the list because closing forms changes
                // Application.OpenForms during the loop.
                foreach (Form form in new List<Form>(EnumerateOpenForms()))
                {
                    // Forms are matched by type name. MessageBoxForm gives its text from the
                    // private msgbox_text field and is answered with its first button;
                    // ExMessageBoxWithConfirm gives the text of its first control and is closed.
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add((string)Field(form, "msgbox_text"));
                        ((Button[])Field(form, "buttons"))[0].PerformClick();
                    }
                    else if (form.GetType().Name == "ExMessageBoxWithConfirm")
                    {
                        texts.Add(form.Controls[0].Text);
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer is disposed even if the action throws; the texts come back in the
                // order the boxes were caught.
                timer.Dispose();
            }
            return texts;
        }

        private static IEnumerable<Form> EnumerateOpenForms()
        {
            foreach (Form form in Application.OpenForms) yield return form;
        }

        public static object Field(object target, string name)
        {
            // Walks up the base types because GetField does not return private fields declared on
            // a base class; if no type has the field, MissingFieldException is thrown.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static T Control<T>(object form, string name)
        {
            // Works for any field, not only controls, for example the controller's timer.
            return (T)Field(form, name);
        }

        public static void Invoke(object target, string method, params object[] args)
        {
            // Looks up an instance method by name alone, including non-public ones, and calls it
            // with args.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Pumps the message loop until the condition holds (at most 20 s)
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            // Each round checks the condition, pumps messages, then sleeps 20 ms. After the
            // deadline the condition is checked once more and the test fails if it still does not
            // hold.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }
    }
}
