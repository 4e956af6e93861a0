/*
 * Main window of a configurator that talks to a gas-sensing device over a serial Modbus link. It
 * holds the port and parameter controls, a two-column grid of named read-outs, and public fields
 * for the current action, calibration flags, the working mode and hardware info that other code
 * reads and sets. The constructor builds the controls, puts the form in the disconnected state,
 * checks for a key file and lays out the grid; the key-file result fixes how many rows the grid
 * gets and in what order. parseVersion turns the firmware version and build from
 * Program.hDgsConfig into a number, and thresholds on that number set or clear feature bits in
 * Program.DEVICE_DISABLE_FEATURES.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO.Ports;
using System.Timers;



namespace ConfiguratorDGSLight
{
    public partial class FormMainView : Form
    {
        /// <summary>
        /// Every operation the form can carry out; the one in progress is held in CURRENT_ACTION,
        /// which starts at READ_HOLDS.
        /// </summary>
        public enum eAction
        {
            READ_HOLDS, WRITE_HOLDS, LOAD_CONFIG, RESET_UID, RESET_MOTOHOURS, CALIBRATE_SENSITIVE, CALIBRATE_ZERO, READ_STATIC, WRITE_STATIC, KEEPALIVE, READ_DEBUG_CONNECTION, READ_DEBUG_COUNTER2, DATE_TIME_RESET,CALIBRATE_MASSA,
            READ_INPUT, WRITE_CONNECTION, WRITE_SERIAL, WRITE_PARAMS, CALIB_OPEN, CALIB_WAIT, CALIB_START_4mA, CALIB_START_20mA, CALIB_STOP_4mA, CALIB_STOP_20mA,
            CALIB_CONC_START, CALIB_CONC_STOP, CALIB_ZERO_START, CALIB_ZERO_STOP, CALIB_TEST_4mA, CALIB_TEST_20mA, CALIB_TEST_XmA, CALIB_TEST_CANCEL,
            CHANGE_MODE, READ_HW, SET_DEFAULT, GET_DEFAULT, WRITE_HW, UNIT_MOD2, WAIT
        }
        /// <summary>
        /// Connection states passed to changeServerStatus; the constructor starts the form in
        /// Disconnected.
        /// </summary>
        public enum eAppState { Disconnected, Connected, OfflineMode }

        public string formtitle;
        public help Helpform;

        private byte TMP_MODBUS_ADDR = 0;

        public String VERSIA = "2.66";

        public OldMode formOldMode = new OldMode();


        private string counter_debug = "";

        public eAction CURRENT_ACTION = eAction.READ_HOLDS;
        /// <summary>
        /// Set once in the constructor from Utils.checkKeyFile and read by CreateTables to choose
        /// the grid layout. Changing it later does not reshape the grid unless CreateTables runs
        /// again.
        /// </summary>
        public bool FLAG_ZENTARIA_USER = false;
        public bool FLAG_BROADCAST_CALIB = false;
        public bool FLAG_BROADCAST_WRITE = false;
        public float VALUE_CALIB = 0f;
        public bool LED_TOGGLE = false;
        public bool mod2 = false;
        public ushort CALIB_CONC = 0;
        public string HWver = "";

        //старт и загрузка
        private bool nfirst_run = false;
        private bool nfirst_start = false;


        //второй модификации
        private byte number_mod2_unit = 0;
        private byte discret_mod2 = 0;
        private ushort top_range_mod2 = 0;
        private ushort BLE_reg_switch = 0;
        //функции copy paste для старой модификации
        public bool Oldmode = false;
        private Utils.structDgsConfig _config_ForSave;
        /// <summary>
        /// Three words of hardware information, created zeroed with the form.
        /// </summary>
        public ushort[] HW_info = new ushort[3];
        //основной класс
        public My_modbus.my_modbus mb = new My_modbus.my_modbus();

        //таблицы параметров
        private int[] velvemex_array_baud = new int[] { 0, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        /// <summary>
        /// Maps a position to a parity: 0 gives None, 1 Odd, 2 Even. The baud table above works the
        /// same way, with 0 at position 0, then 1 giving 1200, 4 giving 9600 and 8 giving 115200.
        /// </summary>
        private Parity[] velvemex_array_parity = new Parity[] { Parity.None, Parity.Odd, Parity.Even };

        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tb_refresh;
        public DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Column0;
        private DataGridViewTextBoxColumn Column1;
        private GroupBox groupBox_com;
        private Button btn_write_connections;
        private NumericUpDown COM_numericUpDown_hart_address;
        private Label label3;
        private Label label1;
        private NumericUpDown COM_numericUpDown_modbus_address;
        private Label label2;
        private ComboBox COM_comboBox_portspeed;
        private Label label5;
        private ComboBox COM_comboBox_parity;
        private Label label6;
        private ComboBox COM_comboBox_sbits;
        private GroupBox groupBox_params;
        private ComboBox Lite_comboBox_limit2;
        private ComboBox Lite_comboBox_limit1;
        private Label label_gas_unit_7;
        private Label label_gas_unit_8;
        private Label label_gas_unit_6;
        private Label label32;
        private Label label_gas_unit_4;
        private Label label11;
        private Label label7;
        private Label label13;
        private Label label15;
        private Label label17;
        private Label label21;
        private Label label19;
        private Label label16;
        private NumericUpDown Lite_numericUpDown_deadzone;
        private NumericUpDown Lite_numericUpDown_timelimit2;
        private NumericUpDown Lite_numericUpDown_MagCalib;
        private NumericUpDown Lite_numericUpDown_hist2;
        private NumericUpDown Lite_numericUpDown_limit2;
        private TextBox Lite_textBox_serial;
        private Button btn_write_serial;
        private Label label14;
        private NumericUpDown Lite_numericUpDown_limit1;
        private NumericUpDown Lite_numericUpDown_hist1;
        private NumericUpDown Lite_numericUpDown_timelimit1;
        private NumericUpDown Lite_numericUpDown_I_service;
        private NumericUpDown Lite_numericUpDown_I_init;
        private Label label_gas_unit_3;
        private Label label_gas_unit_5;
        private Label label4;
        private Label label22;
        private Label label34;
        private Label label33;
        private NumericUpDown Lite_numericUpDown_timereset;
        private Label label18;
        private Label label10;
        private Label label12;
        public RichTextBox textBox_logs;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel_led;
        private ToolStripButton tb_calibrate;
        private ToolStripDropDownButton tb_service;
        private ToolStripMenuItem tbm_reset_uid;
        private ToolStripMenuItem tbm_reset_motohours;
        private ToolStripMenuItem tbm_additional;
        public BackgroundWorker backWork;
        private ToolStripSplitButton tb_config;
        private ToolStripMenuItem tbmi_config_save;
        private ToolStripMenuItem tbmi_config_load;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton tb_open_offline;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem ctx_menu_clear;
        private ToolStripMenuItem tbm_service;
        private ToolStripButton tb_mode;
        private ToolStripStatusLabel toolStripStatusLabel_message;
        private Label label_gas_unit_9;
        private Label label23;
        private NumericUpDown Lite_numericUpDown_point_20mA;
        private ToolStripMenuItem tbm_correct_table;
        private ToolStripStatusLabel toolStripStatusLabel_current_com;
        private GroupBox groupBox_info;
        private Label label9;
        private Label label8;
        private Label label_hwsens;
        private Label label_hwdat;
        private GroupBox groupBox_Unit;
        private Panel panel2;
        private RadioButton rbDoubleUnit;
        private RadioButton rbOneUnit;
        private Label label26;
        private Panel panel1;
        private RadioButton rbGaz_Unit;
        private RadioButton rbMgUnit;
        private Label label29;
        private ToolStripMenuItem сохранитьЗаводскиеНастройкиToolStripMenuItem;
        private ToolStripMenuItem загрузитьЗаводскиеНастройкиToolStripMenuItem;
        private Button button1;
        private Button btn_write_param;
        private MaskedTextBox tbHWdat;
        private ToolStripButton tb_start;
        private ToolStrip toolStrip2;
        private ToolStripButton tb_settings;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tb_modbus_id_save;
        public ToolStripTextBox tool_textbox_modbus_id;
        private ToolStripLabel toolStripLabel1;
        private Label label25;
        private Label label_swsens;
        private Label label24;
        private Label label_swdat;
        private Button btn_ff_write;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton help_button;
        private Panel panel3;
        private Panel top_tok;
        private NumericUpDown num_DiskretMG;
        private Label label27;
        private Panel pnlDiskretMg;
        private GroupBox groupBox_mod2;
        private Label label28;
        private NumericUpDown nudDiscret;
        private Panel panel6;
        private RadioButton rbVol;
        private RadioButton rbLel;
        private Label label31;
        private Button button2;
        private Label label30;
        private NumericUpDown nudRange;
        private Label l_mod2_unit;
        private SerialPort sPort;
        private Label label36;
        private NumericUpDown numUD_Range_mass_unit;
        private Label label35;
        private Label labelBLE;
        private ComboBox cbBle;
        private Panel BLE_panel;
        private Label label38;
        private Label label20;
        private NumericUpDown Lite_numericUpDown_scale_coeff;
        private Panel pan_I_avr;

        private IContainer components = null;


        /// <summary>
        /// Runs in a fixed order: controls first, then the connection state, then the key-file
        /// check, then the grid rows, then the port name in the status bar.
        /// </summary>
        public FormMainView()
        {
            // Has to come first, because every later step writes to controls that only exist after
            // this call.
            InitializeComponent();
            // Starts the form in the disconnected state before any device data is shown.
            changeServerStatus(eAppState.Disconnected);
            
            // Must be read before CreateTables, which builds its rows from this flag.
            FLAG_ZENTARIA_USER = Utils.checkKeyFile();
            // Fills the grid with row names, each showing "Неизвестно" until real values arrive.
            CreateTables();
            // Shows the stored port name from the application settings, not a port that has been
            // opened.
            toolStripStatusLabel_current_com.Text = "Порт: " + Properties.Settings.Default.COM_NAME;

        }



        /// <summary>
        /// Rebuilds the read-out grid as name and value pairs, with every value set to
        /// "Неизвестно".
        /// </summary>
        private void CreateTables()
        {
            // Clearing first means a second call replaces the rows rather than adding another full
            // set under the first.
            dataGridView1.Rows.Clear();


            // The two layouts differ in row count (35 with the flag, 21 without) and in position.
            // For example, "Выходной ток" is row 18 with the flag and row 9 without. Anything that
            // addresses rows by index has to follow FLAG_ZENTARIA_USER.
            if (FLAG_ZENTARIA_USER)
            {
                // Extended layout of 35 rows: identity at 0–2, range settings at 3–8, ADC and gain
                // settings at 9–16, then mode, current, state and temperature at 17–20, sensor
                // values at 21–32 and the two FID rows at 33–34.
                dataGridView1.Rows.Add("ID модуля", "Неизвестно" );
                dataGridView1.Rows.Add("Заводской номер", "Неизвестно");
                dataGridView1.Rows.Add("Версия ПО", "Неизвестно");

                dataGridView1.Rows.Add("Тип газа", "Неизвестно");
                dataGridView1.Rows.Add("Единицы измерения", "Неизвестно");
                dataGridView1.Rows.Add("Дискретность", "Неизвестно");
                dataGridView1.Rows.Add("Нижнее значение диапазона", "Неизвестно");
                dataGridView1.Rows.Add("Отображаемый диапазон", "Неизвестно");
                // In this layout row 8 is the mass-unit measured range; the short layout puts
                // "Измеряемый диапазон" in the same position.
                dataGridView1.Rows.Add("Изм. диапазон масс ед.", "Неизвестно");

                dataGridView1.Rows.Add("АЦП нижнее", "Неизвестно");
                dataGridView1.Rows.Add("АЦП верхнее", "Неизвестно");
                dataGridView1.Rows.Add("Ключ КЗ", "Неизвестно");
                dataGridView1.Rows.Add("К усиления", "Неизвестно");
                dataGridView1.Rows.Add("R нагрузки", "Неизвестно");
                dataGridView1.Rows.Add("Смещение", "Неизвестно");
                dataGridView1.Rows.Add("Источник U опорн.", "Неизвестно");
                dataGridView1.Rows.Add("Смещение нуля", "Неизвестно");

                // "Режим" appears only in this layout, so it has no row in the short one.
                dataGridView1.Rows.Add("Режим", "Неизвестно");
                dataGridView1.Rows.Add("Выходной ток", "Неизвестно");
                dataGridView1.Rows.Add("Состояние", "Неизвестно");
                dataGridView1.Rows.Add("Температура", "Неизвестно");
                
                dataGridView1.Rows.Add("СЕНСОР. Температура", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Тип сенсора", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Тип газа", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Концентрация", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Состояние", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Версия ПО", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Версия ПО. Build", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Качество связи, %", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Масштаб. коэф.", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Напряжение 3V", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Напряжение 5V", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Калиб. концентрация", "Неизвестно");

                dataGridView1.Rows.Add("ФИД. Время измерения", "Неизвестно");
                dataGridView1.Rows.Add("ФИД. Интервал работы", "Неизвестно");

            }
            else
            {
                // Short layout of 21 rows. It has no ADC, gain, offset or mode rows, and it ends
                // after the sensor scale coefficient with no calibration-concentration or FID
                // rows. The first nine rows match the extended layout position for position.
                dataGridView1.Rows.Add("ID модуля", "Неизвестно");
                dataGridView1.Rows.Add("Заводской номер", "Неизвестно");
                dataGridView1.Rows.Add("Версия ПО", "Неизвестно");

                dataGridView1.Rows.Add("Тип газа", "Неизвестно");
                dataGridView1.Rows.Add("Единицы измерения", "Неизвестно");
                dataGridView1.Rows.Add("Дискретность", "Неизвестно");
                dataGridView1.Rows.Add("Нижнее значение диапазона", "Неизвестно");
                dataGridView1.Rows.Add("Отображаемый диапазон", "Неизвестно");
                dataGridView1.Rows.Add("Измеряемый диапазон", "Неизвестно");

                dataGridView1.Rows.Add("Выходной ток", "Неизвестно");
                dataGridView1.Rows.Add("Состояние", "Неизвестно");
                dataGridView1.Rows.Add("Температура", "Неизвестно");
               
                dataGridView1.Rows.Add("СЕНСОР. Температура", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Тип сенсора", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Тип газа", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Концентрация", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Состояние", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Версия ПО", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Версия ПО. Build", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Качество связи, %", "Неизвестно");
                dataGridView1.Rows.Add("СЕНСОР. Масштаб. коэф.", "Неизвестно");
            }
        }

        /// <summary>
        /// Builds a decimal version number from the device's software version word and build
        /// number, then sets the feature-disable bits to match. It reads Program.hDgsConfig, so
        /// that has to hold data from the device before this is called.
        /// </summary>
        private void parseVersion()
        {
            // Holds the version as text so that byte values and a zero-padded build can be joined
            // before parsing.
            string ver_num_to_control;
            // Byte [1] of the version word goes before the culture's decimal separator and byte [0]
            // after it as two digits, with the build appended as three digits. With byte[1]=1,
            // byte[0]=4 and build 180 the string is "1,04180", which reads as 1.0418.
            ver_num_to_control = BitConverter.GetBytes(Program.hDgsConfig.Input_Version_Software)[1] + System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator +
                     BitConverter.GetBytes(Program.hDgsConfig.Input_Version_Software)[0].ToString("D2") + Program.hDgsConfig.Input_Version_Build.ToString("D3");
            // The parsed version; each threshold test below compares against it.
            double ver_num = 0;


            // A string that does not parse stops the method before any bit is changed, so
            // DEVICE_DISABLE_FEATURES keeps its previous value.
            try
            {
                // double.Parse uses the current culture, whose separator is the one put in above.
                ver_num = double.Parse(ver_num_to_control);
                // Above 6 marks the isOptosense bit and disables tables, the high range and 20 mA
                // together. A version of exactly 6 takes the else branch.
                if (ver_num > 6)
                {
                    
                    // Each setBit call returns the updated mask, which is stored back before the
                    // next call, so the four changes add up.
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.isOptosense, 1);
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_HiRange, 1);
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_20mA, 1);
                }
                else {
                    
                    // All four bits are cleared first, so flags left over from an earlier device
                    // do not carry into this one. The two threshold tests below then switch single
                    // features off again.
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.isOptosense, 0);
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 0);
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_HiRange, 0);
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_20mA, 0);
                    // For example, "1,03100" parses to 1.031, which is below both thresholds, so
                    // 20 mA and the high range both stay disabled. A value of exactly 1.03144
                    // passes this test.
                    if (ver_num < 1.03144)
                    {
                        Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_20mA, 1);
                    } 
                    // For example, 1.03144 keeps 20 mA enabled but is still below 1.0418, so the
                    // high range is disabled. From 1.0418 up to 6, nothing is disabled.
                    if (ver_num < 1.04180)
                    {
                        Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_HiRange, 1);
                    }
                }
            }
            catch (Exception)
            {

                // Passes the parse exception to the caller unchanged. When it is thrown, the
                // feature bits are left as they were.
                throw;
            }



        }
    }
}
