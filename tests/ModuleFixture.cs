/*
 * Starts the Python stub of the relay module on a fixed serial port, and a Form1 on its own STA
 * thread. Tests get helpers to run code on the window's thread, post clicks, poll conditions,
 * close message boxes and connect or disconnect through the window. One fixture serves the whole
 * "module" collection and parallel runs are off, so only one test at a time uses the stub, the
 * port and the window. Set feeds register lines to the stub's standard input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QUARIRIX;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUARIRIX.Tests
{
    /// <summary>
    /// Every test class marked [Collection("module")] gets this single ModuleFixture, created
    /// before the first of them and disposed after the last.
    /// </summary>
    [CollectionDefinition("module")]
    public class ModuleCollection : ICollectionFixture<ModuleFixture> { }

    /// <summary>
    /// The module's stand-in from stubs/ on /dev/ttyUSB9 and the program's main window on its own
    /// UI thread, shared by all tests.
    /// </summary>
    public class ModuleFixture : IDisposable
    {
        public const String Port = "/dev/ttyUSB9";
        /// <summary>
        /// Walks up from the build output one directory at a time until it finds a folder that
        /// holds stubs/relay_module.py.
        /// </summary>
        public static readonly String Root = FindRoot();
        public static readonly String DataDir = AppDomain.CurrentDomain.BaseDirectory + "Data";
        /// <summary>
        /// Static so that the static Set helper can write to the stub's standard input.
        /// </summary>
        private static Process stub;

        public ModuleFixture()
        {
            Directory.CreateDirectory(DataDir);
            // The stub has printed its ready line before the window is created.
            stub = StartStub(Port);
            StartForm();
        }

        public void Dispose()
        {
            // A test may already have closed the window, so it is closed only while it is still
            // alive.
            if (Form1.SelfRef != null && !Form1.SelfRef.IsDisposed)
            {
                Ui(() => Form1.SelfRef.Close());
            }
            stub.Kill();
        }

        private static String FindRoot()
        {
            String dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "relay_module.py")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        public static Process StartStub(String port, params String[] options)
        {
            // Standard input is redirected for Set, and standard output so that the first line can
            // be checked; ReadLine blocks until the stub writes it.
            ProcessStartInfo info = new ProcessStartInfo("python3", "stubs/relay_module.py --port " + port + " " + String.Join(" ", options));
            info.WorkingDirectory = Root;
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            Process process = Process.Start(info);
            Assert.StartsWith("ready", process.StandardOutput.ReadLine());
            return process;
        }

        // Sets stand-in registers through its standard input, as the module's own logic would.
        public static void Set(params String[] lines)
        {
            foreach (String line in lines)
            {
                stub.StandardInput.WriteLine(line);
            }
            stub.StandardInput.Flush();
            // The 300 ms pause gives the stub time to take the lines before the test goes on.
            Thread.Sleep(300);
        }

        // A fresh main window after a test closed the last one.
        public static void StartForm()
        {
            if (Form1.SelfRef != null && !Form1.SelfRef.IsDisposed)
            {
                return;
            }
            // A manual-reset event stays signalled once set, so it is cleared before a new window
            // starts worker threads that watch it.
            Main.allThreadExit.Reset();
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Form1 form = new Form1();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(TimeSpan.FromSeconds(20)));
            // The window counts as ready once comboBox1 lists ports and the initialisation event
            // is set; WaitOne(0) only tests the event, without waiting.
            WaitFor(() => Form1.SelfRef.comboBox1.Items.Count > 0 && FileIO.applicationInitializationThreadClose.WaitOne(0));
            CloseMessages();
        }

        public static T Ui<T>(Func<T> func)
        {
            // Invoke runs the call on the window's thread, waits for it and rethrows its
            // exception, so asserts inside the call fail the test.
            return (T)Form1.SelfRef.Invoke(func);
        }

        public static void Ui(Action action)
        {
            Form1.SelfRef.Invoke(action);
        }

        // Posts a click, so that a modal window it opens does not block the test.
        public static void Click(Button button)
        {
            Form1.SelfRef.BeginInvoke((Action)(() => button.PerformClick()));
        }

        public static void Enter(Form form, TextBox textBox, String text)
        {
            Ui(() =>
            {
                textBox.Text = text;
                // Calls the form's non-public textBox_KeyDown with an Enter key, as if the user
                // pressed Enter in that box.
                form.GetType().GetMethod("textBox_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new Object[] { textBox, new KeyEventArgs(Keys.Enter) });
            });
        }

        // Waits for a condition on the window (ui) or on the module through the test's own thread.
        public static void WaitFor(Func<Boolean> condition, Int32 seconds = 5, Boolean ui = true)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Checks every 50 ms, so the default 5 seconds allows about 100 checks before the
            // assert fails. ui: false runs the condition on the test thread instead.
            while (ui ? !Ui(condition) : !condition())
            {
                Assert.True(DateTime.Now < end, "condition not reached in time");
                Thread.Sleep(50);
            }
        }

        // The lines of a file, read so that the program can write it meanwhile.
        public static String[] Lines(String file)
        {
            try
            {
                // FileShare.ReadWrite and Delete let the program keep writing or replacing the
                // file; an IOException gives an empty array, which a WaitFor caller simply
                // retries.
                using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                {
                    return reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                }
            }
            catch (IOException)
            {
                return new String[0];
            }
        }

        // Titles of the message boxes open now; they are closed.
        public static List<String> CloseMessages()
        {
            return Ui(() =>
            {
                List<String> titles = new List<String>();
                // The list is copied first because closing a form changes Application.OpenForms;
                // any form whose type is not from the program's assembly counts as a message.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Assembly != typeof(Form1).Assembly)
                    {
                        titles.Add(form.Text);
                        form.Close();
                    }
                }
                return titles;
            });
        }

        public static void WaitMessage(String title, Int32 seconds = 5)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Other messages closed while waiting are dropped.
            while (!CloseMessages().Contains(title))
            {
                Assert.True(DateTime.Now < end, "no message " + title);
                Thread.Sleep(100);
            }
        }

        // Connects through button1 as a user does, with the given address.
        public static void Connect(String address = "1")
        {
            Ui(() =>
            {
                Form1.SelfRef.comboBox1.SelectedItem = Port;
                Form1.SelfRef.comboBox2.SelectedIndex = 3;
                Form1.SelfRef.textBox1.Text = address;
            });
            Click(Form1.SelfRef.button1);
            WaitFor(() => Form1.SelfRef.button1.Text == "Отключение" && Form1.SelfRef.button12.Enabled);
        }

        public static void Disconnect()
        {
            // Clicks only when connected, so it can run after tests that never connected.
            if (Ui(() => Form1.SelfRef.button1.Text == "Отключение"))
            {
                Click(Form1.SelfRef.button1);
                WaitFor(() => Form1.SelfRef.button1.Text == "Подключение" && Form1.SelfRef.button1.Enabled);
            }
        }
    }
}
