using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using SPIOSpy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SPIOSpy.Tests
{
    /// <summary>
    /// The SQL Server stand-in from stubs/, on a free loopback port.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public const string User = "tester";
        public const string Password = "secret";
        private readonly Process process;

        public string Server { get; }

        public StandIn()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Server = "127.0.0.1," + port;
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "sqlserver.py"))) root = Path.GetDirectoryName(root);
            process = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1} {2} {3}", Path.Combine(root, "stubs", "sqlserver.py"), port, User, Password)) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// Runs every form on one UI thread. Each dialog or message box that opens is handed to the
    /// next expected answer, or else recorded as "caption: text" and closed.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        private static readonly Queue<Action<Form>> Answers = new Queue<Action<Form>>();
        private static readonly HashSet<Form> Handled = new HashSet<Form>();
        public static readonly List<string> Seen = new List<string>();

        static Ui()
        {
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
                foreach (var action in Work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try { Seen.Clear(); Answers.Clear(); action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                Assert.True(done.Wait(120000), "The UI did not finish in time");
            }
            if (error != null) ExceptionDispatchInfo.Capture(error is TargetInvocationException ? error.InnerException : error).Throw();
        }

        public static void Expect(Action<Form> answer) { Answers.Enqueue(answer); }

        private static void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible || Handled.Contains(form)) continue;
                Handled.Add(form);
                if (Answers.Count > 0)
                {
                    Answers.Dequeue()(form);
                    continue;
                }
                var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                Seen.Add(form.Text + ": " + text);
                form.DialogResult = DialogResult.Cancel;
            }
        }

        public static T Get<T>(object owner, string name)
        {
            if (owner is Control control && control.Controls.Find(name, true).FirstOrDefault() is T found) return found;
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        public static void Click(Form form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>Clears the saved connection, then starts the program's main window.</summary>
        public static SPIOSpyMain Start(bool forgetConnection = true)
        {
            if (forgetConnection) SaveSettings("", "");
            var main = new SPIOSpyMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        public static System.Configuration.ApplicationSettingsBase Settings
        {
            get { return (System.Configuration.ApplicationSettingsBase)typeof(SPIOSpyMain).Assembly.GetType("SPIOSpy.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        public static void SaveSettings(string connection, string galaxy)
        {
            var settings = Settings;
            settings["EncryptedConnection"] = connection;
            settings["GalaxyDB"] = galaxy;
            settings.Save();
        }

        /// <summary>File > Select SQL Server, answering its two dialogs.</summary>
        public static void Connect(Form main, string server, string galaxy, string password = StandIn.Password)
        {
            Seen.Clear();
            Expect(f =>
            {
                Get<TextBox>(f, "serverBox").Text = server;
                Get<TextBox>(f, "userBox").Text = StandIn.User;
                Get<TextBox>(f, "passwordBox").Text = password;
                ((Button)f.AcceptButton).PerformClick();
            });
            if (galaxy != null) Expect(f => Choose(f, galaxy));
            Click(main, "SelectSQLServerToolStripMenuItem_Click");
        }

        public static void Choose(Form galaxies, string galaxy)
        {
            Get<ListBox>(galaxies, "databaseList").SelectedItem = galaxy;
            ((Button)galaxies.AcceptButton).PerformClick();
        }

        public static List<string[]> Rows(Form main, string grid = "IOListingGrid")
        {
            return Get<DataGridView>(main, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToList();
        }

        public static string Status(Form main)
        {
            return Get<StatusStrip>(main, "StatusBar").Items["CurrentStatus"].Text;
        }
    }
}
