/*
 * Refreshes the main form's device display from the register snapshot in Program.hDgsConfig and
 * the sensor readings in Program.hSensor. UpdateOperDeviceValues first derives a decimal divisor
 * from Config_Settings. It then formats hardware and firmware versions into labels and uses the
 * firmware numbers to show or hide optional panels. Next it fills column 1 of dataGridView1 by
 * fixed row index, picking one of two row layouts by FLAG_ZENTARIA_USER and the
 * DEVICE_DISABLE_FEATURES bits. parseVersion has to fill HW_info before the labels read it, and
 * any exception is logged, leaving the cells after the failing step as they were.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    public partial class FormMainView : Form
    {
        /// <summary>
        /// Rebuilds every displayed value on each call from the current registers. The only state
        /// it keeps between calls is mod2, which this method only ever sets to true.
        /// </summary>
        private void UpdateOperDeviceValues()
        {
            // The try covers the whole refresh. If a register byte points past the end of a Utils
            // lookup list, ElementAt throws, the refresh stops at that row and the error goes to
            // the log instead of up to the caller.
            try
            {
                float mul = 0;
                // Bits 8–9 of Config_Settings pick a power-of-ten divisor for concentrations and
                // thresholds. For example, Config_Settings 0x0210 gives (0x0210 & 0x300) >> 8 = 2,
                // so mul is 100 and a raw 1234 shows as 12.34. The same value has bits 4–7 equal
                // to 1, which selects entry 1 of listUnits further down.
                switch ((Program.hDgsConfig.Config_Settings & 0x300) >> 8)
                {
                    case 0x00:
                        mul = 1;
                        break;
                    case 0x01:
                        mul = 10;
                        break;
                    case 0x02:
                        mul = 100;
                        break;
                    case 0x03:
                        mul = 1000;
                        break;
                    default:
                        mul = -1;
                        break;
                }

                String strPath = String.Empty;
                // parseVersion runs before HW_info is read, and indices 0 to 2 of HW_info are used
                // below.
                parseVersion();
                // Dots are inserted counting from the right. "10203" becomes "102.03", and because
                // the second length check runs on the already longer text, it then becomes
                // "1.02.03". A four-digit "1203" stops at "12.03", since its new length of 5 is
                // not greater than 5.
                label_hwdat.Text = HW_info[0].ToString();
                if (label_hwdat.Text.Length > 2)
                    label_hwdat.Text = label_hwdat.Text.Insert(label_hwdat.Text.Length - 2, ".");
                if (label_hwdat.Text.Length > 5)
                    label_hwdat.Text = label_hwdat.Text.Insert(label_hwdat.Text.Length - 5, ".");

                // The sensor hardware number gets the same two-step dotting.
                label_hwsens.Text = HW_info[1].ToString();
                if (label_hwsens.Text.Length > 2)
                    label_hwsens.Text = label_hwsens.Text.Insert(label_hwsens.Text.Length - 2, ".");
                if (label_hwsens.Text.Length > 5)
                    label_hwsens.Text = label_hwsens.Text.Insert(label_hwsens.Text.Length - 5, ".");
                // The second byte from BitConverter is printed as major and the first as minor,
                // followed by the build number. So a software word of 0x0105 with build 72 reads
                // "1.5.72".
                String str = BitConverter.GetBytes(Program.hDgsConfig.Input_Version_Software)[1].ToString() + "." + BitConverter.GetBytes(Program.hDgsConfig.Input_Version_Software)[0].ToString() + "." + Program.hDgsConfig.Input_Version_Build.ToString();
                // k packs major + minor/100 + build/10000, so firmware 1.5.72 gives 1.0572 as a
                // float, the lower bound for the unit group below. It stays ordered only while
                // minor and build are under 100.
                float k = (float)(BitConverter.GetBytes(Program.hDgsConfig.Input_Version_Software)[1] + BitConverter.GetBytes(Program.hDgsConfig.Input_Version_Software)[0] * 0.01
                    + Program.hDgsConfig.Input_Version_Build * 0.0001);
                // k above 4.0 sets mod2 for good. The group box also needs FLAG_ZENTARIA_USER, and
                // its visibility is left unchanged when k is 4.0 or lower.
                if (k > 4.0)
                {
                    mod2 = true;
                    groupBox_mod2.Visible = FLAG_ZENTARIA_USER && mod2;
                }
                // The unit group box is shown only for firmware from 1.5.72 up to, but not
                // including, major version 4. It is hidden in every other case.
                if (k >= 1.0572f && k < 4.0)
                {
                    groupBox_Unit.Visible = true;
                }
                else
                {
                    groupBox_Unit.Visible = false;
                }
                label_swdat.Text = str;
                // The sensor firmware label is built from the sensor version registers in the same
                // major.minor.build form.
                label_swsens.Text = BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Version_Software)[1].ToString() + "." + BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Version_Software)[0].ToString() + "." + Program.hDgsConfig.Input_Sensor_Version_Build.ToString();

                string tmp_DGS_Type = "";
                // Only these three HW_info[2] codes give a type name. Any other code leaves the
                // string empty.
                if (HW_info[2] == 0xE3AD) tmp_DGS_Type = "ДГС 210";
                else if (HW_info[2] == 0xE3AE) tmp_DGS_Type = "ДГС 230";
                else if (HW_info[2] == 0xE3AF) tmp_DGS_Type = "ДГС ФИД";

                // Rows 0–8 mean the same thing in both layouts. The layouts differ only from row 9
                // on.
                dataGridView1.Rows[0].Cells[1].Value = "0x" + Program.hDgsConfig.Input_DeviceID.ToString("X");
                // The serial number is rebuilt from two 16-bit registers, with the high half
                // passed first to ShortsToInteger.
                dataGridView1.Rows[1].Cells[1].Value = BitOperations.ShortsToInteger(Program.hDgsConfig.Input_Serial_Hi, Program.hDgsConfig.Input_Serial_Lo);
                dataGridView1.Rows[2].Cells[1].Value = str;
                // The low byte of Config_SensorType indexes listGasType. A byte beyond the end of
                // the list throws, which ends the refresh in the catch.
                dataGridView1.Rows[3].Cells[1].Value = Utils.listGasType.ElementAt(BitConverter.GetBytes(Program.hDgsConfig.Config_SensorType)[0]);
                // Bit 2 of Config_Unit_Mode forces the "мг/м3" label over the unit chosen by bits
                // 4–7 of Config_Settings. Row 4 is read back into strUnit, so the thresholds and
                // concentration below follow this choice.
                if ((Program.hDgsConfig.Config_Unit_Mode & 0x04) > 0)
                    dataGridView1.Rows[4].Cells[1].Value = "мг/м3";
                else
                    dataGridView1.Rows[4].Cells[1].Value = Utils.listUnits.ElementAt((Program.hDgsConfig.Config_Settings & 0xF0) >> 4);
                dataGridView1.Rows[5].Cells[1].Value = mul;
                // The mg/m3 divisor is 10 raised to the bits of Config_Unit_Mode from bit 8 up.
                // For Config_Unit_Mode 0x0205 the divisor is 100, so a Config_RangeMeasure of 5000
                // shows as "50 мг/м3".
                float mul_mg_m3 = (float)Math.Pow(10, (Program.hDgsConfig.Config_Unit_Mode >> 8));
                // strUnit is read from the cell set just above, so row 4 must be filled before
                // this line.
                string strUnit = dataGridView1.Rows[4].Cells[1].Value.ToString();
                // With the DISABLE_HiRange bit set, row 8 shows a gray not-supported note.
                // Otherwise it shows the range in black. Both branches set ForeColor because the
                // cell style stays in place between refreshes.
                if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_HiRange) == 1)
                {
                    // The float quotient is cast to decimal before ToString, so the text never
                    // uses exponent notation. For example, 250 / 100 prints as 2.5 followed by the
                    // unit, using the current culture's separator.
                    dataGridView1.Rows[6].Cells[1].Value = ((decimal)(Program.hDgsConfig.Config_ValueLow / mul)).ToString() + " " + strUnit;
                    dataGridView1.Rows[7].Cells[1].Value = ((decimal)(Program.hDgsConfig.Config_ValueHigh / mul)).ToString() + " " + strUnit;
                    dataGridView1.Rows[8].Cells[1].Value = "Не поддерживается в этой версии прибора";
                    dataGridView1.Rows[8].Cells[1].Style.ForeColor = Color.Gray;
                }
                else
                {
                    dataGridView1.Rows[6].Cells[1].Value = ((decimal)(Program.hDgsConfig.Config_ValueLow / mul)).ToString() + " " + strUnit;
                    dataGridView1.Rows[7].Cells[1].Value = ((decimal)(Program.hDgsConfig.Config_ValueHigh / mul)).ToString() + " " + strUnit;
                    dataGridView1.Rows[8].Cells[1].Value = ((decimal)(Program.hDgsConfig.Config_RangeMeasure / mul_mg_m3)).ToString() + " мг/м3";
                    dataGridView1.Rows[8].Cells[1].Style.ForeColor = Color.Black;
                }
                // Each set bit from 1 to 15 of Input_State_Lo adds its listStatus text and a
                // newline. Bit 0 is never checked, and when no bits are set the status cell is
                // left empty.
                String status = String.Empty;
                for (byte i = 1; i < 16; i++)
                {
                    if (BitOperations.getBit(Program.hDgsConfig.Input_State_Lo, i) == 1)
                    {
                        status += Utils.listStatus.ElementAt(i) + "\n";
                    }
                }
                // Row indices depend on FLAG_ZENTARIA_USER. The extended layout puts ADC and
                // sensor-circuit rows at 9–17, which moves output current from row 9 to row 18, so
                // the grid must hold 35 rows in that mode.
                if (FLAG_ZENTARIA_USER)
                {
                    // The sensor type is the high byte of Input_Sensor_Type. For this type the ADC
                    // values are cast to short, so in the default unchecked context a raw 65526
                    // shows as -10.
                    if (BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[1] == (byte)Utils.eSensorType.Мипекс)  // если ОПТ (оптический Мипекс), то преобразуем к типу ушрток
                    {
                        dataGridView1.Rows[9].Cells[1].Value = (short)Program.hSensor.ADC_Lo;
                        dataGridView1.Rows[10].Cells[1].Value = (short)Program.hSensor.ADC_Hi;
                    }
                    else
                    {
                        dataGridView1.Rows[9].Cells[1].Value = Program.hSensor.ADC_Lo;
                        dataGridView1.Rows[10].Cells[1].Value = Program.hSensor.ADC_Hi;
                    }
                    // Rows 11–17 describe the electrochemical input settings and get values only
                    // for that sensor type. The foreground colour is set in both branches because
                    // row styles carry over from earlier refreshes.
                    if (BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[1] == (byte)Utils.eSensorType.Электрохимия) // настройки электрохимического входа (LMP)
                    {
                        dataGridView1.Rows[11].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView1.Rows[12].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView1.Rows[13].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView1.Rows[14].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView1.Rows[15].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView1.Rows[16].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridView1.Rows[17].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;

                        // Byte 0 of Config_Mode_FET equal to 1 means on, and any other value means
                        // off. Byte 1 of the same register indexes listMode for row 17.
                        if (BitConverter.GetBytes(Program.hDgsConfig.Config_Mode_FET)[0] == 1) dataGridView1.Rows[11].Cells[1].Value = "Включен";
                        else dataGridView1.Rows[11].Cells[1].Value = "Выключен";
                        // Config_Ky_Rn holds two indices: byte 0 selects from listKy and byte 1
                        // selects from listRn.
                        dataGridView1.Rows[12].Cells[1].Value = Utils.listKy.ElementAt(BitConverter.GetBytes(Program.hDgsConfig.Config_Ky_Rn)[0]);
                        dataGridView1.Rows[13].Cells[1].Value = Utils.listRn.ElementAt(BitConverter.GetBytes(Program.hDgsConfig.Config_Ky_Rn)[1]);
                        // In Config_Bias, byte 0 is the sign (0 prints "-", anything else "+") and
                        // byte 1 indexes listBias for the magnitude.
                        if (BitConverter.GetBytes(Program.hDgsConfig.Config_Bias)[0] == 0) dataGridView1.Rows[14].Cells[1].Value = "- " + Utils.listBias.ElementAt(BitConverter.GetBytes(Program.hDgsConfig.Config_Bias)[1]);
                        else dataGridView1.Rows[14].Cells[1].Value = "+ " + Utils.listBias.ElementAt(BitConverter.GetBytes(Program.hDgsConfig.Config_Bias)[1]);
                        // Byte 0 of Config_Source_IntZ equal to 0 selects the internal source, and
                        // any other value the external one. Byte 1 indexes listIntZ for row 16.
                        if (BitConverter.GetBytes(Program.hDgsConfig.Config_Source_IntZ)[0] == 0) dataGridView1.Rows[15].Cells[1].Value = "Внутренний";
                        else dataGridView1.Rows[15].Cells[1].Value = "Внешний";
                        dataGridView1.Rows[16].Cells[1].Value = Utils.listIntZ.ElementAt(BitConverter.GetBytes(Program.hDgsConfig.Config_Source_IntZ)[1]);
                        dataGridView1.Rows[17].Cells[1].Value = Utils.listMode.ElementAt(BitConverter.GetBytes(Program.hDgsConfig.Config_Mode_FET)[1]);
                    }
                    else
                    {
                        dataGridView1.Rows[11].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView1.Rows[12].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView1.Rows[13].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView1.Rows[14].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView1.Rows[15].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView1.Rows[16].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        dataGridView1.Rows[17].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;

                        // For other sensor types the seven rows get a placeholder instead of being
                        // cleared, so no values from an earlier sensor type are left showing.
                        dataGridView1.Rows[11].Cells[1].Value = "Не используется";
                        dataGridView1.Rows[12].Cells[1].Value = "Не используется";
                        dataGridView1.Rows[13].Cells[1].Value = "Не используется";
                        dataGridView1.Rows[14].Cells[1].Value = "Не используется";
                        dataGridView1.Rows[15].Cells[1].Value = "Не используется";
                        dataGridView1.Rows[16].Cells[1].Value = "Не используется";
                        dataGridView1.Rows[17].Cells[1].Value = "Не используется";
                    }
                    // Input_I_out is in hundredths of a milliamp, so a value of 2000 prints "20
                    // мА".
                    dataGridView1.Rows[18].Cells[1].Value = (Program.hDgsConfig.Input_I_out / 100f).ToString() + " мА";
                    dataGridView1.Rows[19].Cells[1].Value = status;
                    // The isOptosense bit changes the temperature scale. With the bit set, the raw
                    // value is in hundredths, so 2350 shows 23.5. Without it the raw value is in
                    // tenths, so 235 shows 23.5.
                    if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.isOptosense) == 1)
                    {
                        dataGridView1.Rows[20].Cells[1].Value = Program.hDgsConfig.Input_Temp / 100f;
                        dataGridView1.Rows[21].Cells[1].Value = Program.hDgsConfig.Input_Sensor_Temp / 100f;
                    }
                    else
                    {
                        dataGridView1.Rows[20].Cells[1].Value = Program.hDgsConfig.Input_Temp / 10f;
                        dataGridView1.Rows[21].Cells[1].Value = Program.hDgsConfig.Input_Sensor_Temp / 10f;
                    }
                    // The high byte is cast to eSensorType. A byte with no named member prints as
                    // its number.
                    dataGridView1.Rows[22].Cells[1].Value = ((Utils.eSensorType)BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[1]).ToString();
                    // The gas cell joins the listGasType entry for the low byte of
                    // Input_Sensor_Type with the name from the Config_GasName registers.
                    dataGridView1.Rows[23].Cells[1].Value = Utils.listGasType.ElementAt(BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[0]) + " " + Utils.shortArrToAscii_Subscript(Program.hDgsConfig.Config_GasName);
                    // The major and minor numbers are joined with the culture's own decimal
                    // separator because float.Parse uses the current culture. Under a comma
                    // culture, major 2 and minor 4 become "2,4" and parse as 2.4.
                    char ch = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                    str = BitConverter.GetBytes(Program.hDgsConfig.Input_Version_Software)[1].ToString() + ch + BitConverter.GetBytes(Program.hDgsConfig.Input_Version_Software)[0].ToString();
                    float numf = float.Parse(str);
                    // The BLE panel is shown for versions from 2.3 up to, but not including, 6.0.
                    // The I_avr panel also needs 2.4 or later, and both panels are hidden outside
                    // that range.
                    if (numf >= 2.3f && numf < 6.0f)
                    {
                        BLE_panel.Visible = true;
                        if (numf >= 2.4f)
                            pan_I_avr.Visible = true;
                        else
                            pan_I_avr.Visible = false;
                    }
                    else
                    {
                        BLE_panel.Visible = false;
                        pan_I_avr.Visible = false;
                    }
                    // The dual reading needs bit 0 of Config_Unit_Mode and a version below 4. It
                    // shows the native concentration divided by mul in the Config_Settings unit,
                    // then the 32-bit mg/m3 register in hundredths.
                    if ((Program.hDgsConfig.Config_Unit_Mode & 0x01) == 1 && float.Parse(str) < 4)
                    {
                        dataGridView1.Rows[24].Cells[1].Value = (Program.hDgsConfig.Input_Sensor_Conc / mul).ToString() + " " + Utils.listUnits.ElementAt((Program.hDgsConfig.Config_Settings & 0xF0) >> 4) + "; "
                        + (BitOperations.ShortsToInteger(Program.hDgsConfig.Input_Conc_mg_Hi, Program.hDgsConfig.Input_Conc_mg_Lo) / 100f).ToString() + " мг/м3";
                    }
                    else
                    {
                        // Otherwise only one value is shown. With bit 2 clear it is the native
                        // concentration divided by mul. With bit 2 set it is the mg/m3 register in
                        // hundredths, and strUnit is then "мг/м3" from row 4.
                        if ((Program.hDgsConfig.Config_Unit_Mode & 0x04) == 0)
                        {
                            dataGridView1.Rows[24].Cells[1].Value = (Program.hDgsConfig.Input_Sensor_Conc / mul).ToString() + " " + strUnit;
                        }
                        else
                        {
                            dataGridView1.Rows[24].Cells[1].Value = (BitOperations.ShortsToInteger(Program.hDgsConfig.Input_Conc_mg_Hi, Program.hDgsConfig.Input_Conc_mg_Lo) / 100f).ToString() + " " + strUnit;
                        }
                    }
                    // This layout shows Input_Sensor_State as a raw number. The compact layout
                    // maps it through listSensorStatus instead.
                    dataGridView1.Rows[25].Cells[1].Value = Program.hDgsConfig.Input_Sensor_State;
                    dataGridView1.Rows[26].Cells[1].Value = BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Version_Software)[1].ToString() + "." + BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Version_Software)[0].ToString() + "." + Program.hDgsConfig.Input_Sensor_Version_Build.ToString();
                    dataGridView1.Rows[27].Cells[1].Value = Program.hDgsConfig.Input_Sensor_Version_Build;
                    dataGridView1.Rows[28].Cells[1].Value = Program.hDgsConfig.Input_Sensor_LevelConnect.ToString() + "%";
                    // The sensor scale coefficient is stored in hundredths, so 150 shows as 1.5.
                    dataGridView1.Rows[29].Cells[1].Value = Program.hDgsConfig.Config_KoeffScale_Sensor / 100f;
                    // Both supply readings are divided by 10, so a raw 33 shows as 3.3.
                    dataGridView1.Rows[30].Cells[1].Value = Program.hSensor.U_3V / 10f;
                    dataGridView1.Rows[31].Cells[1].Value = Program.hSensor.U_5V / 10f;
                    // The calibration concentration uses the same mul divisor as the live
                    // concentration, which keeps the two comparable.
                    dataGridView1.Rows[32].Cells[1].Value = Program.hDgsConfig.Hold_calib_conc / mul;
                    // Rows 33–34 are shown only for this sensor type. For other types they are
                    // hidden, and their old values stay in the hidden cells.
                    if (BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[1] == (byte)Utils.eSensorType.Фид)
                    {
                        dataGridView1.Rows[33].Visible = true;
                        dataGridView1.Rows[34].Visible = true;
                        dataGridView1.Rows[33].Cells[1].Value = Program.hDgsConfig.Hold_PID_time_mes;
                        dataGridView1.Rows[34].Cells[1].Value = Program.hDgsConfig.Hold_PID_interval;
                    }
                    else
                    {
                        dataGridView1.Rows[33].Visible = false;
                        dataGridView1.Rows[34].Visible = false;
                    }
                }
                else
                {
                    // In the compact layout, output current, status, temperatures, sensor type and
                    // gas take rows 9–14, with the concentration in row 15.
                    dataGridView1.Rows[9].Cells[1].Value = (Program.hDgsConfig.Input_I_out / 100f).ToString() + " мА";
                    dataGridView1.Rows[10].Cells[1].Value = status;
                    if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.isOptosense) == 1)
                    {
                        dataGridView1.Rows[11].Cells[1].Value = Program.hDgsConfig.Input_Temp / 100f;
                        dataGridView1.Rows[12].Cells[1].Value = Program.hDgsConfig.Input_Sensor_Temp / 100f;
                    }
                    else
                    {
                        dataGridView1.Rows[11].Cells[1].Value = Program.hDgsConfig.Input_Temp / 10f;
                        dataGridView1.Rows[12].Cells[1].Value = Program.hDgsConfig.Input_Sensor_Temp / 10f;
                    }
                    dataGridView1.Rows[13].Cells[1].Value = ((Utils.eSensorType)BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[1]).ToString();
                    dataGridView1.Rows[14].Cells[1].Value = Utils.listGasType.ElementAt(BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[0]) + " " + Utils.shortArrToAscii_Subscript(Program.hDgsConfig.Config_GasName);
                    // The mg/m3 part is added only when DISABLE_Conc_mg is clear and the unit
                    // index from bits 4–7 is at least 1. With the bit set, index 1 or more still
                    // appends "; " after the unit.
                    if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Conc_mg) == 1)
                    {
                        if ((Program.hDgsConfig.Config_Settings & 0xF0) >> 4 >= 1)
                        {
                            dataGridView1.Rows[15].Cells[1].Value = (Program.hDgsConfig.Input_Sensor_Conc / mul).ToString() + " " + Utils.listUnits.ElementAt((Program.hDgsConfig.Config_Settings & 0xF0) >> 4) + "; ";
                        }
                        else
                        {
                            dataGridView1.Rows[15].Cells[1].Value = (Program.hDgsConfig.Input_Sensor_Conc / mul).ToString() + " " + Utils.listUnits.ElementAt((Program.hDgsConfig.Config_Settings & 0xF0) >> 4);
                        }
                    }
                    else
                    {
                        if ((Program.hDgsConfig.Config_Settings & 0xF0) >> 4 >= 1)
                        {
                            dataGridView1.Rows[15].Cells[1].Value = (Program.hDgsConfig.Input_Sensor_Conc / mul).ToString() + " " + Utils.listUnits.ElementAt((Program.hDgsConfig.Config_Settings & 0xF0) >> 4) + "; "
                            + (BitOperations.ShortsToInteger(Program.hDgsConfig.Input_Conc_mg_Hi, Program.hDgsConfig.Input_Conc_mg_Lo) / 100f).ToString() + " мг/м3";
                        }
                        else
                        {
                            dataGridView1.Rows[15].Cells[1].Value = (Program.hDgsConfig.Input_Sensor_Conc / mul).ToString() + " " + Utils.listUnits.ElementAt((Program.hDgsConfig.Config_Settings & 0xF0) >> 4);
                        }
                    }
                    // Input_Sensor_State indexes listSensorStatus, so a state beyond the end of
                    // the list throws into the catch.
                    dataGridView1.Rows[16].Cells[1].Value = Utils.listSensorStatus.ElementAt(Program.hDgsConfig.Input_Sensor_State);
                    dataGridView1.Rows[17].Cells[1].Value = BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Version_Software)[1].ToString() + "." + BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Version_Software)[0].ToString() + "." + Program.hDgsConfig.Input_Sensor_Version_Build.ToString();
                    dataGridView1.Rows[18].Cells[1].Value = Program.hDgsConfig.Input_Sensor_Version_Build;
                    dataGridView1.Rows[19].Cells[1].Value = Program.hDgsConfig.Input_Sensor_LevelConnect.ToString() + "%";
                    dataGridView1.Rows[20].Cells[1].Value = Program.hDgsConfig.Config_KoeffScale_Sensor / 100f;
                }
                // The button text names the mode to switch into. So when bit 7 of Config_State is
                // set the button offers the working mode, and when it is clear it offers the
                // service mode.
                if (((Program.hDgsConfig.Config_State & 0x80) >> 7) != 1)
                {
                    tb_mode.Text = "В сервисный";
                    tb_mode.Image = ConfiguratorDGSLight.Properties.Resources.mode_work;
                }
                else
                {
                    tb_mode.Text = "В рабочий";
                    tb_mode.Image = ConfiguratorDGSLight.Properties.Resources.mode_service;
                }
            }
            catch (Exception e)
            {
                // Only the stack trace is written to the log, not the exception message. The
                // method returns normally after logging.
                Program.printLog("Ошибка обновления данных с прибора: " + e.StackTrace, (int)Program.eLogMessageType.ERROR);
            }
        }
    }
}
