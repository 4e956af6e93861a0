/*
 * Drives the write and service commands of the main window through their click and key handlers,
 * against a device whose registers come from a text description. The checks look at which holding
 * registers were written, and how often, and at what the window shows once it has read them back.
 * Tests that need a different firmware or layout edit single lines of Device.Current, such as
 * input 259 for the version and input 260 for the build, or they pass a register file name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ConfiguratorDGSLight;
using Xunit;

namespace ConfiguratorDGSLight.Tests
{
    /// <summary>The write and service jobs of the main window, each from its button to the stand-in and back.</summary>
    public class MainWindowJobsTests
    {
        [Fact]
        public void RefreshReadsTheConfigurationAgain()
        {
            UI.WithDevice(false, (main, device) =>
            {
                // Full reads of the 48 holding registers from address 0 are counted before the
                // click, so the check below needs a new read and cannot pass on the read made when
                // the window opened.
                int reads = device.Log().Count(l => l.Contains("read holding 0 count 48"));
                UI.Reread(main, () => UI.Click(main, "tb_refresh_Click"));
                Assert.True(device.Log().Count(l => l.Contains("read holding 0 count 48")) > reads);
            });
        }

        [Fact]
        public void WriteConnectionSettingsAndBle()
        {
            UI.WithDevice(false, (main, device) =>
            {
                // Speed index 4, BLE index 1 and the invalid serial 12a are submitted together:
                // the serial is refused with a log message, while the connection and BLE values
                // are still written.
                UI.Get<ComboBox>(main, "COM_comboBox_portspeed").SelectedIndex = 4;
                UI.Get<ComboBox>(main, "cbBle").SelectedIndex = 1;
                UI.Get<TextBox>(main, "Lite_textBox_serial").Text = "12a";
                UI.Reread(main, () => UI.Click(main, "btn_write_connections_Click"));
                // Register 3 must receive exactly one write, of 128, for the whole connection
                // write.
                Assert.Equal(new List<int> { 128 }, device.Writes(3));
                Assert.Equal(0x0401, device.Last(1));
                Assert.Equal(304 | 0x8000, device.Last(4));
                // After the read-back the combo boxes hold the chosen indexes again, which shows
                // the written values decode into the same selections.
                Assert.Equal(4, UI.Get<ComboBox>(main, "COM_comboBox_portspeed").SelectedIndex);
                Assert.Equal(1, UI.Get<ComboBox>(main, "cbBle").SelectedIndex);
                Assert.Contains("Некорректный серийный номер: 12a", main.textBox_logs.Text);
            });
            // Firmware above 4 (mod2): the second stop-bit entry is code 2 in bits 6-7 of the port byte.
            string mod2 = Device.Current.Replace("input 259 517", "input 259 1025").Replace("holding 1 769", "holding 1 33537");
            // This second run uses firmware 1025 and holding 1 at 33537 with its top bit set.
            // Nothing is changed before writing, so register 1 must come back as 33537 and the
            // stop-bit code must survive the read and the write.
            UI.WithDevice(false, (main, device) =>
            {
                Assert.Equal(1, UI.Get<ComboBox>(main, "COM_comboBox_sbits").SelectedIndex);
                UI.Reread(main, () => UI.Click(main, "btn_write_connections_Click"));
                Assert.Equal(33537, device.Last(1));
            }, mod2);
        }

        [Fact]
        public void WriteParameters()
        {
            UI.WithDevice(false, (main, device) =>
            {
                // Both values are stored in tenths: limit 30 goes to register 7 as 300, and the 20
                // mA point 90 goes to register 113 as 900.
                UI.Get<NumericUpDown>(main, "Lite_numericUpDown_limit1").Value = 30;
                UI.Get<NumericUpDown>(main, "Lite_numericUpDown_point_20mA").Value = 90;
                UI.Reread(main, () => UI.Click(main, "btn_write_param_Click"));
                Assert.Equal(300, device.Last(7));
                Assert.Equal(33168, device.Last(8));
                Assert.Equal(900, device.Last(113));
                Assert.Equal(256, device.Last(117));
                // Register 17 must get exactly one write, of 404, and not one write per changed
                // control.
                Assert.Equal(new List<int> { 404 }, device.Writes(17));
                Assert.Equal(30, UI.Get<NumericUpDown>(main, "Lite_numericUpDown_limit1").Value);
            });
        }

        /// <summary>
        /// Firmware is input 259 as major times 256 plus minor, with input 260 as the build, so 259
        /// is 1.3, 261 is 1.5 and 1024 is 4.0.
        /// </summary>
        [Theory]
        [InlineData(259, 1, false, false)]   // firmware 1.3.1: below 1.0572, no unit mode; below 1.3.144, no measured range
        [InlineData(261, 72, true, true)]    // firmware 1.5.72: the lower bound of the unit mode
        [InlineData(1024, 0, false, true)]   // firmware 4.0: neither block
        public void ParameterBlocksWrittenByFirmwareVersion(int version, int build, bool unitMode, bool rangeShown)
        {
            string registers = Device.Current
                .Replace("input 259 517", "input 259 " + version).Replace("input 260 12", "input 260 " + build);
            UI.WithDevice(false, (main, device) =>
            {
                UI.Reread(main, () => UI.Click(main, "btn_write_param_Click"));
                // The register text holds 200 in register 7, so the untouched threshold of 20 is
                // written back as 200 whatever the version.
                Assert.Equal(200, device.Last(7));
                // Register 113 is written only below version 1024. In the 1024 case that block is
                // skipped even though the range row is still shown.
                Assert.Equal(version < 1024, device.Last(113) != null);
                Assert.Equal(unitMode, device.Last(117) != null);
                Assert.Equal(unitMode, UI.Get<GroupBox>(main, "groupBox_Unit").Visible);
                // Grid row 8 holds the measured range, or the unsupported text when the firmware
                // is too old for it.
                Assert.Equal(rangeShown, UI.Cell(main, 8) != "Не поддерживается в этой версии прибора");
            }, registers);
        }

        [Fact]
        public void WriteSerialOnlyInServiceMode()
        {
            UI.WithDevice(true, (main, device) =>
            {
                UI.Get<TextBox>(main, "Lite_textBox_serial").Text = "123456";
                UI.Reread(main, () => UI.Click(main, "btn_write_serial_Click"));
                // Serial 123456 equals 1 × 65536 + 57920, so it is split into the high word 1 in
                // register 20 and the low word 57920 in register 21, and then register 12 gets
                // 0xB0A0.
                Assert.Equal(1, device.Last(20));
                Assert.Equal(57920, device.Last(21));
                Assert.Equal(0xB0A0, device.Last(12));
                Assert.Equal("123456", UI.Text(main, "Lite_textBox_serial"));
            });
            UI.WithDevice(false, (main, device) =>
            {
                UI.Get<TextBox>(main, "Lite_textBox_serial").Text = "123456";
                UI.Reread(main, () => UI.Click(main, "btn_write_serial_Click"));
                // With false as the first argument, register 20 receives no write at all, and only
                // the log message reports the refusal.
                Assert.Empty(device.Writes(20));
                Assert.Contains("Невозможно записать серийный номер без сервисной учетной записи", main.textBox_logs.Text);
            });
        }

        [Fact]
        public void BroadcastWriteRestoresTheAddress()
        {
            UI.WithDevice(true, (main, device) =>
            {
                UI.Get<NumericUpDown>(main, "Lite_numericUpDown_limit1").Value = 35;
                UI.Reread(main, () => UI.Click(main, "btn_ff_write_Click"));
                // Limit 35 goes out as 350 to slave 0. If the check fails, its message carries the
                // device log and the window log.
                Assert.True(350 == device.Last(7, slave: 0), string.Join("\n", device.Log()) + main.textBox_logs.Text);
                // No write may reach register 7 on the device's own address, and afterwards
                // MODBUS_ADDRESS must be 1 again with the broadcast flag cleared.
                Assert.Empty(device.Writes(7));
                Assert.Equal(1, Program.MODBUS_ADDRESS);
                Assert.False(main.FLAG_BROADCAST_WRITE);
            });
        }

        [Fact]
        public void ChangeModeBothWays()
        {
            UI.WithDevice(true, (main, device) =>
            {
                // The mode button switches to service mode and is relabelled; the service menu
                // item then switches back.
                UI.Reread(main, () => UI.Click(main, "tb_mode_Click"));
                Assert.Equal("В рабочий", UI.Text(main, "tb_mode"));
                UI.Reread(main, () => UI.Click(main, "tbm_service_Click"));
                // Register 3 sees 128 and then 0, in that order, one value for each direction.
                Assert.Equal(new List<int> { 128, 0 }, device.Writes(3));
                Assert.Equal("В сервисный", UI.Text(main, "tb_mode"));
            });
        }

        [Fact]
        public void ResetUidAndRunningHours()
        {
            UI.WithDevice(true, (main, device) =>
            {
                UI.Reread(main, () => UI.Click(main, "tbm_reset_uid_Click"));
                // Resetting the UID writes 31303 to register 12. The running-hours reset writes
                // its secure code there, and register 3 then gets 128.
                Assert.Equal(31303, device.Last(12));
                UI.Reread(main, () => UI.Click(main, "tbm_reset_motohours_Click"));
                Assert.Equal((int)Utils.SecureCode.CODE_MOTOHOURS_RESET, device.Last(12));
                Assert.Equal(128, device.Last(3));
            });
        }

        [Fact]
        public void FactorySettingsSaveAndLoadOnlyInServiceMode()
        {
            UI.WithDevice(true, (main, device) =>
            {
                UI.Reread(main, () => UI.Click(main, "сохранитьЗаводскиеНастройкиToolStripMenuItem_Click"));
                // Saving factory settings writes 43982 to register 12 exactly once.
                Assert.Equal(new List<int> { 43982 }, device.Writes(12));
                UI.Click(main, "загрузитьЗаводскиеНастройкиToolStripMenuItem_Click");
                Assert.Contains("Необходимо активировать сервисный режим", main.textBox_logs.Text);
                // Loading before the mode button is pressed is refused with a log message and adds
                // no write, even though the window was opened with true.
                Assert.Equal(new List<int> { 43982 }, device.Writes(12));
                UI.Reread(main, () => UI.Click(main, "tb_mode_Click"));
                UI.Reread(main, () => UI.Click(main, "загрузитьЗаводскиеНастройкиToolStripMenuItem_Click"));
                // Only after tb_mode does the load go through, ending with 52811 in register 12.
                Assert.Equal(52811, device.Last(12));
            }, "dgs-current.txt");
        }

        [Fact]
        public void WriteHardwareVersionInServiceMode()
        {
            UI.WithDevice(true, (main, device) =>
            {
                UI.Reread(main, () => UI.Click(main, "tb_mode_Click"));
                // Double-clicking the hardware-date label is what shows button1 after service mode
                // is on.
                UI.Click(main, "label_hwdat_DoubleClick");
                Assert.True(UI.Get<Button>(main, "button1").Visible);
                UI.Get<MaskedTextBox>(main, "tbHWdat").Text = "";
                UI.Click(main, "button1_Click_1");
                // The result is ignored: the wait just gives an empty hardware version up to 1000
                // ms to produce an error, and the next line checks that none was logged.
                UI.Pump(() => main.textBox_logs.Text.Contains("Произошла ошибка"), 1000);
                Assert.DoesNotContain("Произошла ошибка", main.textBox_logs.Text);
                UI.Get<MaskedTextBox>(main, "tbHWdat").Text = "10305";
                UI.Click(main, "button1_Click_1");
                Assert.True(UI.Pump(() => main.textBox_logs.Text.Contains("Запись аппаратной версии датчика завершена")));
                Assert.Equal(10305, device.Last(17));
                // Register 12 is written after the hardware version, so the test polls for it
                // instead of checking once.
                Assert.True(UI.Pump(() => device.Last(12) == 44030));
            });
        }

        [Fact]
        public void UnitsAndRangeOfTheSecondModification()
        {
            UI.WithDevice(true, (main, device) =>
            {
                UI.Get<RadioButton>(main, "rbLel").Checked = true;
                UI.Get<NumericUpDown>(main, "nudDiscret").Value = 2;
                UI.Get<NumericUpDown>(main, "nudRange").Value = 50;
                UI.Reread(main, () => UI.Click(main, "button2_Click"));
                // With the LEL unit chosen, discreteness 2 lands in the high byte of register 4,
                // next to the value 3 at bit 4.
                Assert.Equal((2 << 8) | (3 << 4), device.Last(4));
                Assert.Equal(64205, device.Last(12));
                // Range 50 is sent in hundredths as 5000.
                Assert.Equal(5000, device.Last(6));
            });
        }

        [Fact]
        public void DeviceAddressIsCheckedAndApplied()
        {
            using (new Device(address: 9))
            {
                UI.SavePort();
                FormMainView main = UI.MainWindow();
                main.tool_textbox_modbus_id.Text = "300";
                var shown = new List<string>();
                // Address 300 is out of range: one dialog titled Ошибка appears, and the box falls
                // back to the current address 1.
                UI.CloseDialogs(shown, () => UI.Click(main, "tb_modbus_id_save_Click"));
                Assert.Equal(new[] { "Ошибка" }, shown.ToArray());
                Assert.Equal("1", main.tool_textbox_modbus_id.Text);

                main.tool_textbox_modbus_id.Text = "9";
                UI.Reread(main, () => UI.Call(main, "tool_textbox_modbus_id_KeyDown", main, new KeyEventArgs(Keys.Return)));
                Assert.Equal(9, Program.MODBUS_ADDRESS);
                // Address 9, confirmed with Return, becomes the program's address and is also
                // saved in the port settings.
                Assert.Equal((byte)9, Utils.loadComSettings().iAddress);

                // The broadcast address 0 gets no answers: the values stay as they were read.
                main.tool_textbox_modbus_id.Text = "0";
                UI.Call(main, "tool_textbox_modbus_id_KeyDown", main, new KeyEventArgs(Keys.Return));
                // The first Return at address 0 starts background work; it must finish before the
                // second Return, so the two runs do not overlap.
                Assert.True(UI.Pump(() => !main.backWork.IsBusy));
                UI.Reread(main, () => UI.Call(main, "tool_textbox_modbus_id_KeyDown", main, new KeyEventArgs(Keys.Return)));
                Assert.DoesNotContain("Произошла ошибка", main.textBox_logs.Text);
                UI.Close(main);
            }
        }

        [Fact]
        public void ClearTheLog()
        {
            FormMainView main = UI.MainWindow();
            // A message is logged first, so the clear handler has text to remove.
            Program.printLog("Сообщение", 0);
            UI.Click(main, "ctx_menu_clear_Click");
            Assert.Equal("", main.textBox_logs.Text);
            UI.Close(main);
        }
    }
}
