/*
 * Drives the calibration dialog against the test device. Each test presses buttons in order and
 * waits for each step's worker to enable the next control. It then checks the values the device
 * logged for each holding register. Calibrate opens the dialog inside Reread, so the main window
 * must also read and show its configuration again once the dialog closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ConfiguratorDGSLight;
using Xunit;

namespace ConfiguratorDGSLight.Tests
{
    /// <summary>The calibration dialog driving the main window's worker against the stand-in.</summary>
    public class CalibrationTests
    {
        /// <summary>
        /// service picks the main window's mode, and registers is either a file name in
        /// stubs/device or the register text itself.
        /// </summary>
        static void Calibrate(bool service, System.Action<FormMainView, Device, FormCalibrate> steps, string registers = "dgs-current.txt")
        {
            UI.WithDevice(service, (main, device) =>
                UI.Reread(main, () => UI.InDialog(() => UI.Click(main, "tb_calibrate_Click"),
                    dialog => steps(main, device, (FormCalibrate)dialog))), registers);
        }

        /// <summary>
        /// Waits for button to be enabled, clicks it, then waits up to 20 s for enabledAfter to be
        /// enabled. That enabling marks the end of the work the click started, and a timeout fails
        /// with the control's name.
        /// </summary>
        static void Press(FormCalibrate dialog, string button, string enabledAfter)
        {
            Assert.True(UI.Pump(() => UI.Get<Button>(dialog, button).Enabled), button);
            UI.Get<Button>(dialog, button).PerformClick();
            Assert.True(UI.Pump(() => UI.Get<Control>(dialog, enabledAfter).Enabled, 20000), enabledAfter);
        }

        [Fact]
        public void CurrentOutputCalibrationAt4And20mA()
        {
            Calibrate(false, (main, device, dialog) =>
            {
                Press(dialog, "btn_calib_4mA", "btn_save_current");
                UI.Get<NumericUpDown>(dialog, "num_current").Value = 4.05m;
                Press(dialog, "btn_save_current", "btn_test_cancel");
                // Writes lists every logged value in order, so these lists also fix how many
                // writes each step makes. 405 is the entered 4.05 mA in hundredths.
                Assert.Equal(new List<int> { 21808, 29332, 0, 13621 }, device.Writes(12));
                Assert.Equal(new List<int> { 405, 400 }, device.Writes(17));
                Press(dialog, "btn_test_cancel", "btn_calib_20mA");
                // Cancelling the test writes 0 to registers 12 and 3.
                Assert.Equal(0, device.Last(12));
                Assert.Equal(0, device.Last(3));

                Press(dialog, "btn_calib_20mA", "btn_save_current");
                UI.Get<NumericUpDown>(dialog, "num_current").Value = 19.9m;
                Press(dialog, "btn_save_current", "btn_test_cancel");
                // The 20 mA pass appends to the same log, so register 17 now holds both passes,
                // with 1990 for the entered 19.9.
                Assert.Equal(new List<int> { 405, 400, 1990, 2000 }, device.Writes(17));
                Assert.Equal(21955, device.Writes(12)[5]);
            });
        }

        [Fact]
        public void OutputTestAtXmAAndCancel()
        {
            Calibrate(false, (main, device, dialog) =>
            {
                UI.Get<NumericUpDown>(dialog, "num_test_current").Value = 12.3m;
                Press(dialog, "btn_test_XmA", "btn_test_cancel");
                // 12.3 mA goes out as 1230. The status shows a comma because the main window runs
                // under the ru-RU culture.
                Assert.Equal(1230, device.Last(17));
                Assert.Equal(13621, device.Last(12));
                Assert.Equal("Тестирование выхода 12,3 мА", dialog.label_status.Text);
                Press(dialog, "btn_test_cancel", "btn_test_XmA");
                Assert.Equal(new List<int> { 13621, 0 }, device.Writes(12));
            });
        }

        [Fact]
        public void ConcentrationCalibrationAtDiscreteness2()
        {
            // Only the high byte of holding register 4 and of input register 351 changes, from 1
            // to 2, which gives the layout the test name calls discreteness 2.
            string registers = Device.Current
                .Replace("holding 4 304", "holding 4 560").Replace("input 351 259", "input 351 515");
            Calibrate(false, (main, device, dialog) =>
            {
                UI.Get<NumericUpDown>(dialog, "num_conc").Value = 1.15m;
                Press(dialog, "btn_conc_start", "btn_conc_stop");
                Press(dialog, "btn_conc_stop", "btn_conc_start");
                // The entered 1.15 is written to register 13 as 115.
                Assert.Equal(115, device.Last(13));
                Assert.Equal(new List<int> { 25796, 29332, 0 }, device.Writes(12));
                Assert.Equal("Калибровка концентрации завершена", dialog.label_status.Text);
            }, registers);
        }

        [Fact]
        public void ZeroCalibration()
        {
            Calibrate(false, (main, device, dialog) =>
            {
                Press(dialog, "btn_zero_start", "btn_zero_stop");
                Press(dialog, "btn_zero_stop", "btn_zero_start");
                Assert.Equal(0, device.Last(13));
                Assert.Equal(new List<int> { 6237, 29332, 0 }, device.Writes(12));
            });
        }

        [Fact]
        public void BroadcastCalibrationRestoresTheAddress()
        {
            Calibrate(false, (main, device, dialog) =>
            {
                UI.Get<CheckBox>(dialog, "chk_broadcast").Checked = true;
                Press(dialog, "btn_zero_start", "btn_zero_stop");
                // While a broadcast calibration runs, the program's Modbus address is 0, and the
                // device log shows at least three polls of slave 0.
                Assert.Equal(0, Program.MODBUS_ADDRESS);
                Assert.True(UI.Pump(() => device.Log().Count(l => l.StartsWith("addr 0 fc 4")) >= 3));
                Press(dialog, "btn_zero_stop", "btn_zero_start");
                // The calibration writes are logged under slave 0 only. Afterwards the address is
                // back to 1 and no error text reached the main log.
                Assert.Equal(new List<int> { 6237, 29332, 0 }, device.Writes(12, slave: 0));
                Assert.Empty(device.Writes(12));
                Assert.Equal(1, Program.MODBUS_ADDRESS);
                Assert.DoesNotContain("Произошла ошибка", main.textBox_logs.Text);
            });
        }
    }
}
