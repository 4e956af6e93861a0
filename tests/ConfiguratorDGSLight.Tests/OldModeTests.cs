/*
 * Runs the start command against devices described by the older register files, dgs-mod1.txt and
 * dgs-mod2.txt, which opens the OldMode form from the main window. Each test reads values from
 * that form's grid by parameter name, sets its numeric and combo controls, and presses its
 * buttons. It then checks the registers written to the device. WithOldDevice owns the device and
 * both windows for one test, and disposes of them even when an assertion fails.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ConfiguratorDGSLight;
using Xunit;

namespace ConfiguratorDGSLight.Tests
{
    /// <summary>Start finding an older device opens OldMode, which reads and writes it through DGSDevice.</summary>
    public class OldModeTests
    {
        static void WithOldDevice(string registers, System.Action<OldMode, Device> body)
        {
            using (var device = new Device(registers))
            {
                UI.SavePort();
                FormMainView main = UI.MainWindow();
                // The start click must show the OldMode form and leave the main window's
                // background worker idle, so only the form talks to the device.
                UI.Click(main, "tb_start_Click");
                Assert.True(main.formOldMode.Visible);
                Assert.False(main.backWork.IsBusy);
                // The form is disposed before the main window is closed, and both happen in
                // finally so a failed assertion does not leave windows open for later tests.
                try { body(main.formOldMode, device); }
                finally { main.formOldMode.Dispose(); UI.Close(main); }
            }
        }

        static string Value(OldMode form, string name)
        {
            var grid = UI.Get<DataGridView>(form, "grid_values");
            // Returns the second cell of the first row whose first cell equals the Russian
            // parameter name; First throws if no row has that name.
            return grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == name).Cells[1].Value.ToString();
        }

        static void Press(OldMode form, string button)
        {
            UI.Get<Button>(form, button).PerformClick();
        }

        [Fact]
        public void FirstModificationReadWriteAndCalibrate()
        {
            WithOldDevice("dgs-mod1.txt", (form, device) =>
            {
                // The mod1 register file must be detected as the old first modification before any
                // grid values are checked.
                Assert.Equal(Program.typesDGS.DGS_mod1_old, Program.TypeDGS);
                Assert.Equal("СxНy", Value(form, "Газ"));
                Assert.Equal("12,5", Value(form, "Концентрация"));
                Assert.Equal("%НКПР", Value(form, "Единицы измерения"));
                Assert.Equal("7777", Value(form, "Заводской номер"));
                Assert.Equal("1.03.7", Value(form, "Версия ПО"));
                Assert.Equal("5 / 3", Value(form, "Гистерезис 1 / 2"));
                // The network row lists address, speed, parity and stop bits in that order.
                Assert.Equal("1, 4, 0, 1", Value(form, "Сеть (адрес, скорость, четность, стоп)"));

                UI.Get<NumericUpDown>(form, "num_limit1").Value = 300;
                UI.Get<NumericUpDown>(form, "num_delay2").Value = 30;
                Press(form, "btn_write_param");
                // In this form limit 300 goes to register 7 unscaled, unlike the tenths used by
                // the main window.
                Assert.Equal(300, device.Last(7));
                // Delay 2 of 30 goes into the high byte of register 10, and the 10 already in its
                // low byte is kept: 10 + 7680 = 7690.
                Assert.Equal(10 + (30 << 8), device.Last(10));
                Assert.Equal(500, device.Last(14));
                Assert.Equal("300", Value(form, "Порог 1"));

                UI.Get<NumericUpDown>(form, "num_parity").Value = 2;
                Press(form, "btn_write_net");
                // Parity 2 is placed at bit 4, while the other fields of register 1, 1 << 8 and 3,
                // stay as they were read.
                Assert.Equal((1 << 8) | 3 | (2 << 4), device.Last(1));

                UI.Get<ComboBox>(form, "cb_calib_code").SelectedIndex = 1;
                Press(form, "btn_calib");
                // Calibration choice 1 sends the gas-concentration secure code to register 12, and
                // register 3 then gets 128.
                Assert.Equal((int)Utils.SecureCode.CODE_CALIB_GAS_CONC, device.Last(12));
                Assert.Equal(128, device.Last(3));
            });
        }

        [Fact]
        public void SecondModificationReadWriteAndImitate()
        {
            WithOldDevice("dgs-mod2.txt", (form, device) =>
            {
                // The mod2 file is detected as the old second modification, and its grid also
                // carries temperature and running hours.
                Assert.Equal(Program.typesDGS.DGS_mod2_old, Program.TypeDGS);
                Assert.Equal("СН4", Value(form, "Газ"));
                Assert.Equal("1,25", Value(form, "Концентрация"));
                Assert.Equal("23,45", Value(form, "Температура"));
                Assert.Equal("4321", Value(form, "Заводской номер"));
                Assert.Equal("1500", Value(form, "Наработка, ч"));

                UI.Get<NumericUpDown>(form, "num_limit2").Value = 222;
                Press(form, "btn_write_param");
                // One parameter write sends exactly one value, 500, to register 4, along with
                // limit 2 of 222 in register 9.
                Assert.Equal(new List<int> { 500 }, device.Writes(4));
                Assert.Equal(222, device.Last(9));
                Assert.Equal(250, device.Last(7));

                UI.Get<NumericUpDown>(form, "num_address").Value = 3;
                Press(form, "btn_write_net");
                // Address 3 goes into the high byte of register 0, and the low byte 0x44 is kept.
                Assert.Equal((3 << 8) | 0x44, device.Last(0));

                UI.Get<NumericUpDown>(form, "num_gaz").Value = 77;
                Press(form, "btn_imitate_on");
                // Turning imitation on sets bit 10 of register 20 and puts gas value 77 in
                // register 21; turning it off writes 0 to register 20.
                Assert.Equal(1 << 10, device.Last(20));
                Assert.Equal(77, device.Last(21));
                Press(form, "btn_imitate_off");
                Assert.Equal(0, device.Last(20));
            });
        }

        [Fact]
        public void NoAnswerIsReported()
        {
            WithOldDevice("dgs-mod2.txt", (form, device) =>
            {
                // The device is stopped before the read, so the status label must report no answer
                // instead of showing old values.
                device.Stop();
                Press(form, "btn_read");
                Assert.StartsWith("Чтение: нет ответа от прибора", UI.Text(form, "label_status"));
            });
        }
    }
}
