/*
 * Loads a saved device configuration from a file, shows it in numeric fields and three two-column
 * grids, and sends its hold-register part to the device on request. The constructor builds the
 * layout and adds fixed placeholder rows. Opening a file replaces the Passport field and redraws
 * everything from it by fixed row indices, so the row order set at startup must match the indices
 * the update methods write to. Writing runs on a BackgroundWorker: the click handler locks the
 * buttons, DoWork sends a mode command and then Passport.DgsConfig, and the completion handler
 * unlocks the buttons and reports the outcome. The row-building and grid-update methods for the
 * sensor and Mipex grids are public and static and take the grid and passport as arguments, so
 * they do not depend on this form's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    /// <summary>
    /// Запись конфигурации прибора из файла
    /// </summary>
    public class FormConfigLoad : Form
    {        
        /// <summary>
        /// Паспортные параметры
        /// </summary>
        Utils.sPassport Passport;

        /// <summary>
        /// Read-only path box; it receives text only after Utils.LoadPassport returns, so non-empty
        /// text is the "a configuration is loaded" condition that btn_write_Click checks.
        /// </summary>
        private TextBox tbox_path;
        /// <summary>
        /// Disabled while a write runs, so Passport cannot be replaced while the worker thread
        /// reads it.
        /// </summary>
        private Button btn_open;
        private Button btn_write;
        /// <summary>
        /// Holds two items; updateTableHold sets its SelectedIndex from bit 15 of Config_Limit2, so
        /// index 0 and index 1 mirror that bit's two states.
        /// </summary>
        private ComboBox Lite_comboBox_limit2;
        /// <summary>
        /// Same as the second combo, but driven by bit 15 of Config_Limit1.
        /// </summary>
        private ComboBox Lite_comboBox_limit1;
        /// <summary>
        /// All eight label_gas_unit_* labels receive the same units text, copied from row 4 of
        /// dataGridView_inputs at the end of updateTableHold.
        /// </summary>
        private Label label_gas_unit_7;
        private Label label_gas_unit_8;
        private Label label_gas_unit_6;
        private Label label32;
        private Label label_gas_unit_4;
        private Label label_gas_unit_2;
        private Label label11;
        private Label label7;
        private Label label13;
        private Label label15;
        private Label label17;
        /// <summary>
        /// Disabled in the designer, so it only shows the scaled Config_ValueLow; its bounds are
        /// -65535..65535.
        /// </summary>
        private NumericUpDown Lite_numericUpDown_value_lo;
        private Label label20;
        private Label label9;
        private Label label19;
        private Label label16;
        /// <summary>
        /// Shows Config_DeadZone divided by the discreteness divisor; its Minimum keeps the
        /// NumericUpDown default of 0 and its Maximum is 65535.
        /// </summary>
        private NumericUpDown Lite_numericUpDown_deadzone;
        /// <summary>
        /// Shows one byte of Config_TimeLimit, in seconds and unscaled; the bounds of ±65535 are
        /// wider than a byte needs.
        /// </summary>
        private NumericUpDown Lite_numericUpDown_timelimit2;
        /// <summary>
        /// Maximum 255, so a scaled magnet-calibration value above 255 makes the Value assignment
        /// throw inside updateTableHold.
        /// </summary>
        private NumericUpDown Lite_numericUpDown_MagCalib;
        /// <summary>
        /// No Maximum is set, so the NumericUpDown default of 100 applies; a raw Config_KoeffScale
        /// above 10000 (100.00 after dividing by 100) throws when assigned.
        /// </summary>
        private NumericUpDown Lite_numericUpDown_scale_coeff;
        /// <summary>
        /// Maximum 255, which matches one byte of Config_Histerezis before the discreteness divisor
        /// is applied.
        /// </summary>
        private NumericUpDown Lite_numericUpDown_hist2;
        private NumericUpDown Lite_numericUpDown_limit2;
        private NumericUpDown Lite_numericUpDown_value_hi;
        private Label label14;
        private NumericUpDown Lite_numericUpDown_limit1;
        private GroupBox groupBox_params;
        private NumericUpDown Lite_numericUpDown_hist1;
        private NumericUpDown Lite_numericUpDown_timelimit1;
        /// <summary>
        /// Two decimal places; the value is the raw register divided by 100, so it is shown in mA
        /// with hundredths.
        /// </summary>
        private NumericUpDown Lite_numericUpDown_I_service;
        private NumericUpDown Lite_numericUpDown_I_init;
        private Label label_gas_unit_1;
        private Label label_gas_unit_3;
        private Label label_gas_unit_5;
        private Label label4;
        private Label label22;
        private Label label34;
        private Label label33;
        /// <summary>
        /// Shows Config_TimeReset as whole seconds, with no scaling.
        /// </summary>
        private NumericUpDown Lite_numericUpDown_timereset;
        private Label label18;
        private Label label8;
        private Label label10;
        private Label label12;
        /// <summary>
        /// Three tabs: the general grid on the first page, the sensor grid on the second and the
        /// Mipex grid on the third.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        /// <summary>
        /// Public; createDataTable fills it with 27 rows, and the update methods write to column 1
        /// of rows 0 to 26 by index.
        /// </summary>
        public DataGridView dataGridView_inputs;
        /// <summary>
        /// Column0 and Column1 are the parameter-name and value columns; every update writes to
        /// Cells[1], the value column.
        /// </summary>
        private DataGridViewTextBoxColumn Column0;
        private DataGridViewTextBoxColumn Column1;
        private TabPage tabPage3;
        /// <summary>
        /// Filled with 16 rows by createSensorRows; updateOperSensorValues writes rows 0 to 15.
        /// </summary>
        public DataGridView dataGridView_sensor;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        /// <summary>
        /// Filled with 15 rows by createMipexRows; updateOperMipexValues writes rows 0 to 14.
        /// </summary>
        public DataGridView dataGridView_mipex;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        /// <summary>
        /// Placed over the same strip as the path box and the Open button, and filled to 0, 50 and
        /// 100 as DoWork reports each stage.
        /// </summary>
        private ProgressBar progressBar;
        /// <summary>
        /// WorkerReportsProgress is enabled in InitializeComponent; without it, the ReportProgress
        /// calls in DoWork would throw InvalidOperationException.
        /// </summary>
        public BackgroundWorker backgroundWorker;
        private Label progressLabel;

        /// <summary>
        /// Контейнер компонентов формы
        /// </summary>
        private IContainer components = null;
                        
        /// <summary>
        /// The constructor builds the controls, adds the placeholder rows, and hides the progress
        /// controls until a write starts.
        /// </summary>
        public FormConfigLoad()
        {
            // Must run first. createDataTable adds rows with two values each, and
            // DataGridView.Rows.Add throws when the grid's columns do not exist yet.
            InitializeComponent();
            createDataTable();

            // The designer already hides the progress bar but leaves progressLabel visible, so
            // both are hidden here explicitly.
            progressBar.Visible = false;
            progressLabel.Visible = false;
        }

        /// <summary>
        /// Создать на экране несколько таблиц для показа значений
        /// </summary>
        private void createDataTable()
        {
            // A failure while adding rows goes to Program.printLog and is not shown to the user.
            // Rows after the failure point are then missing, and later index-based updates to them
            // throw.
            try
            {
                // Конфигурация - ОБЩЕЕ
                dataGridView_inputs.Rows.Add(new object[] { "ID модуля", "Неизвестно" });
                // Rows are addressed by the order of Add: 0 is the module ID, 1 the serial number,
                // and so on to 26 for the scale coefficient. updateTableHold writes rows 3 to 14,
                // and updateTableInput writes rows 0 to 2 and 15 to 26.
                dataGridView_inputs.Rows.Add(new object[] { "Заводской номер", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Версия ПО", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Тип газа", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Единицы измерения", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Дискретность", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "АЦП нижнее", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "АЦП верхнее", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Ключ КЗ", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "К усиления", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "R нагрузки", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Смещение", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Источник U опорн.", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Смещение нуля", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Режим", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Выходной ток", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Состояние", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "Температура", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "СЕНСОР. Температура", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "СЕНСОР. Тип сенсора", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "СЕНСОР. Тип газа", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "СЕНСОР. Концентрация", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "СЕНСОР. Состояние", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "СЕНСОР. Версия ПО", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "СЕНСОР. Версия ПО. Build", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "СЕНСОР. Качество связи, %", "Неизвестно" });
                dataGridView_inputs.Rows.Add(new object[] { "СЕНСОР. Масштаб. коэф., %", "Неизвестно" });

                // The sensor and Mipex grids get their rows from the public static builders, which
                // take the grid as an argument.
                createSensorRows(dataGridView_sensor);
                createMipexRows(dataGridView_mipex);
            }
            catch (Exception ex)
            {
                Program.printLog("Ошибка обновления данных с сенсора: " + ex.Message, (int)Program.eLogMessageType.ERROR);
            }
        }              

        /// <summary>
        /// Строки таблицы сенсора (общие с окном дополнительных параметров)
        /// </summary>
        public static void createSensorRows(DataGridView dataGridView_sensor)
        {
            // Параметры сенсора
            dataGridView_sensor.Rows.Add(new object[] { "Концентрация", "Неизвестно" });
            // This Add order fixes indices 0 to 15, which updateOperSensorValues writes
            // one-to-one.
            dataGridView_sensor.Rows.Add(new object[] { "Состояние", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Температура", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Питание 3V", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Питание 5V", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Напряж. на сенсоре", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Напряж. питания моста", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Напряж.середины моста", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Напряж. с пиллистора", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Напряж.подогрева", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Нижнее значение АЦП", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Верхнее значение АЦП", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Наработка по времени", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Наработка по времени", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Наработка по концентрации", "Неизвестно" });
            dataGridView_sensor.Rows.Add(new object[] { "Наработка по концентрации", "Неизвестно" });
        }

        /// <summary>
        /// Строки таблицы Mipex (общие с окном дополнительных параметров)
        /// </summary>
        public static void createMipexRows(DataGridView dataGridView_mipex)
        {
            // Значения Mipex
            dataGridView_mipex.Rows.Add(new object[] { "Температура преобразователя в отсчетах АЦП ", "Неизвестно" });
            // This Add order fixes indices 0 to 14, which updateOperMipexValues writes one-to-one.
            dataGridView_mipex.Rows.Add(new object[] { "Фильтр. отношение, умноженное на темп. коэфф.", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Сигнал рабочего приемника в отсчетах АЦП", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Сигнал опорного приемника в отсчетах АЦП", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Отношение Us/Uref с учетом коэффициента ZERO1 ", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Отношение St` с учетом коэффициента ZERO2 ", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Отношение Sz с учетом коэффициента температурной чувствительности ", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Текущая концентрация датчика", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Масштабированная концентрация с учетом калибровочного коэффициента", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Кодированное статус слово ", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Серийный номер ASCII", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Характеристика датчика", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Тип преобразователя", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Версия ПО микроконтроллера ", "Неизвестно" });
            dataGridView_mipex.Rows.Add(new object[] { "Серийный номер", "Неизвестно" });
        }
        
        /// <summary>
        /// Обновить содержимое таблицы с регистрами hold
        /// </summary>
        private void updateTableHold()
        {
            // The whole method is one try block. The first exception, such as a value outside a
            // NumericUpDown's Minimum/Maximum or an index past the end of a Utils list, stops all
            // later assignments. Fields already set keep their values, and a message box names the
            // error.
            try
            {
                // Divisor for concentration-type fields, taken from bits 9 and 8 of
                // Config_Settings; the same case also sets how many decimals the scaled fields
                // show.
                float dimension = 0;
                // Проверяем правильность бит множителя дискретности в регистре конфигурации
                switch ((Passport.DgsConfig.Config_Settings & 0x0300) >> 8)
                {
                    // Example: Config_Settings = 0x0245 gives (0x0245 & 0x0300) >> 8 = 2, so the
                    // divisor is 100 and the fields show two decimals.
                    case 0:
                        dimension = 1;
                        // Показывать целые значения
                        Lite_numericUpDown_limit1.DecimalPlaces = 0;
                        Lite_numericUpDown_limit2.DecimalPlaces = 0;
                        Lite_numericUpDown_hist1.DecimalPlaces = 0;
                        Lite_numericUpDown_hist2.DecimalPlaces = 0;
                        Lite_numericUpDown_value_lo.DecimalPlaces = 0;
                        Lite_numericUpDown_value_hi.DecimalPlaces = 0;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 0;
                        break;
                    case 1: // Множитель в разрядах 9 и 8 (0000 0011 0000 0000)
                        // With a divisor of 10, a raw threshold of 125 is shown as 12.5.
                        dimension = 10; 
                        // Показывать десятичные значения
                        Lite_numericUpDown_limit1.DecimalPlaces = 1;
                        Lite_numericUpDown_limit2.DecimalPlaces = 1;
                        Lite_numericUpDown_hist1.DecimalPlaces = 1;
                        Lite_numericUpDown_hist2.DecimalPlaces = 1;
                        Lite_numericUpDown_value_lo.DecimalPlaces = 1;
                        Lite_numericUpDown_value_hi.DecimalPlaces = 1;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 1;
                        break;
                    case 2:// Множитель в разрядах 9 и 8 (0000 0011 0000 0000)
                        dimension = 100; 
                        // Показывать сотые значения
                        Lite_numericUpDown_limit1.DecimalPlaces = 2;
                        Lite_numericUpDown_limit2.DecimalPlaces = 2;
                        Lite_numericUpDown_hist1.DecimalPlaces = 2;
                        Lite_numericUpDown_hist2.DecimalPlaces = 2;
                        Lite_numericUpDown_value_lo.DecimalPlaces = 2;
                        Lite_numericUpDown_value_hi.DecimalPlaces = 2;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 2;
                        break;
                    case 3:// Множитель в разрядах 9 и 8 (0000 0011 0000 0000)
                        dimension = 1000; 
                        // Показывать тысячные значения
                        Lite_numericUpDown_limit1.DecimalPlaces = 3;
                        Lite_numericUpDown_limit2.DecimalPlaces = 3;
                        Lite_numericUpDown_hist1.DecimalPlaces = 3;
                        Lite_numericUpDown_hist2.DecimalPlaces = 3;
                        Lite_numericUpDown_value_lo.DecimalPlaces = 3;
                        Lite_numericUpDown_value_hi.DecimalPlaces = 3;
                        Lite_numericUpDown_deadzone.DecimalPlaces = 3;
                        break;
                    default: // Непредусмотренные значения
                        MessageBox.Show("Ошибка. Некорректно указан множитель дискретности (" +
                            ((Passport.DgsConfig.Config_Settings & 0x0300) >> 8).ToString() + "). Это значение может принимать только 0, 1, 2, 3", "Ошибка",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dimension = -1;
                        break;
                }

                // Сброс всех, если вылезет ошибка в чтении данных, то будет хотя-бы 0
                Lite_numericUpDown_value_hi.Text = "0";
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
                Lite_numericUpDown_scale_coeff.Text = "0";
                // Убираем выделение красным цветом
                Lite_numericUpDown_value_hi.BackColor = Color.White;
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
                // Заполняем содержимое таблицы с hold регистрами
                Lite_numericUpDown_value_lo.Value = (decimal)(Passport.DgsConfig.Config_ValueLow / dimension);
                Lite_numericUpDown_value_hi.Value = (decimal)(Passport.DgsConfig.Config_ValueHigh / dimension);
                // Bit 15 of each limit register becomes the combo index. The remaining bits are
                // the threshold magnitude.
                Lite_comboBox_limit1.SelectedIndex = BitOperations.getBit(Passport.DgsConfig.Config_Limit1, 15);
                Lite_comboBox_limit2.SelectedIndex = BitOperations.getBit(Passport.DgsConfig.Config_Limit2, 15);
                // Clearing bit 15 leaves only the magnitude. Example: 0x81F4 becomes 0x01F4 = 500,
                // which is shown as 50.0 with a divisor of 10, while bit 15 selected combo index 1
                // above.
                Lite_numericUpDown_limit1.Value = (decimal)((Passport.DgsConfig.Config_Limit1 & ~0x8000) / dimension);
                Lite_numericUpDown_limit2.Value = (decimal)((Passport.DgsConfig.Config_Limit2 & ~0x8000) / dimension);
                // Config_Histerezis packs both hysteresis values; element 0 from ShortToBytes goes
                // to the first field and element 1 to the second, each divided by the discreteness
                // divisor.
                Lite_numericUpDown_hist1.Value = (decimal)(BitOperations.ShortToBytes(Passport.DgsConfig.Config_Histerezis)[0] / dimension);
                Lite_numericUpDown_hist2.Value = (decimal)(BitOperations.ShortToBytes(Passport.DgsConfig.Config_Histerezis)[1] / dimension);
                // The two delay values are also packed bytes of one register, but they are in
                // seconds and are not divided by the discreteness divisor.
                Lite_numericUpDown_timelimit1.Value = BitOperations.ShortToBytes(Passport.DgsConfig.Config_TimeLimit)[0];
                Lite_numericUpDown_timelimit2.Value = BitOperations.ShortToBytes(Passport.DgsConfig.Config_TimeLimit)[1];
                // Assigned directly as an integer. A value above the field's Maximum of 65535
                // cannot occur for a 16-bit register, but a negative one below -65535 would throw.
                Lite_numericUpDown_timereset.Value = Passport.DgsConfig.Config_TimeReset;
                // Масштабный коэффициент (десятичные значения * 100)
                Lite_numericUpDown_scale_coeff.Value = (decimal)(Passport.DgsConfig.Config_KoeffScale / 100f);
                // Ток выхода
                Lite_numericUpDown_I_init.Value = (decimal)(Passport.DgsConfig.Config_Iout_Init / 100f);
                // The register holds hundredths of a mA: 400 becomes 4.00, which matches the
                // field's two decimal places.
                Lite_numericUpDown_I_service.Value = (decimal)(Passport.DgsConfig.Config_Iout_Service / 100f);
                // The dead-zone field has a Minimum of 0, so a negative scaled value throws here
                // and stops the remaining assignments.
                Lite_numericUpDown_deadzone.Value = (decimal)(Passport.DgsConfig.Config_DeadZone / dimension);
                // With a divisor of 1, a raw value above 255 exceeds this field's Maximum and
                // throws. The grid rows below, from gas type to mode, are then left unfilled.
                Lite_numericUpDown_MagCalib.Value = (decimal)(Passport.DgsConfig.Config_Calib_MagnetConc / dimension);
                // Тип газа
                dataGridView_inputs.Rows[3].Cells[1].Value = Utils.listGasType.ElementAt(BitConverter.GetBytes(Passport.DgsConfig.Config_SensorType)[0]);
                // Тип единиц
                dataGridView_inputs.Rows[4].Cells[1].Value = Utils.listUnits.ElementAt((Passport.DgsConfig.Config_Settings & 0x00F0) >> 4);
                // Дискретность
                dataGridView_inputs.Rows[5].Cells[1].Value = dimension;
                // Нижнее значение АЦП
                dataGridView_inputs.Rows[6].Cells[1].Value = Passport.DgsConfig.Config_ADC_Lo;
                // Верхнее значение АЦП
                dataGridView_inputs.Rows[7].Cells[1].Value = Passport.DgsConfig.Config_ADC_Hi;
                // Ключ КЗ
                if (BitConverter.GetBytes(Passport.DgsConfig.Config_Mode_FET)[0] == 1)
                    dataGridView_inputs.Rows[8].Cells[1].Value = "Включен";
                else
                    dataGridView_inputs.Rows[8].Cells[1].Value = "Выключен";
                // Гэйн напряжения выхода
                dataGridView_inputs.Rows[9].Cells[1].Value = Utils.listKy.ElementAt(BitConverter.GetBytes(Passport.DgsConfig.Config_Ky_Rn)[0]);
                // R нагрузки для выхода потенциометрического
                dataGridView_inputs.Rows[10].Cells[1].Value = Utils.listRn.ElementAt(BitConverter.GetBytes(Passport.DgsConfig.Config_Ky_Rn)[1]);
                // Напряжение смещения
                if (BitConverter.GetBytes(Passport.DgsConfig.Config_Bias)[0] == 0)
                    dataGridView_inputs.Rows[11].Cells[1].Value = "- " + Utils.listBias.ElementAt(BitConverter.GetBytes(Passport.DgsConfig.Config_Bias)[1]);
                else
                    dataGridView_inputs.Rows[11].Cells[1].Value = "+ " + Utils.listBias.ElementAt(BitConverter.GetBytes(Passport.DgsConfig.Config_Bias)[1]);
                // Источник опорного напряжения
                if (BitConverter.GetBytes(Passport.DgsConfig.Config_Source_IntZ)[0] == 0)
                    dataGridView_inputs.Rows[12].Cells[1].Value = "Внутренний";
                else
                    dataGridView_inputs.Rows[12].Cells[1].Value = "Внешний";
                // Смещение нуля
                dataGridView_inputs.Rows[13].Cells[1].Value = Utils.listIntZ.ElementAt(BitConverter.GetBytes(Passport.DgsConfig.Config_Source_IntZ)[1]);
                // Режим
                dataGridView_inputs.Rows[14].Cells[1].Value = Utils.listMode.ElementAt(BitConverter.GetBytes(Passport.DgsConfig.Config_Mode_FET)[1]);
                
                // Изменить единицы в метках напротив значений Концентрации
                label_gas_unit_1.Text = dataGridView_inputs.Rows[4].Cells[1].Value.ToString();
                // The labels copy row 4, which was filled from bits 7 to 4 of Config_Settings
                // through Utils.listUnits; for example, 0x0245 gives index 4. If that index is
                // past the end of the list, ElementAt throws before this point and the labels keep
                // their previous text.
                label_gas_unit_2.Text = dataGridView_inputs.Rows[4].Cells[1].Value.ToString();
                label_gas_unit_3.Text = dataGridView_inputs.Rows[4].Cells[1].Value.ToString();
                label_gas_unit_4.Text = dataGridView_inputs.Rows[4].Cells[1].Value.ToString();
                label_gas_unit_5.Text = dataGridView_inputs.Rows[4].Cells[1].Value.ToString();
                label_gas_unit_6.Text = dataGridView_inputs.Rows[4].Cells[1].Value.ToString();
                label_gas_unit_7.Text = dataGridView_inputs.Rows[4].Cells[1].Value.ToString();
                label_gas_unit_8.Text = dataGridView_inputs.Rows[4].Cells[1].Value.ToString();                        
            }
            catch (Exception ex)
            { 
                // Reached from any failure above. The Open handler still goes on to
                // updateTableInput after this message.
                MessageBox.Show("Невозможно отобразить выбранную конфигурацю. " + ex.Message);
            }
        }


        /// <summary>
        /// Fills rows 0 to 2 and 15 to 26 from the passport's input fields. The method has no try
        /// block, so an exception reaches the catch in btn_open_Click, and the sensor and Mipex
        /// grids are then not redrawn.
        /// </summary>
        private void updateTableInput()
        {
            // Модуль
            dataGridView_inputs.Rows[0].Cells[1].Value = Passport.DgsConfig.Config_ID;
            // Серийник
            dataGridView_inputs.Rows[1].Cells[1].Value = BitOperations.ShortsToInteger(Passport.DgsConfig.Input_Serial_Hi, Passport.DgsConfig.Input_Serial_Lo);
            // Версия ПО
            dataGridView_inputs.Rows[2].Cells[1].Value =
                                BitConverter.GetBytes(Passport.DgsConfig.Input_Version_Software)[1] + "." +
                                BitConverter.GetBytes(Passport.DgsConfig.Input_Version_Software)[0] + "." +
                                Passport.DgsConfig.Input_Version_Build;
            // ВЫХОДНОЙ ТОК!!!
            dataGridView_inputs.Rows[15].Cells[1].Value = Passport.DgsConfig.Input_I_out / 100f + " мА";
            // Статусное слово датчика
            string strStatus = String.Empty;
            for (byte i = 1; i < 16; i++) // Первый бит умышленно опущен, потому что пишется константа, обновления она не содержит
            {
                // Посмотреть, нуль или один в данном бите
                if (BitOperations.getBit(Passport.DgsConfig.Input_State_Lo, i) == 1)
                {
                    // Each set bit i from 1 to 15 appends entry i of Utils.listStatus and a
                    // newline. Example: Input_State_Lo = 0x0006 sets bits 1 and 2 and gives two
                    // lines; no set bits gives an empty string.
                    strStatus += Utils.listStatus.ElementAt(i) + "\n";
                }
            }
            // The grid wraps text and sizes displayed rows to their content, so a multi-line
            // status string shows in full.
            dataGridView_inputs.Rows[16].Cells[1].Value = strStatus;
            // Температура
            dataGridView_inputs.Rows[17].Cells[1].Value = Passport.DgsConfig.Input_Temp / 10f;

            // Информация о подключенном сенсоре
            dataGridView_inputs.Rows[18].Cells[1].Value = Passport.DgsConfig.Input_Sensor_Temp / 10f;
            // The second byte from BitConverter.GetBytes (the high byte of a 16-bit value on
            // little-endian hardware) is cast to the enum. A value with no named member prints as
            // its number.
            dataGridView_inputs.Rows[19].Cells[1].Value = ((Utils.eSensorType)BitConverter.GetBytes(Passport.DgsConfig.Input_Sensor_Type)[1]).ToString();
            // The low byte indexes Utils.listGasType; an index past the end throws
            // ArgumentOutOfRangeException.
            dataGridView_inputs.Rows[20].Cells[1].Value = Utils.listGasType.ElementAt(BitConverter.GetBytes(Passport.DgsConfig.Input_Sensor_Type)[0]);
            // Определить коэф. дискретности
            float dimension = 0; // Определение множителя из бит конфигурации
            // Same divisor rule as in updateTableHold, computed again here without touching any
            // controls or showing a warning.
            switch ((Passport.DgsConfig.Config_Settings & 0x0300) >> 8)
            {
                case 0: dimension = 1; break;
                case 1: dimension = 10; break;
                case 2: dimension = 100; break;
                case 3: dimension = 1000; break;
                default: dimension = -1; break;
            }
            // Example: a raw concentration of 1234 with a divisor of 100 is shown as 12.34.
            dataGridView_inputs.Rows[21].Cells[1].Value = Passport.DgsConfig.Input_Sensor_Conc / dimension;
            

            dataGridView_inputs.Rows[22].Cells[1].Value = Passport.DgsConfig.Input_Sensor_State;
            // Built as second byte, then first byte, then build number; on little-endian hardware
            // 0x0203 with build 15 becomes "2.3.15".
            dataGridView_inputs.Rows[23].Cells[1].Value = BitConverter.GetBytes(Passport.DgsConfig.Input_Sensor_Version_Software)[1] + "." +
                                BitConverter.GetBytes(Passport.DgsConfig.Input_Sensor_Version_Software)[0] + "." +
                                Passport.DgsConfig.Input_Sensor_Version_Build;
            dataGridView_inputs.Rows[24].Cells[1].Value = Passport.DgsConfig.Input_Sensor_Version_Build;
            // Shown as text with a percent sign appended, so this cell holds a string, not a
            // number.
            dataGridView_inputs.Rows[25].Cells[1].Value = Passport.DgsConfig.Input_Sensor_LevelConnect + "%";
            // Hundredths, as with the form's own scale coefficient: 125 is shown as 1.25.
            dataGridView_inputs.Rows[26].Cells[1].Value = Passport.DgsConfig.Config_KoeffScale_Sensor / 100f;            
        }

        /// <summary>
        /// Обновить таблицу с рабочими значениями сенсора
        /// </summary>
        private void updateOperSensorValues()
        {
            // The instance wrapper passes the current Passport, so it shows whatever the last
            // successful load put there.
            updateOperSensorValues(dataGridView_sensor, Passport);
        }

        /// <summary>
        /// Writes rows 0 to 15 of the given grid, so that grid needs the 16 rows from
        /// createSensorRows. The status text is built from Passport.DgsConfig.Input_State_Lo, the
        /// same source as row 16 of the general grid. Any exception, including a missing row, ends
        /// in a message box.
        /// </summary>
        public static void updateOperSensorValues(DataGridView dataGridView_sensor, Utils.sPassport Passport)
        {
            try
            {
                // Генерируем статусное слово
                string strStatus = string.Empty;
                for (byte i = 1; i < 16; i++) // Первый бит умышленно опущен, потому что пишется константа, обновления она не содержит
                {
                    // Посмотреть, нуль или один в данном бите
                    if (BitOperations.getBit(Passport.DgsConfig.Input_State_Lo, i) == 1)
                    {
                        strStatus += Utils.listStatus.ElementAt(i) + "\n";
                    }
                }
                // Обновить регистры
                dataGridView_sensor.Rows[0].Cells[1].Value = Passport.Sensor.Value;
                dataGridView_sensor.Rows[1].Cells[1].Value = strStatus;
                // Temperature and most voltages are stored in tenths: 235 is shown as 23.5.
                dataGridView_sensor.Rows[2].Cells[1].Value = Passport.Sensor.Temp / 10f;
                dataGridView_sensor.Rows[3].Cells[1].Value = Passport.Sensor.U_3V / 10f;
                dataGridView_sensor.Rows[4].Cells[1].Value = Passport.Sensor.U_5V / 10f;
                // Unlike its neighbours, this voltage is shown raw, with no division.
                dataGridView_sensor.Rows[5].Cells[1].Value = Passport.Sensor.U_Sens;
                dataGridView_sensor.Rows[6].Cells[1].Value = Passport.Sensor.U_Bridge1 / 10f;
                dataGridView_sensor.Rows[7].Cells[1].Value = Passport.Sensor.U_Bridge2 / 10f;
                dataGridView_sensor.Rows[8].Cells[1].Value = Passport.Sensor.U_Pellistor / 10f;
                dataGridView_sensor.Rows[9].Cells[1].Value = Passport.Sensor.U_Heat / 10f;
                dataGridView_sensor.Rows[10].Cells[1].Value = Passport.Sensor.ADC_Lo;
                dataGridView_sensor.Rows[11].Cells[1].Value = Passport.Sensor.ADC_Hi;
                dataGridView_sensor.Rows[12].Cells[1].Value = Passport.Sensor.Work_Time1;
                dataGridView_sensor.Rows[13].Cells[1].Value = Passport.Sensor.Work_Time2;
                dataGridView_sensor.Rows[14].Cells[1].Value = Passport.Sensor.Work_Conc1;
                dataGridView_sensor.Rows[15].Cells[1].Value = Passport.Sensor.Work_Conc2;
            }
            catch (Exception ex)
            {
                MessageBox.Show("{Ошибка обновления данных с сенсора}: " + ex.Message);
            }
        }

        /// <summary>
        /// Обновить значения полей в таблице с Mipex
        /// </summary>
        private void updateOperMipexValues()
        {
            // The instance wrapper passes the form's grid and current Passport.
            updateOperMipexValues(dataGridView_mipex, Passport);
        }

        /// <summary>
        /// Needs the 15 rows from createMipexRows; the serial, type and software-version arrays are
        /// converted by Utils.shortArrToAscii before display. Errors are shown in a message box.
        /// </summary>
        public static void updateOperMipexValues(DataGridView dataGridView_mipex, Utils.sPassport Passport)
        {
            try
            {
                dataGridView_mipex.Rows[0].Cells[1].Value = Passport.Mipex.Termo;
                dataGridView_mipex.Rows[1].Cells[1].Value = Passport.Mipex.St;
                dataGridView_mipex.Rows[2].Cells[1].Value = Passport.Mipex.Us;
                dataGridView_mipex.Rows[3].Cells[1].Value = Passport.Mipex.Uref;
                dataGridView_mipex.Rows[4].Cells[1].Value = Passport.Mipex.S;
                dataGridView_mipex.Rows[5].Cells[1].Value = Passport.Mipex.Stz;
                dataGridView_mipex.Rows[6].Cells[1].Value = Passport.Mipex.Stzkt;
                dataGridView_mipex.Rows[7].Cells[1].Value = Passport.Mipex.Conc1;
                dataGridView_mipex.Rows[8].Cells[1].Value = Passport.Mipex.Conc;
                dataGridView_mipex.Rows[9].Cells[1].Value = Passport.Mipex.Status;
                dataGridView_mipex.Rows[10].Cells[1].Value = Utils.shortArrToAscii(Passport.Mipex.Serial);
                dataGridView_mipex.Rows[11].Cells[1].Value = Passport.Mipex.Character;
                dataGridView_mipex.Rows[12].Cells[1].Value = Utils.shortArrToAscii(Passport.Mipex.Type);
                dataGridView_mipex.Rows[13].Cells[1].Value = Utils.shortArrToAscii(Passport.Mipex.Ver_SW);
                dataGridView_mipex.Rows[14].Cells[1].Value = BitOperations.ShortsToInteger(Passport.Mipex.Serial_Hi, Passport.Mipex.Serial_Lo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("{Ошибка обновления данных с Mipex}: " + ex.Message);
            }
        }
                
        /// <summary>
        /// Нажатие на кнопку ОТКРЫТЬ, для загрузки файла конфигурции прибора
        /// </summary>
        private void btn_open_Click(object sender, EventArgs e)
        {
            // Создать окно для открытия файла
            OpenFileDialog dialog = new OpenFileDialog();
            // Вызываем на экран
            DialogResult res = dialog.ShowDialog();
            // Если открыт файл
            if (res == DialogResult.OK)
            {                
                // Попробовать открыть файл конфигурции
                try
                {
                    // The result goes into a temporary first, so an IOException leaves both the
                    // path box and Passport unchanged. Only IOException is caught here.
                    Utils.sPassport tmp = Utils.LoadPassport(dialog.FileName);
                    // Set only after a successful load; btn_write_Click treats non-empty text as
                    // permission to write.
                    tbox_path.Text = dialog.FileName;
                    Passport = tmp;
                }
                catch (System.IO.IOException exc)
                {
                    // Выводим сообщение о провале подключения
                    MessageBox.Show("Ошибка открытия файла конфигурации. " + exc.Message);                    
                }
                
                // Вывести таблички
                try
                {
                    // Обновить таблицы
                    updateTableHold();
                    // updateTableHold shows its own errors, so a bad hold value does not stop
                    // these calls. After a failed load they redraw the previously loaded Passport.
                    updateTableInput();                    
                    // Reached only if updateTableInput did not throw; otherwise the sensor and
                    // Mipex grids keep their previous contents.
                    updateOperSensorValues();
                    updateOperMipexValues();
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Невозможно отобразить выбранную конфигурацю. " + exc.Message + exc.StackTrace);
                }
            }
            // Runs whether or not a file was chosen, releasing the dialog after it is used.
            dialog.Dispose();
        }

        /// <summary>
        /// Нажатие на кнопку ЗАПИСАТЬ
        /// Запускает процесс записи в прибор одной конфигурации
        /// </summary>
        private void btn_write_Click(object sender, EventArgs e)
        {
            //Если есть конфигурация, есть ок
            if (tbox_path.Text != string.Empty)
            {
                // Выключить активность кнопки записать
                btn_write.Enabled = false;
                // Both buttons are disabled while the worker runs. Calling RunWorkerAsync on a
                // busy worker throws InvalidOperationException, and a new load would replace
                // Passport while DoWork reads it on another thread.
                btn_open.Enabled = false;
                // Показать элементы прогресса записи
                progressLabel.Visible = true;
                // The progress bar covers the path box and the Open button; the disabled Write
                // button to their right stays visible.
                progressBar.Visible = true;
                // Запустить поток записи конфигурции в прибор
                backgroundWorker.RunWorkerAsync();
            }
            else
            {
                // Shown when no file has been loaded successfully since the form opened.
                MessageBox.Show("Выберите конфигурацию прибора");
            }

        }

        /// <summary>
        /// Записать конфигурацию, если файл найден
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Обновить процентики
            backgroundWorker.ReportProgress(0, "Переход в сервисный режим");

            // Записать команду перехода в сервисный режим
            ModbusOperations.writeCodeToDevice(3, 0x0080);
            // DoWork runs on a worker thread and does not touch controls; text and percentages
            // reach the UI through ReportProgress. Together these two sleeps pause 500 ms between
            // the mode command and the parameter write. An exception from either Modbus call ends
            // DoWork and arrives in e.Error.
            System.Threading.Thread.Sleep(300);
            System.Threading.Thread.Sleep(200);
            // Обновить процентики
            backgroundWorker.ReportProgress(50, "Запись параметров ДГС");
            // Записать параметры (конфигурацию)
            ModbusOperations.writeHoldValues(Passport.DgsConfig);
            // Pauses 200 ms after the write, before reporting 100 percent.
            System.Threading.Thread.Sleep(200);
            // Обновить процентики
            backgroundWorker.ReportProgress(100, "Параметры ДГС успешно записаны");
        }

        /// <summary>
        /// Обработка пересчета процентов записи конфигурции
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Обновить процентики
            progressBar.Value = e.ProgressPercentage;
            // Обновиить записи
            progressLabel.Text = e.UserState.ToString();

        }

        /// <summary>
        /// Обработка завершения записи конфигурции, вызывается когда обработка DoWork окончена.
        /// В случае с конфигуратором - при завершении записи.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Обновить процентики
            progressBar.Visible = false;
            // Обновиить записи
            progressLabel.Visible = false;
            // Вернуть активность кнопок
            btn_write.Enabled = true;
            // Runs on the UI thread after DoWork ends, whether it finished or threw. The progress
            // controls are hidden and both buttons re-enabled, then a non-null e.Error chooses the
            // error message over the success message.
            btn_open.Enabled = true;
            // Вывести записи
            if (e.Error != null)
                MessageBox.Show("Ошибка записи конфигурации: " + e.Error.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show("Конфигурация успешно записана", "Выполнено", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Освободить используемые ресурсы
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only during an explicit Dispose call, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form.Dispose releases the form's window and its child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Создание элементов формы
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            this.tbox_path = new TextBox();
            this.btn_open = new Button();
            this.btn_write = new Button();
            this.Lite_comboBox_limit2 = new ComboBox();
            this.Lite_comboBox_limit1 = new ComboBox();
            this.label_gas_unit_7 = new Label();
            this.label_gas_unit_8 = new Label();
            this.label_gas_unit_6 = new Label();
            this.label32 = new Label();
            this.label_gas_unit_4 = new Label();
            this.label_gas_unit_2 = new Label();
            this.label11 = new Label();
            this.label7 = new Label();
            this.label13 = new Label();
            this.label15 = new Label();
            this.label17 = new Label();
            this.Lite_numericUpDown_value_lo = new NumericUpDown();
            this.label20 = new Label();
            this.label9 = new Label();
            this.label19 = new Label();
            this.label16 = new Label();
            this.Lite_numericUpDown_deadzone = new NumericUpDown();
            this.Lite_numericUpDown_timelimit2 = new NumericUpDown();
            this.Lite_numericUpDown_MagCalib = new NumericUpDown();
            this.Lite_numericUpDown_scale_coeff = new NumericUpDown();
            this.Lite_numericUpDown_hist2 = new NumericUpDown();
            this.Lite_numericUpDown_limit2 = new NumericUpDown();
            this.Lite_numericUpDown_value_hi = new NumericUpDown();
            this.label14 = new Label();
            this.Lite_numericUpDown_limit1 = new NumericUpDown();
            this.groupBox_params = new GroupBox();
            this.Lite_numericUpDown_hist1 = new NumericUpDown();
            this.Lite_numericUpDown_timelimit1 = new NumericUpDown();
            this.Lite_numericUpDown_I_service = new NumericUpDown();
            this.Lite_numericUpDown_I_init = new NumericUpDown();
            this.label_gas_unit_1 = new Label();
            this.label_gas_unit_3 = new Label();
            this.label_gas_unit_5 = new Label();
            this.label4 = new Label();
            this.label22 = new Label();
            this.label34 = new Label();
            this.label33 = new Label();
            this.Lite_numericUpDown_timereset = new NumericUpDown();
            this.label18 = new Label();
            this.label8 = new Label();
            this.label10 = new Label();
            this.label12 = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.dataGridView_inputs = new DataGridView();
            this.Column0 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.tabPage3 = new TabPage();
            this.dataGridView_sensor = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridView_mipex = new DataGridView();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.progressBar = new ProgressBar();
            this.backgroundWorker = new BackgroundWorker();
            this.progressLabel = new Label();
            ((ISupportInitialize)(this.Lite_numericUpDown_value_lo)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_deadzone)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_timelimit2)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_MagCalib)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_scale_coeff)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_hist2)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_limit2)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_value_hi)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_limit1)).BeginInit();
            this.groupBox_params.SuspendLayout();
            ((ISupportInitialize)(this.Lite_numericUpDown_hist1)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_timelimit1)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_I_service)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_I_init)).BeginInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_timereset)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView_inputs)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView_sensor)).BeginInit();
            ((ISupportInitialize)(this.dataGridView_mipex)).BeginInit();
            this.SuspendLayout();
            // 
            // tbox_path
            // 
            this.tbox_path.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbox_path.BorderStyle = BorderStyle.FixedSingle;
            this.tbox_path.Location = new Point(12, 10);
            this.tbox_path.Multiline = true;
            this.tbox_path.ReadOnly = true;
            this.tbox_path.Name = "tbox_path";
            this.tbox_path.Size = new Size(691, 30);
            this.tbox_path.TabIndex = 0;
            // 
            // btn_open
            // 
            this.btn_open.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btn_open.FlatStyle = FlatStyle.Flat;
            this.btn_open.Location = new Point(700, 10);
            this.btn_open.Name = "btn_open";
            this.btn_open.Size = new Size(70, 30);
            this.btn_open.TabIndex = 1;
            this.btn_open.Text = "Открыть";
            this.btn_open.UseVisualStyleBackColor = true;
            this.btn_open.Click += new EventHandler(this.btn_open_Click);
            // 
            // btn_write
            // 
            this.btn_write.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btn_write.FlatStyle = FlatStyle.Flat;
            this.btn_write.Location = new Point(776, 10);
            this.btn_write.Name = "btn_write";
            this.btn_write.Size = new Size(100, 30);
            this.btn_write.TabIndex = 1;
            this.btn_write.Text = "ЗАПИСАТЬ";
            this.btn_write.UseVisualStyleBackColor = true;
            this.btn_write.Click += new EventHandler(this.btn_write_Click);
            // 
            // Lite_comboBox_limit2
            // 
            this.Lite_comboBox_limit2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Lite_comboBox_limit2.DropDownWidth = 90;
            this.Lite_comboBox_limit2.FormattingEnabled = true;
            this.Lite_comboBox_limit2.Items.AddRange(new object[] {
            ">(понижение)",
            "<(превышение)"});
            this.Lite_comboBox_limit2.Location = new Point(117, 154);
            this.Lite_comboBox_limit2.Name = "Lite_comboBox_limit2";
            this.Lite_comboBox_limit2.Size = new Size(29, 21);
            this.Lite_comboBox_limit2.TabIndex = 8;
            // 
            // Lite_comboBox_limit1
            // 
            this.Lite_comboBox_limit1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Lite_comboBox_limit1.DropDownWidth = 90;
            this.Lite_comboBox_limit1.FormattingEnabled = true;
            this.Lite_comboBox_limit1.Items.AddRange(new object[] {
            ">(понижение)",
            "<(превышение)"});
            this.Lite_comboBox_limit1.Location = new Point(117, 76);
            this.Lite_comboBox_limit1.Name = "Lite_comboBox_limit1";
            this.Lite_comboBox_limit1.Size = new Size(29, 21);
            this.Lite_comboBox_limit1.TabIndex = 8;
            // 
            // label_gas_unit_7
            // 
            this.label_gas_unit_7.AutoSize = true;
            this.label_gas_unit_7.Location = new Point(202, 235);
            this.label_gas_unit_7.Name = "label_gas_unit_7";
            this.label_gas_unit_7.Size = new Size(16, 13);
            this.label_gas_unit_7.TabIndex = 0;
            this.label_gas_unit_7.Text = "---";
            this.label_gas_unit_7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label_gas_unit_8
            // 
            this.label_gas_unit_8.AutoSize = true;
            this.label_gas_unit_8.Location = new Point(202, 260);
            this.label_gas_unit_8.Name = "label_gas_unit_8";
            this.label_gas_unit_8.Size = new Size(16, 13);
            this.label_gas_unit_8.TabIndex = 0;
            this.label_gas_unit_8.Text = "---";
            this.label_gas_unit_8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label_gas_unit_6
            // 
            this.label_gas_unit_6.AutoSize = true;
            this.label_gas_unit_6.Location = new Point(201, 182);
            this.label_gas_unit_6.Name = "label_gas_unit_6";
            this.label_gas_unit_6.Size = new Size(16, 13);
            this.label_gas_unit_6.TabIndex = 0;
            this.label_gas_unit_6.Text = "---";
            this.label_gas_unit_6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new Point(201, 207);
            this.label32.Name = "label32";
            this.label32.Size = new Size(25, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "сек";
            this.label32.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label_gas_unit_4
            // 
            this.label_gas_unit_4.AutoSize = true;
            this.label_gas_unit_4.Location = new Point(201, 157);
            this.label_gas_unit_4.Name = "label_gas_unit_4";
            this.label_gas_unit_4.Size = new Size(16, 13);
            this.label_gas_unit_4.TabIndex = 0;
            this.label_gas_unit_4.Text = "---";
            this.label_gas_unit_4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label_gas_unit_2
            // 
            this.label_gas_unit_2.AutoSize = true;
            this.label_gas_unit_2.Location = new Point(203, 53);
            this.label_gas_unit_2.Name = "label_gas_unit_2";
            this.label_gas_unit_2.Size = new Size(16, 13);
            this.label_gas_unit_2.TabIndex = 0;
            this.label_gas_unit_2.Text = "---";
            this.label_gas_unit_2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(64, 157);
            this.label11.Name = "label11";
            this.label11.Size = new Size(50, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Порог 2:";
            this.label11.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(11, 260);
            this.label7.Name = "label7";
            this.label7.Size = new Size(104, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Магнитная  калиб.:";
            this.label7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(36, 182);
            this.label13.Name = "label13";
            this.label13.Size = new Size(78, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Гистерезис 2:";
            this.label13.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(4, 207);
            this.label15.Name = "label15";
            this.label15.Size = new Size(108, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Задержка порога 2:";
            this.label15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(1, 336);
            this.label17.Name = "label17";
            this.label17.Size = new Size(115, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "I при инициализации:";
            this.label17.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Lite_numericUpDown_value_lo
            // 
            this.Lite_numericUpDown_value_lo.Enabled = false;
            this.Lite_numericUpDown_value_lo.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_value_lo.Location = new Point(118, 25);
            this.Lite_numericUpDown_value_lo.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.Lite_numericUpDown_value_lo.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.Lite_numericUpDown_value_lo.Name = "Lite_numericUpDown_value_lo";
            this.Lite_numericUpDown_value_lo.Size = new Size(79, 22);
            this.Lite_numericUpDown_value_lo.TabIndex = 1;
            this.Lite_numericUpDown_value_lo.TextAlign = HorizontalAlignment.Center;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(-4, 285);
            this.label20.Name = "label20";
            this.label20.Size = new Size(119, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Масшт. коэффициент:";
            this.label20.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(23, 53);
            this.label9.Name = "label9";
            this.label9.Size = new Size(91, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Верхний предел:";
            this.label9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(34, 235);
            this.label19.Name = "label19";
            this.label19.Size = new Size(81, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Мертвая зона:";
            this.label19.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(21, 311);
            this.label16.Name = "label16";
            this.label16.Size = new Size(95, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "T сброса аварии:";
            this.label16.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Lite_numericUpDown_deadzone
            // 
            this.Lite_numericUpDown_deadzone.DecimalPlaces = 2;
            this.Lite_numericUpDown_deadzone.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_deadzone.Location = new Point(118, 232);
            this.Lite_numericUpDown_deadzone.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.Lite_numericUpDown_deadzone.Name = "Lite_numericUpDown_deadzone";
            this.Lite_numericUpDown_deadzone.Size = new Size(79, 22);
            this.Lite_numericUpDown_deadzone.TabIndex = 1;
            this.Lite_numericUpDown_deadzone.TextAlign = HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_timelimit2
            // 
            this.Lite_numericUpDown_timelimit2.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_timelimit2.Location = new Point(117, 204);
            this.Lite_numericUpDown_timelimit2.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.Lite_numericUpDown_timelimit2.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.Lite_numericUpDown_timelimit2.Name = "Lite_numericUpDown_timelimit2";
            this.Lite_numericUpDown_timelimit2.Size = new Size(79, 22);
            this.Lite_numericUpDown_timelimit2.TabIndex = 1;
            this.Lite_numericUpDown_timelimit2.TextAlign = HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_MagCalib
            // 
            this.Lite_numericUpDown_MagCalib.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_MagCalib.Location = new Point(118, 257);
            this.Lite_numericUpDown_MagCalib.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.Lite_numericUpDown_MagCalib.Name = "Lite_numericUpDown_MagCalib";
            this.Lite_numericUpDown_MagCalib.Size = new Size(79, 22);
            this.Lite_numericUpDown_MagCalib.TabIndex = 1;
            this.Lite_numericUpDown_MagCalib.TextAlign = HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_scale_coeff
            // 
            this.Lite_numericUpDown_scale_coeff.DecimalPlaces = 2;
            this.Lite_numericUpDown_scale_coeff.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_scale_coeff.Location = new Point(118, 282);
            this.Lite_numericUpDown_scale_coeff.Name = "Lite_numericUpDown_scale_coeff";
            this.Lite_numericUpDown_scale_coeff.Size = new Size(79, 22);
            this.Lite_numericUpDown_scale_coeff.TabIndex = 2;
            this.Lite_numericUpDown_scale_coeff.TextAlign = HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_hist2
            // 
            this.Lite_numericUpDown_hist2.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_hist2.Location = new Point(117, 179);
            this.Lite_numericUpDown_hist2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.Lite_numericUpDown_hist2.Name = "Lite_numericUpDown_hist2";
            this.Lite_numericUpDown_hist2.Size = new Size(79, 22);
            this.Lite_numericUpDown_hist2.TabIndex = 1;
            this.Lite_numericUpDown_hist2.TextAlign = HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_limit2
            // 
            this.Lite_numericUpDown_limit2.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_limit2.Location = new Point(148, 154);
            this.Lite_numericUpDown_limit2.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.Lite_numericUpDown_limit2.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.Lite_numericUpDown_limit2.Name = "Lite_numericUpDown_limit2";
            this.Lite_numericUpDown_limit2.Size = new Size(48, 22);
            this.Lite_numericUpDown_limit2.TabIndex = 1;
            this.Lite_numericUpDown_limit2.TextAlign = HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_value_hi
            // 
            this.Lite_numericUpDown_value_hi.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_value_hi.Location = new Point(117, 50);
            this.Lite_numericUpDown_value_hi.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.Lite_numericUpDown_value_hi.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.Lite_numericUpDown_value_hi.Name = "Lite_numericUpDown_value_hi";
            this.Lite_numericUpDown_value_hi.Size = new Size(79, 22);
            this.Lite_numericUpDown_value_hi.TabIndex = 1;
            this.Lite_numericUpDown_value_hi.TextAlign = HorizontalAlignment.Center;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(7, 129);
            this.label14.Name = "label14";
            this.label14.Size = new Size(108, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Задержка порога 1:";
            this.label14.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Lite_numericUpDown_limit1
            // 
            this.Lite_numericUpDown_limit1.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_limit1.Location = new Point(148, 76);
            this.Lite_numericUpDown_limit1.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.Lite_numericUpDown_limit1.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.Lite_numericUpDown_limit1.Name = "Lite_numericUpDown_limit1";
            this.Lite_numericUpDown_limit1.Size = new Size(48, 22);
            this.Lite_numericUpDown_limit1.TabIndex = 1;
            this.Lite_numericUpDown_limit1.TextAlign = HorizontalAlignment.Center;
            this.Lite_numericUpDown_limit1.ThousandsSeparator = true;
            // 
            // groupBox_params
            // 
            this.groupBox_params.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.groupBox_params.AutoSize = true;
            this.groupBox_params.Controls.Add(this.Lite_comboBox_limit2);
            this.groupBox_params.Controls.Add(this.Lite_comboBox_limit1);
            this.groupBox_params.Controls.Add(this.label_gas_unit_7);
            this.groupBox_params.Controls.Add(this.label_gas_unit_8);
            this.groupBox_params.Controls.Add(this.label_gas_unit_6);
            this.groupBox_params.Controls.Add(this.label32);
            this.groupBox_params.Controls.Add(this.label_gas_unit_4);
            this.groupBox_params.Controls.Add(this.label_gas_unit_2);
            this.groupBox_params.Controls.Add(this.label11);
            this.groupBox_params.Controls.Add(this.label7);
            this.groupBox_params.Controls.Add(this.label13);
            this.groupBox_params.Controls.Add(this.label15);
            this.groupBox_params.Controls.Add(this.label17);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_value_lo);
            this.groupBox_params.Controls.Add(this.label20);
            this.groupBox_params.Controls.Add(this.label9);
            this.groupBox_params.Controls.Add(this.label19);
            this.groupBox_params.Controls.Add(this.label16);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_deadzone);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_timelimit2);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_MagCalib);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_scale_coeff);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_hist2);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_limit2);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_value_hi);
            this.groupBox_params.Controls.Add(this.label14);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_limit1);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_hist1);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_timelimit1);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_I_service);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_I_init);
            this.groupBox_params.Controls.Add(this.label_gas_unit_1);
            this.groupBox_params.Controls.Add(this.label_gas_unit_3);
            this.groupBox_params.Controls.Add(this.label_gas_unit_5);
            this.groupBox_params.Controls.Add(this.label4);
            this.groupBox_params.Controls.Add(this.label22);
            this.groupBox_params.Controls.Add(this.label34);
            this.groupBox_params.Controls.Add(this.label33);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_timereset);
            this.groupBox_params.Controls.Add(this.label18);
            this.groupBox_params.Controls.Add(this.label8);
            this.groupBox_params.Controls.Add(this.label10);
            this.groupBox_params.Controls.Add(this.label12);
            this.groupBox_params.Location = new Point(12, 46);
            this.groupBox_params.Name = "groupBox_params";
            this.groupBox_params.Size = new Size(264, 435);
            this.groupBox_params.TabIndex = 12;
            this.groupBox_params.TabStop = false;
            this.groupBox_params.Text = "Параметры";
            // 
            // Lite_numericUpDown_hist1
            // 
            this.Lite_numericUpDown_hist1.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_hist1.Location = new Point(117, 101);
            this.Lite_numericUpDown_hist1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.Lite_numericUpDown_hist1.Name = "Lite_numericUpDown_hist1";
            this.Lite_numericUpDown_hist1.Size = new Size(79, 22);
            this.Lite_numericUpDown_hist1.TabIndex = 1;
            this.Lite_numericUpDown_hist1.TextAlign = HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_timelimit1
            // 
            this.Lite_numericUpDown_timelimit1.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_timelimit1.Location = new Point(117, 126);
            this.Lite_numericUpDown_timelimit1.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.Lite_numericUpDown_timelimit1.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.Lite_numericUpDown_timelimit1.Name = "Lite_numericUpDown_timelimit1";
            this.Lite_numericUpDown_timelimit1.Size = new Size(79, 22);
            this.Lite_numericUpDown_timelimit1.TabIndex = 1;
            this.Lite_numericUpDown_timelimit1.TextAlign = HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_I_service
            // 
            this.Lite_numericUpDown_I_service.DecimalPlaces = 2;
            this.Lite_numericUpDown_I_service.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_I_service.Location = new Point(118, 358);
            this.Lite_numericUpDown_I_service.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.Lite_numericUpDown_I_service.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.Lite_numericUpDown_I_service.Name = "Lite_numericUpDown_I_service";
            this.Lite_numericUpDown_I_service.Size = new Size(79, 22);
            this.Lite_numericUpDown_I_service.TabIndex = 1;
            this.Lite_numericUpDown_I_service.TextAlign = HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_I_init
            // 
            this.Lite_numericUpDown_I_init.DecimalPlaces = 2;
            this.Lite_numericUpDown_I_init.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_I_init.Location = new Point(118, 333);
            this.Lite_numericUpDown_I_init.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.Lite_numericUpDown_I_init.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.Lite_numericUpDown_I_init.Name = "Lite_numericUpDown_I_init";
            this.Lite_numericUpDown_I_init.Size = new Size(79, 22);
            this.Lite_numericUpDown_I_init.TabIndex = 1;
            this.Lite_numericUpDown_I_init.TextAlign = HorizontalAlignment.Center;
            // 
            // label_gas_unit_1
            // 
            this.label_gas_unit_1.AutoSize = true;
            this.label_gas_unit_1.Location = new Point(203, 28);
            this.label_gas_unit_1.Name = "label_gas_unit_1";
            this.label_gas_unit_1.Size = new Size(16, 13);
            this.label_gas_unit_1.TabIndex = 0;
            this.label_gas_unit_1.Text = "---";
            this.label_gas_unit_1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label_gas_unit_3
            // 
            this.label_gas_unit_3.AutoSize = true;
            this.label_gas_unit_3.Location = new Point(204, 79);
            this.label_gas_unit_3.Name = "label_gas_unit_3";
            this.label_gas_unit_3.Size = new Size(16, 13);
            this.label_gas_unit_3.TabIndex = 0;
            this.label_gas_unit_3.Text = "---";
            this.label_gas_unit_3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label_gas_unit_5
            // 
            this.label_gas_unit_5.AutoSize = true;
            this.label_gas_unit_5.Location = new Point(204, 104);
            this.label_gas_unit_5.Name = "label_gas_unit_5";
            this.label_gas_unit_5.Size = new Size(16, 13);
            this.label_gas_unit_5.TabIndex = 0;
            this.label_gas_unit_5.Text = "---";
            this.label_gas_unit_5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(204, 129);
            this.label4.Name = "label4";
            this.label4.Size = new Size(25, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "сек";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(205, 311);
            this.label22.Name = "label22";
            this.label22.Size = new Size(25, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "сек";
            this.label22.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new Point(205, 361);
            this.label34.Name = "label34";
            this.label34.Size = new Size(22, 13);
            this.label34.TabIndex = 0;
            this.label34.Text = "мА";
            this.label34.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new Point(205, 336);
            this.label33.Name = "label33";
            this.label33.Size = new Size(22, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "мА";
            this.label33.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Lite_numericUpDown_timereset
            // 
            this.Lite_numericUpDown_timereset.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_timereset.Location = new Point(118, 308);
            this.Lite_numericUpDown_timereset.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.Lite_numericUpDown_timereset.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.Lite_numericUpDown_timereset.Name = "Lite_numericUpDown_timereset";
            this.Lite_numericUpDown_timereset.Size = new Size(79, 22);
            this.Lite_numericUpDown_timereset.TabIndex = 1;
            this.Lite_numericUpDown_timereset.TextAlign = HorizontalAlignment.Center;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(9, 361);
            this.label18.Name = "label18";
            this.label18.Size = new Size(107, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "I в сервис. режиме:";
            this.label18.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(27, 28);
            this.label8.Name = "label8";
            this.label8.Size = new Size(89, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Нижний предел:";
            this.label8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(63, 79);
            this.label10.Name = "label10";
            this.label10.Size = new Size(50, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Порог 1:";
            this.label10.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(37, 104);
            this.label12.Name = "label12";
            this.label12.Size = new Size(78, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Гистерезис 1:";
            this.label12.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new Point(282, 46);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(594, 435);
            this.tabControl1.TabIndex = 14;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridView_inputs);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(586, 409);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Общие параметры";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGridView_sensor);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(595, 373);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Параметры сенсора";
            // 
            // dataGridView_inputs
            // 
            this.dataGridView_inputs.AllowUserToAddRows = false;
            this.dataGridView_inputs.AllowUserToDeleteRows = false;
            this.dataGridView_inputs.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_inputs.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView_inputs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_inputs.Columns.AddRange(new DataGridViewColumn[] {
            this.Column0,
            this.Column1});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridView_inputs.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_inputs.Dock = DockStyle.Fill;
            this.dataGridView_inputs.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridView_inputs.Location = new Point(3, 3);
            this.dataGridView_inputs.MultiSelect = false;
            this.dataGridView_inputs.Name = "dataGridView_inputs";
            this.dataGridView_inputs.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView_inputs.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dataGridView_inputs.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView_inputs.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_inputs.Size = new Size(580, 403);
            this.dataGridView_inputs.TabIndex = 6;
            // 
            // Column0
            // 
            this.Column0.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Column0.HeaderText = "Параметр";
            this.Column0.Name = "Column0";
            this.Column0.ReadOnly = true;
            this.Column0.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column0.Width = 170;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "Значение";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dataGridView_mipex);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(595, 373);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Параметры ИК сенсора";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dataGridView_sensor
            // 
            this.dataGridView_sensor.AllowUserToAddRows = false;
            this.dataGridView_sensor.AllowUserToDeleteRows = false;
            this.dataGridView_sensor.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_sensor.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.dataGridView_sensor.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView_sensor.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Window;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.dataGridView_sensor.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView_sensor.Dock = DockStyle.Fill;
            this.dataGridView_sensor.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridView_sensor.Location = new Point(3, 3);
            this.dataGridView_sensor.MultiSelect = false;
            this.dataGridView_sensor.Name = "dataGridView_sensor";
            this.dataGridView_sensor.ReadOnly = true;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.Control;
            dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            this.dataGridView_sensor.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
            this.dataGridView_sensor.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridView_sensor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_sensor.Size = new Size(589, 367);
            this.dataGridView_sensor.TabIndex = 7;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.HeaderText = "Параметр";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 170;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "Значение";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridView_mipex
            // 
            this.dataGridView_mipex.AllowUserToAddRows = false;
            this.dataGridView_mipex.AllowUserToDeleteRows = false;
            this.dataGridView_mipex.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_mipex.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = SystemColors.Control;
            dataGridViewCellStyle9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            this.dataGridView_mipex.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridView_mipex.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = SystemColors.Window;
            dataGridViewCellStyle10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle10.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
            this.dataGridView_mipex.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridView_mipex.Dock = DockStyle.Fill;
            this.dataGridView_mipex.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridView_mipex.Location = new Point(3, 3);
            this.dataGridView_mipex.MultiSelect = false;
            this.dataGridView_mipex.Name = "dataGridView_mipex";
            this.dataGridView_mipex.ReadOnly = true;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = SystemColors.Control;
            dataGridViewCellStyle11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle11.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.True;
            this.dataGridView_mipex.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.True;
            this.dataGridView_mipex.RowsDefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridView_mipex.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_mipex.Size = new Size(589, 367);
            this.dataGridView_mipex.TabIndex = 7;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn3.HeaderText = "Параметр";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 170;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.HeaderText = "Значение";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.progressBar.Location = new Point(11, 10);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(759, 30);
            this.progressBar.TabIndex = 15;
            this.progressBar.Visible = false;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // progressLabel
            // 
            this.progressLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.progressLabel.AutoSize = true;
            this.progressLabel.BackColor = Color.Transparent;
            this.progressLabel.Location = new Point(370, 19);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new Size(44, 13);
            this.progressLabel.TabIndex = 16;
            this.progressLabel.Text = "Запись";
            this.progressLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FormConfigLoad
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(888, 493);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox_params);
            this.Controls.Add(this.btn_write);
            this.Controls.Add(this.btn_open);
            this.Controls.Add(this.tbox_path);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "FormConfigLoad";
            this.Text = "Записать конфигурацию из файла";
            ((ISupportInitialize)(this.Lite_numericUpDown_value_lo)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_deadzone)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_timelimit2)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_MagCalib)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_scale_coeff)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_hist2)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_limit2)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_value_hi)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_limit1)).EndInit();
            this.groupBox_params.ResumeLayout(false);
            this.groupBox_params.PerformLayout();
            ((ISupportInitialize)(this.Lite_numericUpDown_hist1)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_timelimit1)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_I_service)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_I_init)).EndInit();
            ((ISupportInitialize)(this.Lite_numericUpDown_timereset)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView_inputs)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView_sensor)).EndInit();
            ((ISupportInitialize)(this.dataGridView_mipex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
