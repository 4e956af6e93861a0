using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ConfiguratorDGSLight;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConfiguratorDGSLight.Tests
{
    /// <summary>
    /// The device stand-in (stubs/device) on a pty pair, with its log of served requests.
    /// </summary>
    public sealed class Device : IDisposable
    {
        public const string PORT = "/dev/ttyS8";
        public static readonly string Stubs = Path.Combine(Root(), "stubs", "device");

        /// <summary>The text of the current-layout register file, for a test to change a few registers in.</summary>
        public static string Current => File.ReadAllText(Path.Combine(Stubs, "dgs-current.txt"));
        private readonly Process socat, slave;
        private readonly string log = Path.GetTempFileName();

        static string Root()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>registers: the name of a register file in stubs/device, or the text of one.</summary>
        public Device(string registers = "dgs-current.txt", int address = 1)
        {
            string file = Path.Combine(Stubs, registers);
            if (!File.Exists(file)) File.WriteAllText(file = Path.GetTempFileName(), registers);
            string end = "/tmp/dgs-test-" + Process.GetCurrentProcess().Id;
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={PORT} pty,raw,echo=0,link={end}") { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(PORT) && File.Exists(end)); i++) Thread.Sleep(50);
            slave = Process.Start(new ProcessStartInfo("sh", $"-c \"exec python3 -u '{Stubs}/dgs_device.py' {end} '{file}' --address {address} > {log}\"") { UseShellExecute = false });
            for (int i = 0; i < 100 && new FileInfo(log).Length == 0; i++) Thread.Sleep(50);
        }

        public string[] Log()
        {
            using (var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(stream).ReadToEnd().Split('\n');
        }

        /// <summary>Every value written to holding register reg, in order, from requests to slave.</summary>
        public List<int> Writes(int reg, int slave = 1)
        {
            var values = new List<int>();
            foreach (string line in Log())
            {
                string[] w = line.Split(' ');
                if (w.Length < 8 || w[4] != "write" || w[1] != slave.ToString()) continue;
                int start = int.Parse(w[6]);
                if (reg >= start && reg - start < w.Length - 8) values.Add(int.Parse(w[8 + reg - start]));
            }
            return values;
        }

        public int? Last(int reg, int slave = 1)
        {
            var values = Writes(reg, slave);
            return values.Count == 0 ? (int?)null : values.Last();
        }

        public void Stop()
        {
            foreach (Process p in new[] { slave, socat })
                if (!p.HasExited) { p.Kill(); p.WaitForExit(); }
        }

        public void Dispose()
        {
            Stop();
            for (int i = 0; i < 40 && File.Exists(PORT); i++) Thread.Sleep(50);
        }
    }

    /// <summary>
    /// Drives the program's own windows: the main window made as Program.Main makes it, clicks,
    /// and a message loop pumped until what a test waits for shows.
    /// </summary>
    public static class UI
    {
        public static FormMainView MainWindow(bool service = false)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            Program.IS_RUNNING = false;
            Program.fWindow_Main = new FormMainView();
            // Service mode sits behind the licence check: a test sets the public flag itself.
            if (service)
            {
                Program.fWindow_Main.FLAG_ZENTARIA_USER = true;
                Call(Program.fWindow_Main, "CreateTables");
            }
            Program.fWindow_Main.updateAdminMode();
            Program.fWindow_Main.Show();
            return Program.fWindow_Main;
        }

        public static void SavePort(string name = Device.PORT, byte address = 1)
        {
            var settings = new Utils.structComSettings(1) { sName = name, iAddress = address };
            Assert.True(Utils.saveComSettings(settings));
        }

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                args.Select(a => a.GetType()).ToArray(), null).Invoke(form, args);
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        public static string Text(object form, string control)
        {
            return Get<object>(form, control) is ToolStripItem item ? item.Text : Get<Control>(form, control).Text;
        }

        public static bool Pump(Func<bool> done, int milliseconds = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(10);
            }
            return false;
        }

        /// <summary>Runs action, then pumps until the configuration has been read and shown again.</summary>
        public static void Reread(FormMainView main, System.Action action, int milliseconds = 20000)
        {
            // A job set while the worker is still re-reading would be overwritten by its next step.
            Pump(() => !main.backWork.IsBusy || main.CURRENT_ACTION == FormMainView.eAction.READ_INPUT, 5000);
            int shown = Shown(main);
            action();
            Assert.True(Pump(() => Shown(main) > shown, milliseconds), main.textBox_logs.Text);
        }

        static int Shown(FormMainView main)
        {
            return main.textBox_logs.Text.Split('\n').Count(line => line.Contains("Конфигурационные значения обновлены"));
        }

        /// <summary>Start on the main window, pumped until the values have been read and shown.</summary>
        public static FormMainView Connect(bool service = false)
        {
            FormMainView main = MainWindow(service);
            Reread(main, () => Click(main, "tb_start_Click"));
            return main;
        }

        /// <summary>
        /// Runs action while a timer closes each modal window it opens (message boxes, dialogs),
        /// noting their titles in shown.
        /// </summary>
        public static void CloseDialogs(List<string> shown, System.Action action)
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                if (waiting > 0) return;
                foreach (Form form in Application.OpenForms.Cast<Form>().Except(before).ToArray())
                    if (form.Modal) { shown.Add(form.Text); form.Close(); }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>InDialog calls still waiting for their dialog, which CloseDialogs leaves to them.</summary>
        static int waiting;

        /// <summary>
        /// Runs open, which shows a modal dialog, and script inside the dialog's message loop;
        /// then the dialog is closed and open returns.
        /// </summary>
        public static void InDialog(System.Action open, System.Action<Form> script)
        {
            Exception error = null;
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().Except(before).FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                waiting--;
                try { script(dialog); }
                catch (Exception ex) { error = ex; }
                dialog.Close();
            };
            waiting++;
            timer.Start();
            open();
            if (timer.Enabled) waiting--;
            timer.Dispose();
            if (error != null) throw new Exception("in the dialog", error);
        }

        /// <summary>
        /// Runs open, which shows a file dialog, and chooses path in it; returns the name the
        /// dialog proposed.
        /// </summary>
        public static string ChooseFile(System.Action open, string path)
        {
            string proposed = null;
            InDialog(open, dialog =>
            {
                ComboBox name = dialog.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox));
                proposed = name.Text;
                name.Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
            return proposed;
        }

        public static string Cell(FormMainView main, int row)
        {
            return main.dataGridView1.Rows[row].Cells[1].Value.ToString();
        }

        /// <summary>The stand-in started from registers, the main window connected to it, body run, all closed.</summary>
        public static void WithDevice(bool service, System.Action<FormMainView, Device> body, string registers = "dgs-current.txt")
        {
            using (var device = new Device(registers))
            {
                SavePort();
                FormMainView main = Connect(service);
                try { body(main, device); }
                finally { Close(main); }
            }
        }

        /// <summary>Stop, and the main window closed, so the next test starts from a new one.</summary>
        public static void Close(FormMainView main)
        {
            Program.IS_RUNNING = false;
            bool stopped = Pump(() => !main.backWork.IsBusy, 30000);
            main.Dispose();
            Assert.True(stopped, "the worker did not stop");
        }
    }
}
