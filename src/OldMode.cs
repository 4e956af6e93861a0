/*
 * Reads and writes devices of the older modifications. The variant is decided on each call from
 * Program.TypeDGS. Every device operation goes through exchange, which opens the port through the
 * main window, runs the operation, always closes the master, and reports the result in the status
 * label and the log. The values last read are kept in device. The write handlers copy the input
 * fields into device before sending, and a successful parameter write is followed by a fresh read.
 * Showing the form triggers a read, and closing it by the user only hides it.
 */
using System;
using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    /// <summary>
    /// Работа с приборами старых модификаций (Program.TypeDGS: DGS_mod1_old или DGS_mod2_old)
    /// через DGSDevice и порт главного окна (FormMainView.mb)
    /// </summary>
    public partial class OldMode : Form
    {
        /// <summary>
        /// Holds the last values read. The write handlers overwrite its fields from the inputs and
        /// then send them.
        /// </summary>
        private DGSDevice device = new DGSDevice();

        public OldMode()
        {
            InitializeComponent();
            // Index 0 maps to CODE_CALIB_GAS_ZERO in btn_calib_Click.
            cb_calib_code.SelectedIndex = 0;
        }

        private bool isMod1
        {
            // Any TypeDGS other than DGS_mod1_old is handled with the second-modification layout.
            get { return Program.TypeDGS == Program.typesDGS.DGS_mod1_old; }
        }

        /// <summary>
        /// Выполнить обмен с прибором на открытом порту. false и сообщение, если прибор не ответил.
        /// </summary>
        private bool exchange(string sAction, Func<My_modbus.my_modbus, bool> operation)
        {
            My_modbus.my_modbus mb = Program.fWindow_Main.mb;
            Utils.loadComSettings();
            bool result = false;
            string status;
            // If the port does not open, the operation is not run, result stays false and the
            // master's status is reported.
            if (Program.fWindow_Main.openOldModePort())
            {
                try
                {
                    result = operation(mb);
                }
                finally
                {
                    // The status is read before Close. The finally block closes the master even if
                    // the operation throws, though the label is then not updated.
                    status = mb.modbusStatus;
                    mb.Close();
                }
            }
            else status = mb.modbusStatus;
            // For example, "Чтение: выполнено", or "Чтение: нет ответа от прибора (" followed by
            // the status and ")".
            label_status.Text = sAction + (result ? ": выполнено" : ": нет ответа от прибора (" + status + ")");
            Program.printLog(label_status.Text, result ? (int)Program.eLogMessageType.NORMAL : (int)Program.eLogMessageType.ERROR);
            return result;
        }

        private void readDevice()
        {
            // The variant is read once, so the visible groups, the title and the read lambda all
            // agree.
            bool mod1 = isMod1;
            groupBox_imitate.Visible = !mod1;
            groupBox_calib.Visible = mod1;
            Text = mod1 ? "ДГС старой модификации 1" : "ДГС старой модификации 2";
            if (exchange("Чтение", mb =>
            {
                // Both reads must succeed. && skips the dynamic read if the full read fails.
                if (mod1) return device.ReadMod1_OLD_All(mb) && device.ReadMod1_OLD_Dyn(mb);
                // Раскладка второй модификации (mode_2_230) определяется перед чтением
                device.test_mod2_230(mb);
                // The return value of test_mod2_230 is not used; only the full read decides
                // success.
                return device.ReadMod2_OLD_All(mb);
            }))
                showDevice();
        }

        private void showDevice()
        {
            // The grid is rebuilt only after a successful read, so after a failure the previous
            // rows stay.
            grid_values.Rows.Clear();
            grid_values.Rows.Add("Состояние", device.State);
            grid_values.Rows.Add("Газ", device.Type_of_Gaz);
            grid_values.Rows.Add("Концентрация", device.Conc / device.Div);
            grid_values.Rows.Add("Единицы измерения", device.Unit);
            grid_values.Rows.Add("Температура", device.Tempertaure);
            grid_values.Rows.Add("Диапазон", device.Range);
            grid_values.Rows.Add("Заводской номер", device.ZavodNumber);
            grid_values.Rows.Add("Порог 1", device.Limit1);
            grid_values.Rows.Add("Порог 2", device.Limit2);
            if (isMod1)
            {
                grid_values.Rows.Add("Гистерезис 1 / 2", device.hist1 + " / " + device.hist2);
                grid_values.Rows.Add("Задержка 1 / 2", device.delay1 + " / " + device.delay2);
                grid_values.Rows.Add("Время калибровки", device.abort_time);
                grid_values.Rows.Add("Сенсор (тип, Ку, смещение, ноль, источник, режим, FET)", device.Sensor.type_Sens + ", " + device.Sensor.K_usil + ", " + device.Sensor.BIAS + ", "
                    + device.Sensor.Set_0 + ", " + device.Sensor.Source + ", " + device.Sensor.mode + ", " + device.Sensor.FET);
                grid_values.Rows.Add("Версия ПО", device.Version);
            }
            else
            {
                grid_values.Rows.Add("Гистерезис", device.hyst);
                grid_values.Rows.Add("Мертвая зона", device.death_zone);
                grid_values.Rows.Add("Наработка, ч", device.TimeWork);
            }
            grid_values.Rows.Add("Ток", device.I_of_fakt);
            grid_values.Rows.Add("Магнитная калибровка", device.magCalib);
            grid_values.Rows.Add("Сеть (адрес, скорость, четность, стоп)", device.cfgMBAdres + ", " + device.cfgBaudRate + ", " + device.cfgParity + ", " + device.cfgStopBit);
            // Поля для записи
            num_address.Value = device.cfgMBAdres;
            // A device value outside a field's range, such as a baud code above 16, makes this
            // assignment throw.
            num_baud.Value = device.cfgBaudRate;
            num_parity.Value = device.cfgParity;
            num_stop.Value = device.cfgStopBit;
            num_range.Value = device.Range;
            num_limit1.Value = device.Limit1;
            num_limit2.Value = device.Limit2;
            num_magcalib.Value = device.magCalib;
            num_current.Value = device.I_of_fakt;
            num_hist1.Value = device.hist1;
            num_hist2.Value = device.hist2;
            num_delay1.Value = device.delay1;
            num_delay2.Value = device.delay2;
            num_abort.Value = device.abort_time;
        }

        private void OldMode_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires on both show and hide; only showing triggers a read.
            if (Visible) readDevice();
        }

        private void OldMode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Окно показывается снова при следующем обнаружении старого прибора
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling and hiding keeps this instance and its device data. Other close
                // reasons, such as application exit, proceed.
                e.Cancel = true;
                Hide();
            }
        }

        private void btn_read_Click(object sender, EventArgs e)
        {
            readDevice();
        }

        private void btn_write_net_Click(object sender, EventArgs e)
        {
            device.cfgMBAdres = (int)num_address.Value;
            device.cfgBaudRate = (int)num_baud.Value;
            device.cfgParity = (int)num_parity.Value;
            device.cfgStopBit = (int)num_stop.Value;
            bool mod1 = isMod1;
            // The request goes to Program.MODBUS_ADDRESS, not to the newly entered address.
            exchange("Запись сетевых настроек", mb => mod1 ? device.WriteMod1_OLD_NET(mb, Program.MODBUS_ADDRESS) : device.WriteMod2_OLD_NET(mb, Program.MODBUS_ADDRESS));
        }

        private void btn_write_param_Click(object sender, EventArgs e)
        {
            // The field limits keep every value within the short range, so these casts do not
            // overflow.
            device.Range = (short)num_range.Value;
            device.Limit1 = (short)num_limit1.Value;
            device.Limit2 = (short)num_limit2.Value;
            device.magCalib = (short)num_magcalib.Value;
            device.I_of_fakt = (short)num_current.Value;
            device.hist1 = (short)num_hist1.Value;
            device.hist2 = (short)num_hist2.Value;
            device.delay1 = (short)num_delay1.Value;
            device.delay2 = (short)num_delay2.Value;
            device.abort_time = (short)num_abort.Value;
            bool mod1 = isMod1;
            // A second exchange re-reads the device, so the grid and fields show what it now
            // holds.
            if (exchange("Запись параметров", mb => mod1 ? device.write_param_old_mod1(mb) : device.write_param_old_mod2(mb)))
                readDevice();
        }

        private void btn_imitate_on_Click(object sender, EventArgs e)
        {
            exchange("Имитация включена", mb => device.imitate_gaz(mb, (short)num_gaz.Value, true));
        }

        private void btn_imitate_off_Click(object sender, EventArgs e)
        {
            // Turning imitation off sends concentration 0 together with false.
            exchange("Имитация выключена", mb => device.imitate_gaz(mb, 0, false));
        }

        private void btn_calib_Click(object sender, EventArgs e)
        {
            // Index 0 sends the zero-calibration code and index 1 the concentration code.
            ushort code = (ushort)(cb_calib_code.SelectedIndex == 0 ? Utils.SecureCode.CODE_CALIB_GAS_ZERO : Utils.SecureCode.CODE_CALIB_GAS_CONC);
            exchange("Запуск калибровки", mb => device.StartCalib_mod1(code, mb));
        }
    }
}
