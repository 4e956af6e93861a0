/*
 * Moves a gas detector's configuration between the shared structures Program.hDgsConfig and
 * Program.hSensor and the form's controls, and manages which toolbar items and panels are usable
 * in each connection state. UpdateConfigVals unpacks the packed registers (discreteness bits, port
 * byte, limit direction bit, byte pairs, hundredths) into scaled display values, and writeConfig
 * applies the inverse scaling and packing to build a new structDgsConfig, so any change to one
 * must be mirrored in the other. checkFields_Params only checks that the numeric fields parse
 * before a write. The click handlers do not talk to the device themselves: they lock the interface
 * and set CURRENT_ACTION to hand the work off. changeServerStatus, lockInterface and
 * updateAdminMode together decide what is enabled or visible, and their call order matters because
 * later calls override earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.IO.Ports;
using System.Xml.Serialization;
using ConfiguratorDGSLight.Properties;

namespace ConfiguratorDGSLight
{
    public partial class FormMainView : Form
    {
        /// <summary>
        /// Обновление конфигурационных значений
        /// </summary>
        private void UpdateConfigVals()
        {
            // Any exception here is logged with its stack trace and not rethrown. Controls filled
            // before the failure keep their new values. One example is a NumericUpDown.Value
            // outside the control's Minimum/Maximum, which throws ArgumentOutOfRangeException.
            try
            {   // Проверка - запрет изменения нуля т.20 мА
                // getBit reads one bit of the device's feature-disable mask. This method only
                // disables the 20 mA point field and hides top_tok; it never re-enables or shows
                // them when the bit is clear.
                if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (byte)Utils.eFeatures.FEATURE_P20_MANUAL) == 1)
                {   // Окошко точка 20 мА - недоступно
                    Lite_numericUpDown_point_20mA.Enabled = false;
                    top_tok.Visible = false;
                }
                if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (byte)Utils.eFeatures.FEATURE_CHANGE_MODE) == 1)
                {   // Запрет смены режима

                }
                // Вычисление множителей для дискретности согласно типу сенсора
                float gas_multi = 0;
                // This first holds an exponent and is turned into a power of ten further down.
                // Until then it must not be used as a divisor.
                float discret_sens_multi = 0;
                // Bits 8-9 of the sensor's Diskret word give 0..3 decimal places. For example,
                // Diskret 0x0214 gives (0x0200 >> 8) = 2, which becomes 100 after Math.Pow.
                discret_sens_multi = ((Program.hSensor.Diskret & 0x0300) >> 8); // Дискретность датчика texsens
                // Takes element [1] of BitConverter's byte array. On a little-endian machine this
                // is the high byte of Input_Sensor_Type, which holds the sensor type code.
                byte typesens = BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[1];
                // For the Мипекс and Динамент sensor types the correction-table tab is hidden. For
                // every other type it is shown again, so the tab follows each reload.
                if (typesens == (byte)Utils.eSensorType.Мипекс || typesens == (byte)Utils.eSensorType.Динамент)
                { // Инжект - с управляющего устройства запрет на отоборажение лишнего таба в приборе = УСТАРЕЛО
                    tbm_correct_table.Visible = false;
                }
                else
                {
                    tbm_correct_table.Visible = true;
                }
                // The device's own discreteness is bits 8-9 of Config_Settings. For example,
                // Config_Settings 0x0120 gives 1, which selects gas_multi 10 and one decimal
                // place.
                int discret = (Program.hDgsConfig.Config_Settings & 0x300) >> 8;
                nudDiscret.Value = discret;
                switch (discret)
                {
                    // Each case sets gas_multi to 10^discret and every gas-concentration field to
                    // the same number of decimal places. A raw register divided by gas_multi then
                    // shows exactly at that precision, for example raw 125 with discret 1 shows as
                    // 12.5.
                    case 0:
                        gas_multi = 1;
                        Lite_numericUpDown_limit1.DecimalPlaces = 0;
                        Lite_numericUpDown_limit2.DecimalPlaces = 0;
                        Lite_numericUpDown_hist1.DecimalPlaces = 0;
                        Lite_numericUpDown_hist2.DecimalPlaces = 0;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 0;
                        Lite_numericUpDown_point_20mA.DecimalPlaces = 0;
                        nudRange.DecimalPlaces = 0;
                        break;
                    case 1:
                        gas_multi = 10;
                        Lite_numericUpDown_limit1.DecimalPlaces = 1;
                        Lite_numericUpDown_limit2.DecimalPlaces = 1;
                        Lite_numericUpDown_hist1.DecimalPlaces = 1;
                        Lite_numericUpDown_hist2.DecimalPlaces = 1;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 1;
                        Lite_numericUpDown_point_20mA.DecimalPlaces = 1;
                        nudRange.DecimalPlaces = 1;
                        break;
                    case 2:
                        gas_multi = 100;
                        Lite_numericUpDown_limit1.DecimalPlaces = 2;
                        Lite_numericUpDown_limit2.DecimalPlaces = 2;
                        Lite_numericUpDown_hist1.DecimalPlaces = 2;
                        Lite_numericUpDown_hist2.DecimalPlaces = 2;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 2;
                        Lite_numericUpDown_point_20mA.DecimalPlaces = 2;
                        nudRange.DecimalPlaces = 2;
                        break;
                    case 3:
                        gas_multi = 1000;
                        Lite_numericUpDown_limit1.DecimalPlaces = 3;
                        Lite_numericUpDown_limit2.DecimalPlaces = 3;
                        Lite_numericUpDown_hist1.DecimalPlaces = 3;
                        Lite_numericUpDown_hist2.DecimalPlaces = 3;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 3;
                        Lite_numericUpDown_point_20mA.DecimalPlaces = 3;
                        nudRange.DecimalPlaces = 3;
                        break;
                    default:
                        {
                            MessageBox.Show("Ошибка. Некорректно указан множитель дискретности (" + ((Program.hDgsConfig.Config_Settings & 0x300) >> 8).ToString() + "). Это значение может принимать только 0, 1, 2, 3 ",
                                "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            gas_multi = -1;
                            break;
                        }
                }
                // In mod2 the magnet calibration concentration uses the device discretness,
                // otherwise the sensor's. This choice must match the divisor of its value below
                // and the multiplier in writeConfig.
                if (mod2) Lite_numericUpDown_MagCalib.DecimalPlaces = (Program.hDgsConfig.Config_Settings & 0x300) >> 8; // для влк дискретность
                else
                Lite_numericUpDown_MagCalib.DecimalPlaces = (Program.hSensor.Diskret & 0x0300) >> 8; // Для магнитки дискретность условно
                // Converts the sensor exponent to its multiplier. It is used only as the
                // magnet-calibration divisor outside mod2.
                discret_sens_multi = (float)Math.Pow(10, discret_sens_multi);

                // Отображение диапазона измерений прибора
                nudRange.Value = (decimal)(Program.hDgsConfig.Config_ValueHigh / gas_multi);
                // обнуление всех значений
                COM_numericUpDown_hart_address.Text = "0";
                // Text is cleared to "0" before each Value is assigned, so a field whose
                // assignment throws does not keep a stale number.
                COM_numericUpDown_modbus_address.Text = "0";
                Lite_numericUpDown_limit1.Text = "0";
                Lite_numericUpDown_limit2.Text = "0";
                Lite_numericUpDown_hist1.Text = "0";
                Lite_numericUpDown_hist2.Text = "0";
                Lite_numericUpDown_timelimit1.Text = "0";
                Lite_numericUpDown_timelimit2.Text = "0";
                Lite_numericUpDown_timereset.Text = "0";
                Lite_numericUpDown_I_init.Text = "0";
                Lite_numericUpDown_I_service.Text = "0";
                Lite_numericUpDown_deadzone.Text = "0";
                Lite_numericUpDown_scale_coeff.Text = "0"; //KoeffSCale42mA
                // White backgrounds remove the red marks that checkFields_Params leaves on fields
                // that failed to parse.
                Lite_numericUpDown_limit1.BackColor = Color.White;
                Lite_numericUpDown_limit2.BackColor = Color.White;
                Lite_numericUpDown_hist1.BackColor = Color.White;
                Lite_numericUpDown_hist2.BackColor = Color.White;
                Lite_numericUpDown_timelimit1.BackColor = Color.White;
                Lite_numericUpDown_timelimit2.BackColor = Color.White;
                Lite_numericUpDown_timereset.BackColor = Color.White;
                Lite_numericUpDown_I_init.BackColor = Color.White;
                Lite_numericUpDown_I_service.BackColor = Color.White;
                Lite_numericUpDown_deadzone.BackColor = Color.White;
                Lite_numericUpDown_scale_coeff.BackColor = Color.White;
                // Порт COM
                byte reg = BitOperations.ShortToBytes(Program.hDgsConfig.Config_RS_AddressAndSpeed)[1];
                // For example, reg 0x25 gives parity index (0x20 >> 4) = 2 and speed index 5.
                COM_comboBox_parity.SelectedIndex = (reg & 0x30) >> 4;
                if (!mod2)
                {
                    // Outside mod2 only bit 6 is read, so the stop-bit combo index is 0 or 1.
                    // writeConfig stores the index back into the same position.
                    COM_comboBox_sbits.SelectedIndex = (reg & 0x40) >> 6;
                }
                else
                {
                    // In mod2 the stored stop-bit code in bits 6-7 is the combo index plus one.
                    // writeConfig adds the one back, so both sides must change together.
                    COM_comboBox_sbits.SelectedIndex = ((reg & 0xC0) >> 6) - 1;
                }
                // The low nibble is used directly as the combo index, so the order of the speed
                // items must match the device's speed codes.
                COM_comboBox_portspeed.SelectedIndex = (reg & 0x0F);
                // Index 0 of the same register is the Modbus address byte.
                COM_numericUpDown_modbus_address.Value = BitOperations.ShortToBytes(Program.hDgsConfig.Config_RS_AddressAndSpeed)[0];
                COM_numericUpDown_hart_address.Value = Program.hDgsConfig.Config_HART_Address;
                // Множитель единиц измерений
                float units_len = (float)Math.Pow(10, Program.hDgsConfig.Config_Unit_Mode >> 8);
                // Обновление данных
                Lite_textBox_serial.Text = BitOperations.ShortsToInteger(Program.hDgsConfig.Config_Serial_Hi, Program.hDgsConfig.Config_Serial_Lo).ToString();
                tbHWdat.Text = HW_info[0].ToString();
                // Bit 15 of each limit register is the threshold direction and becomes the combo
                // index 0 or 1.
                Lite_comboBox_limit1.SelectedIndex = BitOperations.getBit(Program.hDgsConfig.Config_Limit1, 15);
                Lite_comboBox_limit2.SelectedIndex = BitOperations.getBit(Program.hDgsConfig.Config_Limit2, 15);
                // The low 15 bits are the magnitude in device units. For example, Config_Limit1
                // 0x8064 gives direction 1 and 100 / 10 = 10.0 at discret 1.
                Lite_numericUpDown_limit1.Value = (decimal)((Program.hDgsConfig.Config_Limit1 & 0x7FFF) / gas_multi);
                Lite_numericUpDown_limit2.Value = (decimal)((Program.hDgsConfig.Config_Limit2 & 0x7FFF) / gas_multi);
                // One register holds both hysteresis values, hist1 in byte 0 and hist2 in byte 1.
                // Each raw value is therefore at most 255, which is 25.5 at discret 1.
                Lite_numericUpDown_hist1.Value = (decimal)(BitOperations.ShortToBytes(Program.hDgsConfig.Config_Histerezis)[0] / gas_multi);
                Lite_numericUpDown_hist2.Value = (decimal)(BitOperations.ShortToBytes(Program.hDgsConfig.Config_Histerezis)[1] / gas_multi);
                // The two threshold delays share one register in the same byte layout, but they
                // are shown unscaled.
                Lite_numericUpDown_timelimit1.Value = BitOperations.ShortToBytes(Program.hDgsConfig.Config_TimeLimit)[0];
                Lite_numericUpDown_timelimit2.Value = BitOperations.ShortToBytes(Program.hDgsConfig.Config_TimeLimit)[1];
                Lite_numericUpDown_timereset.Value = Program.hDgsConfig.Config_TimeReset;
                // These three values are stored in hundredths. For example, a raw 400 shows as
                // 4.00, and writeConfig multiplies by 100 again.
                Lite_numericUpDown_scale_coeff.Value = (decimal)(Program.hDgsConfig.Config_KoeffScale / 100f);
                Lite_numericUpDown_I_init.Value = (decimal)(Program.hDgsConfig.Config_Iout_Init / 100f);
                Lite_numericUpDown_I_service.Value = (decimal)(Program.hDgsConfig.Config_Iout_Service / 100f);
                // The dead zone and the 20 mA point use the same gas scaling as the limits.
                Lite_numericUpDown_deadzone.Value = (decimal)(Program.hDgsConfig.Config_DeadZone / gas_multi);
                Lite_numericUpDown_point_20mA.Value = (decimal)(Program.hDgsConfig.Config_Point20mA / gas_multi);
                // The mass-unit range is divided by units_len, so with exponent 2 a raw 1500 shows
                // as 15.00.
                numUD_Range_mass_unit.Value = (decimal)(Program.hDgsConfig.Config_RangeMeasure / units_len);
                if (!mod2)
                    Lite_numericUpDown_MagCalib.Value = (decimal)(Program.hDgsConfig.Config_Calib_MagnetConc / discret_sens_multi);
                else Lite_numericUpDown_MagCalib.Value = (decimal)(Program.hDgsConfig.Config_Calib_MagnetConc / gas_multi);
                // выбор единиц измерения
                if ((Program.hDgsConfig.Config_Unit_Mode & 0x01) == 1) { rbDoubleUnit.Checked = true; }
                else rbOneUnit.Checked = true;
                string unit_name;
                // When bit 2 is set, the unit is fixed to mg/m3. Otherwise bits 4-7 of
                // Config_Settings index Utils.listUnits, for example 0x0030 selects element 3.
                // ElementAt throws for an index past the list's end, and that lands in the catch
                // below.
                if ((Program.hDgsConfig.Config_Unit_Mode & 0x04) > 0)
                {
                    rbMgUnit.Checked = true;
                    unit_name = "мг/м3";
                }
                else
                {
                    rbGaz_Unit.Checked = true;
                    unit_name = Utils.listUnits.ElementAt((Program.hDgsConfig.Config_Settings & 0xF0) >> 4);


                }
                // Uses the same exponent as units_len, so the decimal places of the range field
                // match its divisor.
                num_DiskretMG.Value = Program.hDgsConfig.Config_Unit_Mode >> 8;
                numUD_Range_mass_unit.DecimalPlaces = (int)num_DiskretMG.Value;
                // The major software version is byte [1] of Input_Version_Software. It decides
                // below where the gas unit label comes from.
                byte version_major = BitConverter.GetBytes(Program.hDgsConfig.Input_Version_Software)[1];
                // Bit 15 of Config_Settings is shown as the BLE combo index.
                // btn_write_connections_Click writes it back into the same bit.
                cbBle.SelectedIndex = (((Program.hDgsConfig.Config_Settings & 0x8000) >> 15));
                // Обновление единиц значений в формах
                label_gas_unit_3.Text = unit_name;
                label_gas_unit_4.Text = unit_name;
                label_gas_unit_5.Text = unit_name;
                label_gas_unit_6.Text = unit_name;
                label_gas_unit_7.Text = unit_name;
                l_mod2_unit.Text = unit_name;
                // A unit name containing "НКПР" selects the LEL radio button; any other name
                // selects the volume radio button.
                if (unit_name.Contains("НКПР"))
                    rbLel.Checked = true;
                else rbVol.Checked = true;
                // Для МИЕПКСов
                if (version_major < 4)
                {
                    // Below major version 4, the gas unit label and radio text come from the low
                    // nibble of the sensor's Diskret word instead of the device configuration.
                    label_gas_unit_8.Text = Utils.listUnits.ElementAt(Program.hSensor.Diskret & 0x000F);
                    rbGaz_Unit.Text = Utils.listUnits.ElementAt(Program.hSensor.Diskret & 0x000F);
                }
                else
                {
                    // From version 4 on, the unit name decoded from the configuration is used.
                    label_gas_unit_8.Text = unit_name;
                    rbGaz_Unit.Text = unit_name;
                }
                label_gas_unit_9.Text = unit_name;

                Program.printLog("Конфигурационные значения обновлены", (int)Program.eLogMessageType.NORMAL);

            }
            catch (Exception ex)
            {
                Program.printLog("Ошибка обновления данных: " + ex.Message + ex.StackTrace, (int)Program.eLogMessageType.ERROR);
            }
        }
        /// <summary>
        /// Проверка на правильность введенных данных
        /// </summary>
        /// <returns>Корректность данных</returns>
        public bool checkFields_Params()
        {
            // Collects the label of every field that fails, so one message reports all bad fields
            // instead of only the first.
            List<string> lsErrorItems = new List<string>();

            // Вернуть белый
            Lite_numericUpDown_limit1.BackColor = Color.White;
            // Resetting to white first means that fields corrected since the last check lose their
            // red mark.
            Lite_numericUpDown_limit2.BackColor = Color.White;
            Lite_numericUpDown_hist1.BackColor = Color.White;
            Lite_numericUpDown_hist2.BackColor = Color.White;
            Lite_numericUpDown_timelimit1.BackColor = Color.White;
            Lite_numericUpDown_timelimit2.BackColor = Color.White;
            Lite_numericUpDown_timereset.BackColor = Color.White;
            Lite_numericUpDown_I_init.BackColor = Color.White;
            Lite_numericUpDown_I_service.BackColor = Color.White;
            Lite_numericUpDown_deadzone.BackColor = Color.White;
            Lite_numericUpDown_scale_coeff.BackColor = Color.White;
            // The parsed value is discarded; only whether parsing succeeds matters. Ranges are not
            // checked here.
            decimal val;
            // decimal.TryParse uses the current culture, so the text must use that culture's
            // decimal separator. A failed field is reset to "0", painted red and listed.
            if (!decimal.TryParse(Lite_numericUpDown_limit1.Text, out val))
            {
                Lite_numericUpDown_limit1.Text = "0";
                Lite_numericUpDown_limit1.BackColor = Color.Red;
                lsErrorItems.Add("Порог 1");
            }
            // The same parse, reset and mark pattern repeats for each remaining field, each with
            // its own label in the message.
            if (!decimal.TryParse(Lite_numericUpDown_limit2.Text, out val))
            {
                Lite_numericUpDown_limit2.Text = "0";
                Lite_numericUpDown_limit2.BackColor = Color.Red;
                lsErrorItems.Add("Порог 2");
            }
            if (!decimal.TryParse(Lite_numericUpDown_hist1.Text, out val))
            {
                Lite_numericUpDown_hist1.Text = "0";
                Lite_numericUpDown_hist1.BackColor = Color.Red;
                lsErrorItems.Add("Гистерезис 1");
            }
            if (!decimal.TryParse(Lite_numericUpDown_hist2.Text, out val))
            {
                Lite_numericUpDown_hist2.Text = "0";
                Lite_numericUpDown_hist2.BackColor = Color.Red;
                lsErrorItems.Add("Гистерезис 2");
            }
            if (!decimal.TryParse(Lite_numericUpDown_timelimit1.Text, out val))
            {
                Lite_numericUpDown_timelimit1.Text = "0";
                Lite_numericUpDown_timelimit1.BackColor = Color.Red;
                lsErrorItems.Add("Задержка порога 1");
            }
            if (!decimal.TryParse(Lite_numericUpDown_timelimit2.Text, out val))
            {
                Lite_numericUpDown_timelimit2.Text = "0";
                Lite_numericUpDown_timelimit2.BackColor = Color.Red;
                lsErrorItems.Add("Задержка порога 2");
            }
            if (!decimal.TryParse(Lite_numericUpDown_timereset.Text, out val))
            {
                Lite_numericUpDown_timereset.Text = "0";
                Lite_numericUpDown_timereset.BackColor = Color.Red;
                lsErrorItems.Add("T сброса аварии");
            }
            if (!decimal.TryParse(Lite_numericUpDown_I_init.Text, out val))
            {
                Lite_numericUpDown_I_init.Text = "0";
                Lite_numericUpDown_I_init.BackColor = Color.Red;
                lsErrorItems.Add("I при инициализации");
            }
            if (!decimal.TryParse(Lite_numericUpDown_I_service.Text, out val))
            {
                Lite_numericUpDown_I_service.Text = "0";
                Lite_numericUpDown_I_service.BackColor = Color.Red;
                lsErrorItems.Add("I в сервисном режиме");
            }
            if (!decimal.TryParse(Lite_numericUpDown_deadzone.Text, out val))
            {
                Lite_numericUpDown_deadzone.Text = "0";
                Lite_numericUpDown_deadzone.BackColor = Color.Red;
                lsErrorItems.Add("Мертвая зона");
            }
            // The scale coefficient field is reported under the label given here.
            if (!decimal.TryParse(Lite_numericUpDown_scale_coeff.Text, out val))
            {
                Lite_numericUpDown_scale_coeff.Text = "0";
                Lite_numericUpDown_scale_coeff.BackColor = Color.Red;
                lsErrorItems.Add("I при аварии");
            }
          
            // вывод ошибок
            if (lsErrorItems.Count > 0)
            {
                // Builds a newline-separated list of the failed labels for the warning box.
                string errItems = string.Empty;
                for (int i = 0; i < lsErrorItems.Count; i++)
                    errItems = errItems + lsErrorItems.ElementAt(i) + "\n";
                MessageBox.Show("Имеются ошибки в введенных данных. Проверьте следующие поля: \n" + errItems, "Некорректные данные", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // False tells the caller not to write; the fields have already been reset to "0"
                // by this point.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Заполнить ответную структуру конгирурационными данными
        /// </summary>
        /// <returns></returns>
        public Utils.structDgsConfig writeConfig()
        {
            // Uses the same switch on bits 8-9 of Config_Settings as UpdateConfigVals, so
            // displayed values round-trip. For example, 12.5 shown at discret 1 is written as 125.
            int gas_multi = 0;
            int discret_sens_multi = 0;
            switch ((Program.hDgsConfig.Config_Settings & 0x0300) >> 8)
            {
                case 0: gas_multi = 1; break;
                case 1: gas_multi = 10; break;
                case 2: gas_multi = 100; break;
                case 3: gas_multi = 1000; break;
                default:
                    {
                        gas_multi = -1;
                        break;
                    }
            }
            // Sensor multiplier 10^(bits 8-9 of Diskret), the counterpart of the divisor used for
            // the magnet calibration outside mod2.
            discret_sens_multi = (int)Math.Pow(10, ((Program.hSensor.Diskret & 0x0300) >> 8));
            // All fields that are not filled below keep what this constructor gives them.
            Utils.structDgsConfig config = new Utils.structDgsConfig(1);
            byte reg_settings = 0;
            byte temp_reg = 0;
            // Control.Invoke runs the delegate synchronously on the thread that owns the combo, so
            // temp_reg is set before the next line reads it. This works whether writeConfig is
            // called on the UI thread or another one.
            COM_comboBox_sbits.Invoke(new MethodInvoker(delegate { temp_reg = (byte)COM_comboBox_sbits.SelectedIndex; }));
            // Stop bits go to bits 6-7. mod2 adds one to the index, which mirrors the minus one in
            // UpdateConfigVals. For example, index 1 in mod2 becomes 2 << 6 = 0x80.
            if(mod2)reg_settings = (byte)(((temp_reg + 1) & 0x03) << 6); // количество стоп битов
            else reg_settings = (byte)((temp_reg & 0x03) << 6);
            COM_comboBox_parity.Invoke(new MethodInvoker(delegate { temp_reg = (byte)COM_comboBox_parity.SelectedIndex; }));
            // Parity goes to bits 4-5. For example, stop bits 0x40 and parity index 2 give 0x40 |
            // 0x20 = 0x60.
            reg_settings = (byte)(reg_settings | ((temp_reg & 0x03) << 4)); // количество бит четности
            COM_comboBox_portspeed.Invoke(new MethodInvoker(delegate { temp_reg = (byte)COM_comboBox_portspeed.SelectedIndex; }));
            // The speed index fills the low nibble, so with speed 5 the example byte becomes 0x65.
            reg_settings = (byte)(reg_settings | (temp_reg & 0x0F));        // скорость COM-порта
            // Puts the address byte first and the settings byte second, the same order
            // UpdateConfigVals reads them in (index 0 and index 1).
            config.Config_RS_AddressAndSpeed = BitOperations.BytesToShort((byte)COM_numericUpDown_modbus_address.Value, reg_settings);
            config.Config_HART_Address = (ushort)COM_numericUpDown_hart_address.Value;
            // State and Settings are copied unchanged from the last read configuration, so
            // discreteness and the BLE bit are not taken from the form here.
            config.Config_State = Program.hDgsConfig.Config_State;
            config.Config_Settings = Program.hDgsConfig.Config_Settings;
            // Multiplying by gas_multi reverses the display scaling, and the cast to ushort drops
            // any remaining fraction.
            config.Config_Limit1 = (ushort)(Lite_numericUpDown_limit1.Value * gas_multi);
            config.Config_Limit2 = (ushort)(Lite_numericUpDown_limit2.Value * gas_multi);
            // Bit 15 is then forced to the direction index. For example, 12.5 at discret 1 becomes
            // 125 = 0x007D, and direction 1 gives 0x807D.
            config.Config_Limit1 = (ushort)BitOperations.setBit(config.Config_Limit1, 15, (byte)Lite_comboBox_limit1.SelectedIndex);                                  // Направление 1 порога
            config.Config_Limit2 = (ushort)BitOperations.setBit(config.Config_Limit2, 15, (byte)Lite_comboBox_limit2.SelectedIndex);                                  // Направление 2 порога
            // Each scaled hysteresis is cast to a byte and packed hist1 first, matching the byte 0
            // and byte 1 read in UpdateConfigVals.
            config.Config_Histerezis = BitOperations.BytesToShort((byte)(Lite_numericUpDown_hist1.Value * gas_multi), (byte)(Lite_numericUpDown_hist2.Value * gas_multi));
            config.Config_TimeLimit = BitOperations.BytesToShort((byte)Lite_numericUpDown_timelimit1.Value, (byte)Lite_numericUpDown_timelimit2.Value);
            config.Config_TimeReset = (ushort)Lite_numericUpDown_timereset.Value;
            // Multiplying by 100 reverses the division by 100 used when displaying these currents
            // and the coefficient.
            config.Config_KoeffScale = (ushort)(Lite_numericUpDown_scale_coeff.Value * 100);
            config.Config_Iout_Init = (ushort)(Lite_numericUpDown_I_init.Value * 100);
            config.Config_Iout_Service = (ushort)(Lite_numericUpDown_I_service.Value * 100);
            // The measure current, calibration mode and calibration concentration below are not
            // edited on this form and pass through from the device.
            config.Config_Iout_Measure = Program.hDgsConfig.Config_Iout_Measure;
            config.Config_Calib_Mode = Program.hDgsConfig.Config_Calib_Mode;
            if (!mod2)
                config.Config_Calib_MagnetConc = (ushort)(Lite_numericUpDown_MagCalib.Value * discret_sens_multi);
            else config.Config_Calib_MagnetConc = (ushort)(Lite_numericUpDown_MagCalib.Value * gas_multi);
            config.Config_Calib_Conc = Program.hDgsConfig.Config_Calib_Conc;
            config.Config_DeadZone = (ushort)(Lite_numericUpDown_deadzone.Value * gas_multi);
            config.Config_Point20mA = (int)(Lite_numericUpDown_point_20mA.Value * gas_multi);
            // Множитель для диапазона измерений
            int diskret = (int)Math.Pow(10.0, Program.hDgsConfig.Config_Unit_Mode >> 8);
            // Диапазон измерений
            config.Config_RangeMeasure = (int)(numUD_Range_mass_unit.Value * diskret);
            // Серийный номер; нечисловой текст не записывается, остается считанный с прибора
            uint sn;
            if (!uint.TryParse(Lite_textBox_serial.Text, out sn))
            {
                sn = (uint)BitOperations.ShortsToInteger(Program.hDgsConfig.Config_Serial_Hi, Program.hDgsConfig.Config_Serial_Lo);
                Program.printLog("Некорректный серийный номер: " + Lite_textBox_serial.Text, (int)Program.eLogMessageType.ERROR);
            }
            // Splits the serial into Lo (index 0) and Hi (index 1), the reverse of
            // ShortsToInteger. The (int) cast keeps the 32-bit pattern in C#'s default unchecked
            // context.
            config.Config_Serial_Lo = BitOperations.IntegerToShorts((int)sn)[0];
            config.Config_Serial_Hi = BitOperations.IntegerToShorts((int)sn)[1];
            // Unit_Mode is rebuilt from scratch: bit 0 for double unit, bit 2 for mg/m3, and the
            // exponent in the high byte. No other bits of the old value are kept. For example,
            // double unit, mg/m3 and exponent 2 give 0x0205.
            ushort u = 0;
            if (rbDoubleUnit.Checked) u = 0x0001;
            if (rbMgUnit.Checked) u |= 0x0004;
            u |= (ushort)((ushort)num_DiskretMG.Value << 8);
            config.Config_Unit_Mode = u;
            return config;
        }

        /// <summary>
        /// Only Connected sets flag to true. Disconnected, and any state not named in the switch,
        /// runs the disconnected path. OfflineMode applies its own fixed set of enables and returns
        /// before the common code.
        /// </summary>
        public void changeServerStatus(eAppState State)
        {
            try
            {
                bool flag = false;
                switch (State)
                {
                    case eAppState.Disconnected:
                        flag = false;
                        break;
                    case eAppState.Connected:
                        flag = true;
                        break;
                    case eAppState.OfflineMode:
                        {   // Параметры for загрузки конфигурации
                            tb_start.Enabled = true;                    // Продолжить подключение
                            tb_settings.Enabled = true;                 // Настройка порта
                            tb_refresh.Enabled = false;                 // Обновить конфигурационные регистры регистры
                            tb_calibrate.Enabled = false;                // Окно калибровки
                            tb_config.Enabled = false;                   // Запись/Загрузка конфигурации в файл 
                            tb_service.Enabled = true;                  // Меню с сервисными параметрами - сброс наработки/смена режима
                            btn_ff_write.Enabled = false;               // Кнопка записи в заводские регистры
                            btn_write_connections.Enabled = false;
                            btn_write_param.Enabled = false;
                            btn_write_serial.Enabled = false;
                            tb_mode.Enabled = false;                     // Кнопка смены режима
                            tbm_reset_motohours.Enabled = false;        // Сброс наработки
                            tbm_additional.Enabled = true;              // Доп. параметры
                            tbm_reset_uid.Enabled = false;              // Сброс UID
                            tbm_service.Enabled = false;                // Сервисные параметры (пароль, смена режима)
                            tbmi_config_load.Enabled = false;           // Загрузить конфигурацию в прибор
                        }
                        return;
                }
                // The mode button and the offline button are available only while not connected.
                tb_mode.Enabled = !flag;
                tb_open_offline.Visible = !flag;
                tbm_additional.Enabled = true;              // Доп. параметры
                tbm_reset_motohours.Enabled = true;
                tbm_reset_uid.Enabled = true;                             // Сброс UID
                tbm_service.Enabled = true;
                tbmi_config_load.Enabled = true;
                tb_open_offline.Enabled = true;
                // lockInterface runs first, and updateAdminMode then sets the visibility of the
                // factory-only controls. Assignments after these two calls override what they set.
                lockInterface(!flag);
                updateAdminMode();
                // These settings override lockInterface: the Modbus ID edit and port settings are
                // usable only offline, and refresh only when connected.
                tool_textbox_modbus_id.Enabled = !flag;
                tb_modbus_id_save.Enabled = !flag;
                tb_settings.Enabled = !flag;
                tb_refresh.Enabled = flag;

                if (flag)
                {
                    tb_start.Text = "Стоп";
                    tb_start.Image = ConfiguratorDGSLight.Properties.Resources.media_stop;
                }
                else
                {
                    // Locks everything on disconnect. lockInterface also disables tb_start, so it
                    // is re-enabled right after.
                    lockInterface(true);

                    tb_start.Enabled = true;
                    tb_start.Text = "Старт";
                    tb_start.Image = ConfiguratorDGSLight.Properties.Resources.media_start;
                    toolStripStatusLabel_message.Text = "Не подключено";
                    toolStripStatusLabel_led.Image = ConfiguratorDGSLight.Properties.Resources.icon_led_off;

                }
                // Every path that reaches here leaves the start/stop button clickable.
                tb_start.Enabled = true;
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Обновить меню согласно с учетом заводского режима
        /// </summary>
        public void updateAdminMode()
        {
            // Every factory-only control, the window width and the title follow
            // FLAG_ZENTARIA_USER. The wider window (865 instead of 515) gives room for the extra
            // panels.
            btn_ff_write.Visible = FLAG_ZENTARIA_USER;
            Lite_textBox_serial.Enabled = FLAG_ZENTARIA_USER;
            btn_write_serial.Visible = FLAG_ZENTARIA_USER;
            tb_service.Visible = FLAG_ZENTARIA_USER;
            pnlDiskretMg.Visible = FLAG_ZENTARIA_USER;
            btn_write_serial.Visible = FLAG_ZENTARIA_USER;
            dataGridView1.Visible = FLAG_ZENTARIA_USER;
            groupBox_info.Visible = FLAG_ZENTARIA_USER;
            if (!FLAG_ZENTARIA_USER)
            {
                Size = new Size(515, 740);
                Text = "Пользовательский конфигуратор ДГС v" + VERSIA;
            }
            else
            {
                Size = new Size(865, 740);
                Text = "Сервисный конфигуратор ДГС v" + VERSIA;
            }
        }
        /// <summary>
        /// Блокирует панели от нажатия на них
        /// </summary>
        /// <param name="locked"></param>
        public void lockInterface(bool locked)
        {
            // A single flag toggles the main toolbar buttons and parameter groups together.
            // tb_settings and the tbm_ menu items are not touched here.
            tb_start.Enabled = !locked;
            tb_calibrate.Enabled = !locked;
            tb_service.Enabled = !locked;
            tb_refresh.Enabled = !locked;
            tb_config.Enabled = !locked;
            groupBox_com.Enabled = !locked;
            groupBox_params.Enabled = !locked;
            groupBox_info.Enabled = !locked;
            groupBox_Unit.Enabled = !locked;
            groupBox_mod2.Enabled = !locked;
            tb_mode.Enabled = !locked;
        }
        /////////////////////////////////////////////////////////////////////////////
        private void tb_start_Click(object sender, EventArgs e)
        {

            // The device type is re-read from the settings on every click. The button acts as a
            // start/stop toggle on Program.IS_RUNNING.
            Program.TypeDGS = (Program.typesDGS)Settings.Default.TYPE_DEVICE;
            // Start and offline are disabled at once to block repeated clicks, and every early
            // return below re-enables tb_start.
            tb_start.Enabled = false;
            tb_open_offline.Enabled = false;

            if (Program.IS_RUNNING == false)
            {
                if (Program.TypeDGS == Program.typesDGS.DGS_curreently)
                {
                    // For this device type, TestVersion may set Oldmode. In that case the old-mode
                    // form is shown and no connection is made.
                    TestVersion();
                    if (Oldmode == true)

                    {
                        formOldMode.Show();
                        tb_start.Enabled = true;
                        return;
                    }
                }
                // Подключение к устройству
                if (!Utils.checkComName())
                {
                    // Without a configured port name, the settings dialog opens and the method
                    // returns. The user has to press Start again.
                    MessageBox.Show("Необходимо настроить порт", "Порт не настроен", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    FormComSettings fSetup = new FormComSettings();
                    fSetup.ShowDialog();
                    tb_start.Enabled = true;
                    return;
                }
                try
                {
                    // Обновление данных
                    Program.hPortSettings = Utils.loadComSettings();
                    // Port settings are reloaded on every start, so changes made in the settings
                    // dialog take effect.
                    toolStripStatusLabel_current_com.Text = "Порт: " + Program.hPortSettings.sName;
                    // Если невозможно создать
                    if (!Program.createConnection(Program.hPortSettings))
                    {
                        MessageBox.Show("Невозможно создать порт с текущей конфигурацией. Проверить настройки?");
                        tb_start.Enabled = true;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Невозможно загрузить настройки " + ex.Message, "Ошибка", MessageBoxButtons.OK);
                    tb_start.Enabled = true;
                    return;
                }
                // The toolbar shows the address in use. When nfirst_run is set, a holding-register
                // read is queued.
                tool_textbox_modbus_id.Text = Program.MODBUS_ADDRESS.ToString();
                if (nfirst_run) CURRENT_ACTION = eAction.READ_HOLDS;
                // The background worker is started only if it is not already running, so repeated
                // starts do not throw from RunWorkerAsync.
                if (!backWork.IsBusy)
                    backWork.RunWorkerAsync();
                // nfirst_start is set at the end of every click, so any later start also clicks
                // the refresh button.
                if (nfirst_start) tb_refresh.PerformClick();
            }
            else
            {
                // Stopping only clears IS_RUNNING. tb_start stays disabled within this method.
                Program.IS_RUNNING = false;
            }
            nfirst_start = true;
        }
        /////////////////////////////////////////////////////////////////////////////
        private void tb_open_offline_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileD = new OpenFileDialog();
            DialogResult res = fileD.ShowDialog();
            if (res == DialogResult.OK)
            {
                try
                {
                    // A passport file replaces the shared config, Mipex and sensor structures. The
                    // form is then refilled from them and switched to offline mode. Only
                    // IOException is handled here.
                    Utils.sPassport passport = Utils.LoadPassport(fileD.FileName);
                    Program.hDgsConfig = passport.DgsConfig;
                    Program.hMipex = passport.Mipex;
                    Program.hSensor = passport.Sensor;
                    UpdateConfigVals();
                    UpdateOperDeviceValues();
                    changeServerStatus(eAppState.OfflineMode);
                }
                catch (IOException ex)
                {
                    MessageBox.Show("Ошибка открытия файла паспорта. " + ex.Message);
                    return;
                }
            }
        }
        /////////////////////////////////////////////////////////////////////////////
        private void tb_calibrate_Click(object sender, EventArgs e)
        {
            // The calibration dialog is modal. After it closes, a re-read is queued only while
            // connected, because the calibration may have changed registers.
            lockInterface(true);
            Program.printLog("Открыто окно калибровки", (int)Program.eLogMessageType.NORMAL);
            Program.fWindow_Calibrate = new FormCalibrate();
            Program.fWindow_Calibrate.ShowDialog();
            if (Program.IS_RUNNING)
            {
                Program.printLog("Окно калибровки закрыто", (int)Program.eLogMessageType.NORMAL);
                CURRENT_ACTION = eAction.READ_HOLDS;
            }
        }
        /////////////////////////////////////////////////////////////////////////////
        private void tb_refresh_Click(object sender, EventArgs e)
        {
            // Locking first prevents edits while the configuration registers are being re-read.
            lockInterface(true);
            Program.printLog("Запрос на обновление конфигурационных данных", (int)Program.eLogMessageType.NORMAL);
            CURRENT_ACTION = eAction.READ_HOLDS;
        }
        /////////////////////////////////////////////////////////////////////////////
        private void tb_service_Click(object sender, EventArgs e)
        {
            tb_service.ShowDropDown();
        }
        /////////////////////////////////////////////////////////////////////////////
        private void tbm_reset_uid_Click(object sender, EventArgs e)
        {
            // Like the other service actions, this only locks the form and queues the action; the
            // status text describes the pending work.
            lockInterface(true);
            CURRENT_ACTION = eAction.RESET_UID;
            toolStripStatusLabel_message.Text = "Выполняется сброс UID";
        }
        /////////////////////////////////////////////////////////////////////////////
        private void tbm_reset_motohours_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            CURRENT_ACTION = eAction.RESET_MOTOHOURS;
            toolStripStatusLabel_message.Text = "Выполняется сброс наработки";
        }
        /////////////////////////////////////////////////////////////////////////////
        private void tbm_service_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            toolStripStatusLabel_message.Text = "Выполняется смена режима";
            CURRENT_ACTION = eAction.CHANGE_MODE;
        }
        /////////////////////////////////////////////////////////////////////////////
        private void tbm_additional_Click(object sender, EventArgs e)
        {
            // Viewing the additional parameters is logged at WARNING level.
            Program.printLog("Просмотр дополнительных параметров", (int)Program.eLogMessageType.WARNING);
            FormAdvancedConfig fAdvC = new FormAdvancedConfig();
            fAdvC.ShowDialog();
        }
        //////////////////////////////////////////////////////////////////////////////
        private void tb_config_ButtonClick(object sender, EventArgs e)
        {
            tb_config.ShowDropDown();
        }
        /////////////////////////////////////////////////////////////////////////////
        private void tbmi_config_save_Click(object sender, EventArgs e)
        {
            // Сохранение конфигурационного файла!
            SaveFileDialog save = new SaveFileDialog();
            // The suggested name is built from the input serial number and the current time in the
            // "dd-MM-yy_HH-mm" pattern.
            save.Filter = "Файл конфигурации ДГС Смарт (*.smartdgs)|*.smartdgs|All files(*.*)|*.*";
            save.Title = "Сохранить конфигурацию ДГС Смарт";
            save.FileName = "Passport_" + ((uint)BitOperations.ShortsToInteger(Program.hDgsConfig.Input_Serial_Hi, Program.hDgsConfig.Input_Serial_Lo)).ToString() + "_" + DateTime.Now.ToString("dd-MM-yy_HH-mm");
            DialogResult res = save.ShowDialog();
            // A cancelled dialog is reported the same way as an empty file name.
            if (res != DialogResult.OK || save.FileName == "")
            {
                MessageBox.Show("Не выбран файл для сохранения конфигурации");
                return;
            }
            try
            {
                Utils.SavePassport(Utils.GetPassport(), save.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка при сохранении конфигурации: " + ex.Message);
            }
        }

        private void tbmi_config_load_Click(object sender, EventArgs e)
        {
            // WAIT is queued and the UI thread sleeps 200 ms before the load dialog opens. After
            // the dialog closes, a full re-read is queued.
            lockInterface(true);
            CURRENT_ACTION = eAction.WAIT;
            Thread.Sleep(200);

            FormConfigLoad formConfigLoad = new FormConfigLoad();
            formConfigLoad.ShowDialog();

            CURRENT_ACTION = eAction.READ_HOLDS;

        }

        private void tb_modbus_id_save_Click(object sender, EventArgs e)
        {
            byte modbusId = 0;
            try
            {
                // byte.Parse rejects empty text, non-numbers and values above 255. On failure the
                // box is restored to the address currently in use.
                modbusId = byte.Parse(tool_textbox_modbus_id.Text);
            }
            catch (Exception)
            {
                tool_textbox_modbus_id.Text = Program.MODBUS_ADDRESS.ToString();
                MessageBox.Show("Ошибка. Введен некорректный адрес устройства ", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Utils.saveModbusId(modbusId);
            Program.printLog("Новый Modbus адрес " + Program.MODBUS_ADDRESS.ToString() + " применен", (int)Program.eLogMessageType.NORMAL);
            // Calling the start handler toggles the connection, so if it is running this stops it
            // instead of reconnecting.
            tb_start_Click(sender, e);
            tool_textbox_modbus_id.Text = modbusId.ToString();
        }

        private void tb_help_Click(object sender, EventArgs e)
        {
        }



        private void tb_settings_Click(object sender, EventArgs e)
        {
            // Modal, so port settings change only while the dialog is open. They are read again at
            // the next start.
            FormComSettings fSetup = new FormComSettings();
            fSetup.ShowDialog();
        }

        private void btn_write_connections_Click(object sender, EventArgs e)
        {

            // Combo index 0 means bit 15 is off.
            if (cbBle.SelectedIndex == 0)
                BLE_reg_switch = (ushort)(Program.hDgsConfig.Config_Settings & ~0x8000);
            else
                BLE_reg_switch = (ushort)(Program.hDgsConfig.Config_Settings | 0x8000);
            // BLE_reg_switch is set from the last read Config_Settings with only bit 15 changed,
            // for example 0x0120 with index 1 gives 0x8120. The form's values are then packed by
            // writeConfig for the queued WRITE_CONNECTION.
            lockInterface(true);
            _config_ForSave = writeConfig();
            CURRENT_ACTION = eAction.WRITE_CONNECTION;
            toolStripStatusLabel_message.Text = "Идет запись параметров порта прибора";

        }
    }
}
