/*
 * Saves a device's configuration to a .smartdgs passport file through the save menu, then uses
 * that file in three ways. It is opened without a device, where the window shows the saved values
 * and refresh is off. It is written into a device whose thresholds differ. The failure paths are
 * also checked: a cancelled save, a locked file, a typed path and a device that does not answer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ConfiguratorDGSLight;
using Xunit;

namespace ConfiguratorDGSLight.Tests
{
    /// <summary>Passport files: saved from the device, opened offline, written into a device.</summary>
    public class PassportTests
    {
        static string SavePassport()
        {
            // A GUID in the name gives every call its own temporary file, so tests never share a
            // passport.
            string path = Path.Combine(Path.GetTempPath(), "passport-" + System.Guid.NewGuid() + ".smartdgs");
            UI.WithDevice(true, (main, device) =>
            {
                string proposed = UI.ChooseFile(() => UI.Click(main, "tbmi_config_save_Click"), path);
                // The proposed name starts with Passport_ and the serial 12345 read from the
                // device.
                Assert.StartsWith("Passport_12345_", proposed);
            });
            Assert.True(File.Exists(path));
            return path;
        }

        [Fact]
        public void SavedPassportOpensOfflineWithTheSameValues()
        {
            string path = SavePassport();
            // The configuration is reset before opening, so values left over from the saving run
            // cannot satisfy the checks below.
            Program.hDgsConfig = new Utils.structDgsConfig(1);
            FormMainView main = UI.MainWindow(service: true);
            UI.ChooseFile(() => UI.Click(main, "tb_open_offline_Click"), path);
            Assert.Equal("12345", UI.Text(main, "Lite_textBox_serial"));
            Assert.Equal(20, UI.Get<NumericUpDown>(main, "Lite_numericUpDown_limit1").Value);
            // Grid row 2 shows 2.5.12: version 517 in input 259 is 2 × 256 + 5, and the build 12
            // comes from input 260.
            Assert.Equal("2.5.12", UI.Cell(main, 2));
            // Offline the refresh button is disabled, while the additional menu stays enabled.
            Assert.False(UI.Get<ToolStripButton>(main, "tb_refresh").Enabled);
            Assert.True(UI.Get<ToolStripMenuItem>(main, "tbm_additional").Enabled);
            UI.Close(main);
        }

        [Fact]
        public void SaveCancelledAndUnreadableFileAreReported()
        {
            UI.WithDevice(false, (main, device) =>
            {
                var shown = new List<string>();
                UI.CloseDialogs(shown, () => UI.InDialog(() => UI.Click(main, "tbmi_config_save_Click"),
                    dialog => dialog.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick()));
                // Cancelling the save dialog leads to exactly one message, and its title is empty.
                Assert.Equal(new[] { "" }, shown.ToArray());
            });
            string path = Path.GetTempFileName();
            FormMainView offline = UI.MainWindow();
            // The file is held open with FileShare.None so the program cannot read it; exactly one
            // message must appear, and the start button stays enabled afterwards.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                var shown = new List<string>();
                UI.CloseDialogs(shown, () => UI.ChooseFile(() => UI.Click(offline, "tb_open_offline_Click"), path));
                Assert.Single(shown);
            }
            Assert.True(UI.Get<ToolStripButton>(offline, "tb_start").Enabled);
            UI.Close(offline);
        }

        /// <summary>Text typed into a box as keys, one character message each.</summary>
        static void Type(TextBox box, string text)
        {
            // 0x0102 is the Windows WM_CHAR message. Calling the protected WndProc directly makes
            // each character go through the box's own key handling instead of a plain assignment
            // to Text.
            MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            box.Focus();
            foreach (char c in text)
                wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
        }

        [Fact]
        public void PassportWrittenIntoAnotherDevice()
        {
            string path = SavePassport();
            // The other device holds 100 in register 7 and 60 in register 11, so limit 1 reads 10
            // before loading, and the passport's 200 and 30 must replace both.
            string other = Device.Current
                .Replace("holding 7 200", "holding 7 100").Replace("holding 11 30", "holding 11 60");
            UI.WithDevice(false, (main, device) =>
            {
                Assert.Equal(10, UI.Get<NumericUpDown>(main, "Lite_numericUpDown_limit1").Value);
                UI.Reread(main, () => UI.InDialog(() => UI.Click(main, "tbmi_config_load_Click"), load =>
                {
                    var shown = new List<string>();
                    // A path typed without opening a file is no configuration to write.
                    Type(UI.Get<TextBox>(load, "tbox_path"), "abc");
                    UI.CloseDialogs(shown, () => UI.Click(load, "btn_write_Click"));
                    Assert.Equal(new[] { "" }, shown.ToArray());
                    // Once the passport is opened through the dialog, the path box shows the file
                    // and the inputs grid shows its values.
                    UI.ChooseFile(() => UI.Click(load, "btn_open_Click"), path);
                    Assert.Equal(path, UI.Text(load, "tbox_path"));
                    Assert.Equal("4000", UI.Get<DataGridView>(load, "dataGridView_inputs").Rows[7].Cells[1].Value.ToString());
                    UI.CloseDialogs(shown, () =>
                    {
                        UI.Click(load, "btn_write_Click");
                        // The write to the device runs in the background, so the messages are
                        // polled until two have appeared; the second, Выполнено, marks the end.
                        Assert.True(UI.Pump(() => shown.Count == 2));
                    });
                    Assert.Equal("Выполнено", shown[1]);
                }));
                Assert.Equal(200, device.Last(7));
                Assert.Equal(30, device.Last(11));
                Assert.Equal(128, device.Last(3));
                // After the read-back, the main window shows limit 1 as 20, the value taken from
                // the passport.
                Assert.Equal(20, UI.Get<NumericUpDown>(main, "Lite_numericUpDown_limit1").Value);

                // A device that does not answer is reported, not written.
                device.Stop();
                UI.InDialog(() => UI.Click(main, "tbmi_config_load_Click"), load =>
                {
                    UI.ChooseFile(() => UI.Click(load, "btn_open_Click"), path);
                    var shown = new List<string>();
                    UI.CloseDialogs(shown, () =>
                    {
                        UI.Click(load, "btn_write_Click");
                        // A device that does not answer only fails after the exchange times out,
                        // hence the long wait of 20000 ms for the single Ошибка message.
                        Assert.True(UI.Pump(() => shown.Count == 1, 20000));
                    });
                    Assert.Equal("Ошибка", shown[0]);
                });
            }, other);
        }
    }
}
