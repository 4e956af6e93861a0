/*
 * Lets the user read, edit, compute, write, import and export three correction tables of the
 * connected device (temperature correction of zero, temperature correction of concentration, and
 * linearization), while it shows live readings and plots. The only link between the UI thread and
 * the BackgroundWorker is the `_action` field. UI handlers set it, and the worker loop reads it
 * and moves it on. It starts at READ_TABLES, goes to READ_INPUT polling, and any write action ends
 * back at READ_TABLES. Data moves through the shared `Program.hDgsConfig` and `Program.hSensor`
 * structures. The worker fills them over Modbus, and progress reports hand control to the UI
 * thread, where `updateTables` and `updateValues` rebuild the grids and boxes from them. A
 * one-second timer adds the polled values to three rolling plots, but only while polling is
 * active.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using ZedGraph;
using System.Linq;               // ToDictionary
using Excel = Microsoft.Office.Interop.Excel;    // Excel

namespace ConfiguratorDGSLight
{
    public partial class FormCorrectTables : Form
    {
        /// <summary>
        /// Shared state machine value. UI handlers write it and the worker thread reads and
        /// advances it. A handler sets the matching table field before it sets a write action, so
        /// the worker never sees the action before its data exists.
        /// </summary>
        private eAction _action = eAction.NONE;
        /// <summary>
        /// Rolling buffers behind the three curves that createPlots builds. Once a buffer is full,
        /// each Add drops the oldest point. The ADC buffer is given twice `_plot_capacity`, so its
        /// pane keeps a longer history.
        /// </summary>
        private RollingPointPairList _plot_data_t;
        private RollingPointPairList _plot_data_c;
        private RollingPointPairList _plot_data_adc;
        /// <summary>
        /// Raw register words parsed from the grids by parseTable_Z/C/L and then sent by the
        /// worker. Z and C hold 16 entries (8 temperature/coefficient pairs); L holds 32 (16
        /// pairs).
        /// </summary>
        private short[] _table_z;
        private short[] _table_c;
        private short[] _table_l;
        /// <summary>
        /// Number of samples shown in the concentration and temperature panes; the ADC pane shows
        /// twice this many.
        /// </summary>
        private int _plot_capacity = 50;
        /// <summary>
        /// X coordinate of the next plotted sample. It grows by one for every timer sample and is
        /// never reset, so axis windows are computed from it.
        /// </summary>
        private double _plot_currentx = 0;

        /// <summary>
        /// States of the worker loop in bworker_DoWork. Each write state ends by switching to
        /// READ_TABLES, and READ_TABLES hands over to READ_INPUT.
        /// </summary>
        private enum eAction
        {
            NONE = 0,
            WAIT = 1,
            READ_TABLES = 2,
            WRITE_TABLE_Z = 3,
            WRITE_TABLE_C = 4,
            WRITE_TABLE_L = 5,
            /// <summary>
            /// Writes the Z, C and L tables in that order in one pass.
            /// </summary>
            WRITE_TABLES = 6,
            /// <summary>
            /// Stays set while polling, so the worker keeps reading inputs until a handler picks
            /// another action.
            /// </summary>
            READ_INPUT = 7,
        }

        /// <summary>
        /// Values 0..3 match bits 8..9 of Config_Settings. The same two bits give both the divisor
        /// (1, 10, 100, 1000) and the number of decimals shown. For example, Config_Settings 0x0200
        /// gives (0x0200 &gt;&gt; 8) &amp; 3 = 2, so the divisor is 100 and the format is "F2".
        /// </summary>
        private enum eMult { none, m10, m100, m1000 }
        /// <summary>
        /// Severity codes for printStatus, cast to byte by callers; each one maps to a label
        /// colour.
        /// </summary>
        private enum eResult { OK, INFO, ATTENTION, ALLERT }
        private enum eDgsState { CONFIGURATION = 0x80 }     // бит 7 Config_State
        private enum eCommand { FSM_PAUSE = 3 }             // регистр режима
        // Коды старшего байта Input_Sensor_Type, как в Utils.eSensorType
        private enum eSensorType { UE = (int)Utils.eSensorType.Мипекс, LCD_new = (int)Utils.eSensorType.Электрохимия }

        /// <summary>
        /// Codes sent as ProgressPercentage through ReportProgress and decoded in
        /// bworker_ProgressChanged. Error also carries the exception message as UserState.
        /// </summary>
        private enum eStatus
        {
            None = 0,
            ReadInputs = 1,
            WriteTableZ = 2,
            WriteTableC = 3,
            WriteTableL = 4,
            UpdateTables = 5,
            StartWrite = 6,
            Error = 7,
            ErrorCounter = 8,
        }

        /// <summary>
        /// The order matters. The buffers must exist before createPlots binds curves to them, and
        /// the UI is locked before the worker starts, so no edit can happen until the first
        /// UpdateTables report unlocks it.
        /// </summary>
        public FormCorrectTables()
        {
            InitializeComponent();

            // Создаем списки с возможностью приращения
            _plot_data_c = new RollingPointPairList(_plot_capacity);
            _plot_data_t = new RollingPointPairList(_plot_capacity);
            _plot_data_adc = new RollingPointPairList(_plot_capacity * 2);

            // Curves keep references to the buffers, so points added later show up on redraw
            // without rebuilding the panes.
            createPlots();

            // Загружаем таблицы
            _action = eAction.READ_TABLES;
            // Only the UpdateTables progress report unlocks the UI again.
            lockUI(true);
            // The timer starts right away, but its ticks do nothing until the worker reaches
            // READ_INPUT.
            timer_plot_update.Start();
            // The worker begins with READ_TABLES, set just above.
            bworker.RunWorkerAsync();
        }

        #region Графики обратной связи

        /// <summary>
        /// Builds a master pane with three graph panes: concentration, temperature and ADC, in that
        /// order. addPlotValue uses these pane indices 0, 1 and 2, so the order of the mPane.Add
        /// calls must not change.
        /// </summary>
        private void createPlots()
        {
            // Создаем панели и кривые для графиков
            MasterPane mPane = zgraph_plots.MasterPane;
            // Synchronised axes let zoom or pan on one pane act on the others.
            zgraph_plots.IsSynchronizeXAxes = true;
            zgraph_plots.IsSynchronizeYAxes = true;
            // Removes the default pane, so the three panes added below take indices 0..2.
            mPane.PaneList.Clear();

            GraphPane pane1 = new GraphPane();
            GraphPane pane2 = new GraphPane();
            GraphPane pane3 = new GraphPane();
            pane1.Title.Text = "Концентрация";
            pane2.Title.Text = "Температура";
            pane3.Title.Text = "Текущее АЦП";
            pane1.CurveList.Clear();
            pane2.CurveList.Clear();
            pane3.CurveList.Clear();
            LineItem curve1d = pane1.AddCurve("Концентрация", _plot_data_c, Color.Blue, ZedGraph.SymbolType.None);
            LineItem curve2d = pane2.AddCurve("Температура", _plot_data_t, Color.Red, ZedGraph.SymbolType.None);
            LineItem curve3d = pane3.AddCurve("Текущее АЦП", _plot_data_adc, Color.DarkGreen, ZedGraph.SymbolType.None);
            mPane.Add(pane1);
            mPane.Add(pane2);
            mPane.Add(pane3);
            // Настройки для панэлей и осей
            for (int i = 0; i < mPane.PaneList.Count; i++)
            {
                // Fixed font sizes stop ZedGraph from rescaling text as the small control is laid
                // out.
                mPane.PaneList.ElementAt(i).IsFontsScaled = false;
                mPane.PaneList.ElementAt(i).Legend.IsVisible = false;
                mPane.PaneList.ElementAt(i).Title.FontSpec.Size = 10;
                mPane.PaneList.ElementAt(i).XAxis.Scale.FontSpec.Size = 8;
                mPane.PaneList.ElementAt(i).YAxis.Scale.FontSpec.Size = 8;
                mPane.PaneList.ElementAt(i).XAxis.Title.IsVisible = false;
            }
            // SetLayout needs a Graphics object to measure the panes; it is disposed right after.
            using (Graphics g = CreateGraphics())
            {
                mPane.SetLayout(g, PaneLayout.ExplicitCol21);
            }
            // AxisChange recalculates scales after panes and curves are set up; Invalidate
            // redraws.
            zgraph_plots.AxisChange();
            zgraph_plots.Invalidate();
        }

        /// <summary>
        /// Appends one sample to each buffer at the same X, then moves every pane's X window to
        /// follow the newest point. Called from the timer on the UI thread.
        /// </summary>
        private void addPlotValue(double conc, double temp, short adc)
        {
            // The high byte of Input_Sensor_Type picks how the raw ADC word is plotted. For the UE
            // code it stays signed; for other types it is reinterpreted as ushort, so a raw -2
            // plots as 65534.
            try
            {
                // Поддержка SENS_MX и UE+5B
                if (BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[1] == (byte)eSensorType.UE)
                    _plot_data_adc.Add(_plot_currentx, adc);
                else
                    _plot_data_adc.Add(_plot_currentx, (ushort)adc);
                // Concentration arrives already divided by the multiplier, and temperature in
                // degrees.
                _plot_data_c.Add(_plot_currentx, conc);
                _plot_data_t.Add(_plot_currentx, temp);
                // X is advanced after the three Adds, so all three points of one sample share one
                // X.
                _plot_currentx++;
                // The window shows the last `_plot_capacity` samples once there are more. With
                // capacity 50 and `_plot_currentx` 73, the concentration and temperature panes
                // span 23..73; before that they span 0..`_plot_currentx`.
                double x_min, x_max;
                // Значения концентрации и температуры
                if (_plot_currentx > _plot_capacity)
                {
                    x_min = _plot_currentx - _plot_capacity;
                    x_max = _plot_currentx;
                }
                else
                {
                    x_min = 0;
                    x_max = _plot_currentx;
                }
                // Panes 0 and 1 are concentration and temperature; they share the 50-sample
                // window.
                zgraph_plots.MasterPane.PaneList.ElementAt(0).XAxis.Scale.Min = x_min;
                zgraph_plots.MasterPane.PaneList.ElementAt(0).XAxis.Scale.Max = x_max;
                zgraph_plots.MasterPane.PaneList.ElementAt(1).XAxis.Scale.Min = x_min;
                zgraph_plots.MasterPane.PaneList.ElementAt(1).XAxis.Scale.Max = x_max;
                // Значения АЦП
                if (_plot_currentx > _plot_capacity * 2)
                {
                    x_min = _plot_currentx - _plot_capacity * 2;
                    x_max = _plot_currentx;
                }
                else
                {
                    x_min = 0;
                    x_max = _plot_currentx;
                }
                // The ADC pane uses a window twice as wide. At `_plot_currentx` 73 it spans 0..73;
                // at 130 it spans 30..130.
                zgraph_plots.MasterPane.PaneList.ElementAt(2).XAxis.Scale.Min = x_min;
                zgraph_plots.MasterPane.PaneList.ElementAt(2).XAxis.Scale.Max = x_max;
                // AxisChange must follow the scale changes, or the new Min/Max are not applied
                // before Invalidate.
                zgraph_plots.AxisChange();
                zgraph_plots.Invalidate();
            }
            catch (Exception e)
            {
                // Errors go to the status label instead of escaping from the timer tick.
                printStatus("Ошибка обновления графика - " + e.Message, (byte)eResult.ALLERT);
            }
        }

        #endregion

        #region Вспомогательные

        /// <summary>
        /// Rebuilds all three grids from `Program.hDgsConfig`. Each table is a flat array of [key,
        /// value] pairs, and each pair becomes one row with a calculate button and a value cell set
        /// to zero. Runs on the UI thread from progress reports, so unwritten edits and cell
        /// colours are lost whenever the worker reports a table update.
        /// </summary>
        private void updateTables()
        {
            // Очистить таблицы
            dgw_correct_z.Rows.Clear();
            dgw_correct_c.Rows.Clear();
            dgw_correct_l.Rows.Clear();
            // Множитель
            float y_limit = 0;
            // The multiplier comes from bits 8..9 of Config_Settings, as in eMult. For example,
            // Config_Settings 0x0300 gives 3 and y_limit 1000.
            switch ((Program.hDgsConfig.Config_Settings >> 8) & 0x03)
            {
                case (ushort)eMult.none: y_limit = 1; break;
                case (ushort)eMult.m10: y_limit = 10; break;
                case (ushort)eMult.m100: y_limit = 100; break;
                case (ushort)eMult.m1000: y_limit = 1000; break;
                default: y_limit = -1; break;
            }
            // Заполнить таблицы
            if (BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[1] == (byte)eSensorType.LCD_new) // SENS-Light - temp и conc
            {
                // Таблица температурной коррекции концентрации
                for (int i = 0; i < Program.hDgsConfig.CorrectTable_TempConc.Length; i += 2)
                {
                    // Temperatures are stored in signed tenths of a degree and C coefficients in
                    // thousandths. Raw 0xFF9C passes through US_to_SH as -100 and shows as
                    // "-10.0"; raw 1250 shows as "1.250". The fourth cell is zero, shown with as
                    // many decimals as bits 8..9 give.
                    dgw_correct_c.Rows.Add(
                        (US_to_SH(Program.hDgsConfig.CorrectTable_TempConc[i]) / 10.0f).ToString("F1"),
                        (US_to_SH(Program.hDgsConfig.CorrectTable_TempConc[i + 1]) / 1000.0f).ToString("F3"),
                        "<< Рассчитать",
                        (0.0f).ToString("N" + ((Program.hDgsConfig.Config_Settings >> 8) & 0x03))
                    );
                }
                // Таблица температурной коррекции нуля
                for (int i = 0; i < Program.hDgsConfig.CorrectTable_TempZero.Length; i += 2)
                {
                    // The zero coefficient is shown as the raw signed integer without scaling,
                    // which matches parseTable_Z, which reads it back with short.Parse.
                    dgw_correct_z.Rows.Add(
                        (US_to_SH(Program.hDgsConfig.CorrectTable_TempZero[i]) / 10.0f).ToString("F1"),
                        US_to_SH(Program.hDgsConfig.CorrectTable_TempZero[i + 1]),
                        "<< Рассчитать",
                        (0.0f).ToString("F" + ((Program.hDgsConfig.Config_Settings >> 8) & 0x03))
                    );
                }
            }
            else
            {
                // Таблица температурной коррекции концентрации
                for (int i = 0; i < Program.hDgsConfig.CorrectTable_TempConc.Length; i += 2)
                {
                    // For sensor types other than LCD_new the same four-column rows are built from
                    // the same arrays.
                    dgw_correct_c.Rows.Add(
                        (US_to_SH(Program.hDgsConfig.CorrectTable_TempConc[i]) / 10.0).ToString("F1"),
                        (US_to_SH(Program.hDgsConfig.CorrectTable_TempConc[i + 1]) / 1000.0f).ToString("F3"),
                        "<< Рассчитать",
                        (0.0f).ToString("F" + ((Program.hDgsConfig.Config_Settings >> 8) & 0x03))
                    );
                }
                // Таблица температурной коррекции нуля
                for (int i = 0; i < Program.hDgsConfig.CorrectTable_TempZero.Length; i += 2)
                {
                    dgw_correct_z.Rows.Add(
                        (US_to_SH(Program.hDgsConfig.CorrectTable_TempZero[i]) / 10.0).ToString("F1"),
                        US_to_SH(Program.hDgsConfig.CorrectTable_TempZero[i + 1]),
                        "<< Рассчитать",
                        (0.0f).ToString("F" + ((Program.hDgsConfig.Config_Settings >> 8) & 0x03))
                    );
                }
            }
            // Таблица линеаризации
            for (int i = 0; i < Program.hDgsConfig.CorrectTable_Linear.Length; i += 2)
            {
                // Both linearization columns are divided by the multiplier and shown with that
                // many decimals. With multiplier 100, raw 1234 shows as "12.34", and parseTable_L
                // multiplies it back.
                dgw_correct_l.Rows.Add(
                    (US_to_SH(Program.hDgsConfig.CorrectTable_Linear[i]) / y_limit).ToString("F" + ((Program.hDgsConfig.Config_Settings >> 8) & 0x03)),
                    (US_to_SH(Program.hDgsConfig.CorrectTable_Linear[i + 1]) / y_limit).ToString("F" + ((Program.hDgsConfig.Config_Settings >> 8) & 0x03)),
                    "<< Рассчитать",
                    (0.0f).ToString("F" + ((Program.hDgsConfig.Config_Settings >> 8) & 0x03))
                );
            }
        }

        /// <summary>
        /// Разбор таблицы температурной коррекции нуля
        /// </summary>
        private short[] parseTable_Z()
        {
            // Exactly 8 rows are read into 16 words. Extra grid rows are ignored, and fewer than 8
            // rows throw ArgumentOutOfRangeException, which the write handlers catch.
            short[] table = new short[16];
            for (int i = 0; i < 8; i++)
            {
                // Each cell turns orange before it is parsed and light green once it parses. If
                // parsing throws, the cell where it stopped stays orange.
                dgw_correct_z.Rows[i].Cells[0].Style.BackColor = Color.Orange;
                // Temperature is stored in tenths of a degree and truncated by the cast: "25.37"
                // becomes 253. A comma or a point is taken as the decimal separator, as in the
                // edit check.
                table[i * 2] = (short)(float.Parse(dgw_correct_z.Rows[i].Cells[0].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US")) * 10f);
                dgw_correct_z.Rows[i].Cells[0].Style.BackColor = Color.LightGreen;
                dgw_correct_z.Rows[i].Cells[1].Style.BackColor = Color.Orange;
                // The coefficient must be a whole number in short range under the current culture.
                // "1.5" throws FormatException and "40000" throws OverflowException.
                table[i * 2 + 1] = short.Parse(dgw_correct_z.Rows[i].Cells[1].Value.ToString());
                dgw_correct_z.Rows[i].Cells[1].Style.BackColor = Color.LightGreen;
            }
            return table;
        }

        /// <summary>
        /// Разбор таблицы температурной коррекции концентрации
        /// </summary>
        private short[] parseTable_C()
        {
            // Same 8-row, 16-word shape as parseTable_Z; the same orange/green marking shows which
            // cell failed.
            short[] table = new short[16];
            for (int i = 0; i < 8; i++)
            {
                dgw_correct_c.Rows[i].Cells[0].Style.BackColor = Color.Orange;
                table[i * 2] = (short)(float.Parse(dgw_correct_c.Rows[i].Cells[0].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US")) * 10f);
                dgw_correct_c.Rows[i].Cells[0].Style.BackColor = Color.LightGreen;
                dgw_correct_c.Rows[i].Cells[1].Style.BackColor = Color.Orange;
                // The coefficient is stored in thousandths and truncated by the cast: "1.2505"
                // becomes 1250.5 and then 1250. This is the inverse of the "F3" display in
                // updateTables.
                table[i * 2 + 1] = (short)(float.Parse(dgw_correct_c.Rows[i].Cells[1].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US")) * 1000f);
                dgw_correct_c.Rows[i].Cells[1].Style.BackColor = Color.LightGreen;
            }
            return table;
        }

        /// <summary>
        /// Разбор таблицы линеаризации
        /// </summary>
        private short[] parseTable_L()
        {
            // 16 linearization rows give 32 words.
            short[] table = new short[32];
            // Множитель
            float y_limit = 0;
            // The same multiplier as updateTables, so parsing undoes the display scaling.
            switch ((Program.hDgsConfig.Config_Settings >> 8) & 0x03)
            {
                case (ushort)eMult.none: y_limit = 1; break;
                case (ushort)eMult.m10: y_limit = 10; break;
                case (ushort)eMult.m100: y_limit = 100; break;
                case (ushort)eMult.m1000: y_limit = 1000; break;
                default: y_limit = -1; break;
            }
            for (int i = 0; i < 16; i++)
            {
                dgw_correct_l.Rows[i].Cells[0].Style.BackColor = Color.Orange;
                // Both columns are scaled by the multiplier and truncated. With multiplier 100,
                // "12.5" becomes 1250; a comma is accepted as the decimal separator.
                table[i * 2] = (short)(float.Parse(dgw_correct_l.Rows[i].Cells[0].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US")) * y_limit);
                dgw_correct_l.Rows[i].Cells[0].Style.BackColor = Color.LightGreen;
                dgw_correct_l.Rows[i].Cells[1].Style.BackColor = Color.Orange;
                table[i * 2 + 1] = (short)(float.Parse(dgw_correct_l.Rows[i].Cells[1].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US")) * y_limit);
                dgw_correct_l.Rows[i].Cells[1].Style.BackColor = Color.LightGreen;
            }
            return table;
        }

        /// <summary>
        /// Расчет коэффициента для температурной корректировки нуля
        /// </summary>
        /// <param name="adc_lo">Минимальное значение АЦП</param>
        /// <param name="adc_current">Текущее значение АЦП</param>
        /// <returns></returns>
        private ushort calculateCoeff_Z(ushort adc_lo, ushort adc_current)
        {
            // The difference is taken in int and cast back to ushort, so a current reading above
            // adc_lo wraps: 100 - 130 gives 65506.
            return (ushort)(adc_lo - adc_current);
        }

        /// <summary>
        /// Линейная интерполяция
        /// </summary>
        /// <param name="x1">Координата первой точки</param>
        /// <param name="x2">Координата второй точки</param>
        /// <param name="y1">Координата первой точки</param>
        /// <param name="y2">Координата второй точки</param>
        /// <param name="xX">Координата искомой точки</param>
        /// <returns></returns>
        private int calc2Point(int x1, int x2, int y1, int y2, int xX)
        {
            // Integer linear interpolation. Multiplying before dividing keeps precision, and the
            // division truncates toward zero. For x1 0, x2 100, y1 10, y2 20, xX 25: 10 +
            // 25*10/100 = 12. Equal x1 and x2 throw DivideByZeroException.
            return y1 + (xX - x1) * (y2 - y1) / (x2 - x1);
        }

        /// <summary>
        /// Расчет коэффициента для температурной корректировки нуля
        /// </summary>
        /// <param name="adc_lo">Минимальное значение АЦП</param>
        /// <param name="adc_current">Текущее значение АЦП</param>
        /// <returns></returns>
        private short calculateCoeff_Z(short adc_lo, short adc_current)
        {
            // The zero coefficient is the low reading minus the current reading. With adc_lo 200
            // and adc_current 215 it is -15. The z-grid button uses this overload.
            return (short)(adc_lo - adc_current);
        }

        /// <summary>
        /// Расчет коэффициента температурной корректировка концентрации
        /// </summary>
        /// <param name="adc_hi">Максимальное значение АЦП</param>
        /// <param name="adc_lo">Минимальное значение АЦП</param>
        /// <param name="adc_current">Текущее значение АЦП</param>
        /// <param name="coeff_z">Таблица корректировка нуля (необходимо для расчета b)</param>
        /// <param name="iTemp">Ткемпература (крректированная)</param>
        /// <returns></returns>
        private short calculateCoeff_C(short adc_hi, short adc_lo, short adc_current, UInt16[] coeff_z, short iTemp)
        {
            // b is the zero offset for this temperature, looked up or interpolated from the zero
            // table.
            short coeff_b = calculateCoeff_B(iTemp, coeff_z);
            // The ratio is scaled to thousandths and rounded half to even. For hi 3000, lo 200,
            // current 1600 and b -15: (1600-200+15)*1000/2800 = 505.36, which gives 505 and shows
            // as 0.505.
            return (short)Math.Round((adc_current - adc_lo - coeff_b) * 1000.0 / (adc_hi - adc_lo));
        }

        /// <summary>
        /// Finds the zero coefficient for temperature iTemp (in tenths) from the 8 [temperature,
        /// coefficient] pairs of the zero table. The unchecked casts turn raw words like 65436 into
        /// -100. A temperature found exactly returns its coefficient. Duplicate temperatures in the
        /// table make Dictionary.Add throw, which the button handler reports.
        /// </summary>
        private short calculateCoeff_B(short iTemp, UInt16[] coeff_z)
        {
            short tmp = 0;
            Dictionary<short, short> temp_z = new Dictionary<short, short>();
            for (int i = 0; i < 8; i++)
            {
                temp_z.Add((short)coeff_z[i * 2], (short)coeff_z[i * 2 + 1]);
            }
            if (temp_z.TryGetValue(iTemp, out tmp))
            {
                return tmp;
            }
            else
            {
                // The missing temperature is inserted with the marker 7777 so that its place among
                // the sorted keys can be found.
                temp_z.Add(iTemp, 7777);
                // Sorted by temperature, highest first. Example: keys 400, 300, 200, … with iTemp
                // 250 put the marker at index 2, between 300 (index 1) and 200 (index 3). If the
                // coefficients are -30 at 300 and -10 at 200, interpolation gives -10 +
                // 50*(-20)/100 = -20.
                temp_z = temp_z.OrderByDescending(key => key.Key).ToDictionary(key => key.Key, val => val.Value);
                // If the marker lands first or last, iTemp lies outside the table's range and the
                // method returns 1 without extrapolating. Otherwise the next lower key (index + 1)
                // becomes x1 and the next higher one (index - 1) becomes x2.
                byte search_index = 0;
                // make search loop
                for (search_index = 0; search_index < temp_z.Count; search_index++)
                {
                    if (temp_z.ElementAt(search_index).Value == 7777)
                        break;
                }
                // edge check - if index on edge return 1
                // else calculate and return
                if ((search_index == 0) || (search_index == (temp_z.Count - 1)))
                    return 1;
                else
                {
                    //x1,x2,y1,y2,xX
                    return (short)calc2Point(temp_z.ElementAt(search_index + 1).Key, temp_z.ElementAt(search_index - 1).Key, temp_z.ElementAt(search_index + 1).Value, temp_z.ElementAt(search_index - 1).Value, iTemp);
                }
            }
        }

        /// <summary>
        /// Enables or disables the toolbar buttons and the three grids together. The tab control
        /// stays usable, so tabs can be switched while the worker is busy. It is unlocked by the
        /// UpdateTables report or by a failed parse in the write handlers.
        /// </summary>
        private void lockUI(bool ui_locked)
        {
            tb_import.Enabled = !ui_locked;
            tb_export.Enabled = !ui_locked;
            tb_read.Enabled = !ui_locked;
            tb_write.Enabled = !ui_locked;
            tb_write_all.Enabled = !ui_locked;
            dgw_correct_z.Enabled = !ui_locked;
            dgw_correct_c.Enabled = !ui_locked;
            dgw_correct_l.Enabled = !ui_locked;
        }

        /// <summary>
        /// Fills the readout boxes from the last polled values and runs on each ReadInputs report.
        /// The units label takes bits 4..7 of Config_Settings as an index into Utils.listUnits; for
        /// example, 0x0030 gives index 3.
        /// </summary>
        private void updateValues()
        {
            // Множитель
            float y_limit = 0;
            // Same two-bit multiplier as elsewhere. For example, with m10 a raw concentration of
            // 125 shows as 12.5.
            switch ((Program.hDgsConfig.Config_Settings >> 8) & 0x03)
            {
                case (ushort)eMult.none: y_limit = 1; break;
                case (ushort)eMult.m10: y_limit = 10; break;
                case (ushort)eMult.m100: y_limit = 100; break;
                case (ushort)eMult.m1000: y_limit = 1000; break;
                default: y_limit = -1; break;
            }
            // Значения
            tb_conc.Text = (Program.hDgsConfig.Input_Sensor_Conc / y_limit).ToString();
            // Temperature is polled in tenths: 253 shows as 25.3.
            tb_temp.Text = (Program.hDgsConfig.Input_Sensor_Temp / 10.0f).ToString();
            // Поддержка SENS_MX и UE+5B
            if (BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[1] == (byte)eSensorType.UE)
            {
                // For the UE sensor code the three ADC words are shown as signed values.
                tbox_adc_current.Text = ((Int16)Program.hSensor.U_Sens).ToString();
                tbox_adc_hi.Text = ((Int16)Program.hSensor.ADC_Hi).ToString();
                tbox_adc_lo.Text = ((Int16)Program.hSensor.ADC_Lo).ToString();
            }
            else
            {
                // Other sensor types update only the current ADC box, shown unsigned; the hi and
                // lo boxes keep their earlier text.
                tbox_adc_current.Text = Program.hSensor.U_Sens.ToString();
            }
            // Единица измерения
            lbl_units.Text = Utils.listUnits.ElementAt((Program.hDgsConfig.Config_Settings >> 4) & 0x0F);
        }

        /// <summary>
        /// Prefixes the message and colours the label by eResult code. A code outside the four
        /// cases keeps the previous colour.
        /// </summary>
        private void printStatus(string message, byte code)
        {
            switch (code)
            {
                case (byte)eResult.OK:
                    label_status.ForeColor = Color.Black;
                    break;
                case (byte)eResult.INFO:
                    label_status.ForeColor = Color.Green;
                    break;
                case (byte)eResult.ATTENTION:
                    label_status.ForeColor = Color.Orange;
                    break;
                case (byte)eResult.ALLERT:
                    label_status.ForeColor = Color.DarkRed;
                    break;
            }

            label_status.Text = "Статус: " + message;
        }

        #endregion

        #region Excel

        /// <summary>
        /// Selects every cell and places the grid's clipboard content on the clipboard. If the grid
        /// gives no content, the clipboard is left as it was.
        /// </summary>
        private void copyAlltoClipboard(DataGridView dgw)
        {
            dgw.SelectAll();
            DataObject dataObj = dgw.GetClipboardContent();
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);
        }

        /// <summary>
        /// Creating and running Excel instance, through COM by its class id
        /// </summary>
        private static Excel._Application startExcel()
        {
            // Callers own the returned instance and must close its workbook and call Quit, as both
            // Excel methods do in their finally blocks.
            return (Excel.Application)Activator.CreateInstance(
                System.Type.GetTypeFromCLSID(
                new Guid("00024500-0000-0000-C000-000000000046")));
        }

        /// <summary>
        /// Writes the three grids side by side on one new sheet: titles in row 1, headers in row 2,
        /// data from row 3, starting at columns A, D and G. Each grid has four columns, so the next
        /// table's first column replaces the fourth column of z and c. The two data columns of each
        /// table, which ImportFromExcel reads back, are kept.
        /// </summary>
        private void ExportToExcel()
        {
            Excel._Application ExcelApp = startExcel();
            // Adding new workbook
            Excel._Workbook ExcelWorkBook = ExcelApp.Workbooks.Add(System.Reflection.Missing.Value);
            Excel._Worksheet ExcelWorkSheet = null;
            try
            {
                ExcelWorkSheet = ExcelWorkBook.ActiveSheet;
                ExcelWorkSheet.Name = "Таблицы коррекции";
                // Init values
                ExcelWorkSheet.Cells[1, 1] = "Темп. коррекция нуля";
                for (int i = 0; i < dgw_correct_z.Columns.Count; i++)
                {
                    ExcelWorkSheet.Cells[2, i + 1] = dgw_correct_z.Columns[i].HeaderText;
                }
                for (int i = 0; i < dgw_correct_z.Rows.Count; i++)
                {
                    for (int j = 0; j < dgw_correct_z.Columns.Count; j++)
                    {
                        if (dgw_correct_z.Rows[i].Cells[j].Value != null)
                        {
                            // Decimal commas become dots, so that the values read the same
                            // whatever the system separator.
                            ExcelWorkSheet.Cells[i + 3, j + 1] = dgw_correct_z.Rows[i].Cells[j].Value.ToString().Replace(",", ".");
                        }
                        else
                        {
                            ExcelWorkSheet.Cells[i + 3, j + 1] = "";
                        }
                    }

                }
                // The border covers title, header and 8 data rows (rows 3..10) of the first two
                // columns.
                var range = ExcelWorkSheet["A1", "B10"];
                var borders = range.Borders;
                borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                borders.Weight = 2d;

                ExcelWorkSheet.Cells[1, 4] = "Темп. коррекция концентрации";
                for (int i = 0; i < dgw_correct_c.Columns.Count; i++)
                {
                    ExcelWorkSheet.Cells[2, i + 4] = dgw_correct_c.Columns[i].HeaderText;
                }
                for (int i = 0; i < dgw_correct_c.Rows.Count; i++)
                {
                    for (int j = 0; j < dgw_correct_c.Columns.Count; j++)
                    {
                        if (dgw_correct_c.Rows[i].Cells[j].Value != null)
                        {
                            ExcelWorkSheet.Cells[i + 3, j + 4] = dgw_correct_c.Rows[i].Cells[j].Value.ToString().Replace(",", ".");
                        }
                        else
                        {
                            ExcelWorkSheet.Cells[i + 3, j + 4] = "";
                        }
                    }

                }
                // The C table has 8 rows too, so D1:E10.
                range = ExcelWorkSheet["D1", "E10"];
                borders = range.Borders;
                borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                borders.Weight = 2d;

                ExcelWorkSheet.Cells[1, 7] = "Таблица линеаризации";
                for (int i = 0; i < dgw_correct_l.Columns.Count; i++)
                {
                    ExcelWorkSheet.Cells[2, i + 7] = dgw_correct_l.Columns[i].HeaderText;
                }
                for (int i = 0; i < dgw_correct_l.Rows.Count; i++)
                {
                    for (int j = 0; j < dgw_correct_l.Columns.Count; j++)
                    {
                        if (dgw_correct_l.Rows[i].Cells[j].Value != null)
                        {
                            ExcelWorkSheet.Cells[i + 3, j + 7] = dgw_correct_l.Rows[i].Cells[j].Value.ToString().Replace(",", ".");
                        }
                        else
                        {
                            ExcelWorkSheet.Cells[i + 3, j + 7] = "";
                        }
                    }

                }
                // The linearization table has 16 rows, so data ends at row 18.
                range = ExcelWorkSheet["G1", "H18"];
                borders = range.Borders;
                borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                borders.Weight = 2d;

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
                // FilterIndex is 1-based, so "All files" is preselected.
                dlg.FilterIndex = 2;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // If the dialog is cancelled nothing is saved, and the workbook is still
                    // closed below.
                    ExcelWorkBook.SaveAs(dlg.FileName,
                       Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange,
                       Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    MessageBox.Show("Таблицы сохранены");
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            finally
            {
                // Closing Excel
                ExcelWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                ExcelApp.Quit();
                ExcelWorkBook = null;
                ExcelApp = null;
            }
        }

        /// <summary>
        /// The inverse of ExportToExcel: the two data columns of each table are read back from
        /// columns A, D and G, data from row 3, and the decimal dots turned back into commas.
        /// </summary>
        private void ImportFromExcel()
        {
            // A cancelled dialog returns before any Excel instance is started.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            Excel._Application ExcelApp = startExcel();
            Excel._Workbook ExcelWorkBook = ExcelApp.Workbooks.Open(dlg.FileName);
            try
            {
                Excel._Worksheet ExcelWorkSheet = ExcelWorkBook.ActiveSheet;
                // Grids and start columns are parallel arrays that match ExportToExcel's layout: z
                // at A, c at D, l at G.
                DataGridView[] grids = { dgw_correct_z, dgw_correct_c, dgw_correct_l };
                int[] columns = { 1, 4, 7 };
                for (int g = 0; g < grids.Length; g++)
                {
                    // The row count comes from the grid, so the grids must already be filled by
                    // updateTables; an empty grid imports nothing. Only columns 0 and 1 are set.
                    for (int i = 0; i < grids[g].Rows.Count; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            // Value2 gives the raw cell value. An empty cell becomes "", and a
                            // number is turned into text with dots replaced by commas. Imported
                            // cells are not checked or recoloured; errors show up when a write
                            // parses them.
                            object value = ((Excel.Range)ExcelWorkSheet.Cells[i + 3, j + columns[g]]).Value2;
                            grids[g].Rows[i].Cells[j].Value = value == null ? "" : value.ToString().Replace(".", ",");
                        }
                    }
                }
                // The success message follows only a full pass over all three grids; any exception
                // skips it and shows its message instead.
                MessageBox.Show("Таблицы загружены");
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            finally
            {
                // The finally block closes the workbook and quits Excel on success or failure.
                ExcelWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                ExcelApp.Quit();
            }
        }

        #endregion

        #region Background worker

        /// <summary>
        /// Runs on a pool thread and communicates with the UI only through ReportProgress and the
        /// shared fields. Every device access goes through ModbusOperations on the shared Program
        /// structures.
        /// </summary>
        private void bworker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Counts failures over the whole run; a successful step does not reset it. Failures 1
            // to 4 are reported as Error. At the fifth, error_counter is 4, so the worker reports
            // ErrorCounter and returns, and RunWorkerCompleted closes the form.
            int error_counter = 0;
            // Wait for FSM reload
            Thread.Sleep(500);
            // The worker runs until _action becomes NONE or closing the form cancels it; the
            // cancel stops it after the current step even if that step sets a new action.
            // READ_TABLES hands over to READ_INPUT. READ_INPUT keeps polling every 100 ms until
            // some other action is set. Every write action ends by setting READ_TABLES, so the
            // grids always show values read back from the device.
            while (_action != eAction.NONE && !bworker.CancellationPending)
            {
                // Any exception from a step is caught here, so one failed Modbus call does not end
                // the loop.
                try //-V;003
                {
                    switch (_action)
                    {
                        case eAction.NONE:
                            return;
                        // continue skips the trailing 100 ms sleep, since this case sleeps by
                        // itself.
                        case eAction.WAIT:
                            Thread.Sleep(100);
                            continue;
                        case eAction.READ_TABLES:
                            // All three tables are read into `Program.hDgsConfig`, which
                            // updateTables displays.
                            ModbusOperations.readCorrectTable_Z(ref Program.hDgsConfig);
                            ModbusOperations.readCorrectTable_C(ref Program.hDgsConfig);
                            ModbusOperations.readCorrectTable_L(ref Program.hDgsConfig);
                            // The report comes before the switch to polling. It rebuilds the grids
                            // and is the only place the UI is unlocked.
                            bworker.ReportProgress((byte)eStatus.UpdateTables);
                            _action = eAction.READ_INPUT;
                            break;
                        // Before each of the three writes, bit 7 of Config_State is checked. For
                        // example, 0x0085 gives (0x85 & 0x80) >> 7 = 1, so the pause command is
                        // skipped; 0x0005 gives 0, so FSM_PAUSE is sent with 0x80 and the worker
                        // waits 200 ms.
                        case eAction.WRITE_TABLES:
                            // Очередн. Старт записи
                            bworker.ReportProgress((byte)eStatus.StartWrite);
                            // Проверить стоит ли FSM в конф. положении. Если нет - встать в него
                            if (((Program.hDgsConfig.Config_State & (ushort)eDgsState.CONFIGURATION) >> 7) != 1)//-V;003
                            {
                                ModbusOperations.writeCodeToDevice((ushort)eCommand.FSM_PAUSE, (ushort)eDgsState.CONFIGURATION);//-V;003
                                Thread.Sleep(200);//-V;003
                            }
                            // Цикл записи
                            ModbusOperations.writeCorrectTable_Z(arrShort_to_Ushort(_table_z));
                            // Each report rebuilds the grids from `Program.hDgsConfig`, and the
                            // 300 ms pause separates the next table's write.
                            bworker.ReportProgress((byte)eStatus.WriteTableZ);
                            Thread.Sleep(300); //-V;003
                            // Очередн. Старт записи
                            bworker.ReportProgress((byte)eStatus.StartWrite);
                            // Проверить стоит ли FSM в конф. положении. ЕСли нет - встать в него
                            if (((Program.hDgsConfig.Config_State & (ushort)eDgsState.CONFIGURATION) >> 7) != 1)//-V;003
                            {
                                ModbusOperations.writeCodeToDevice((ushort)eCommand.FSM_PAUSE, (ushort)eDgsState.CONFIGURATION);//-V;003
                                Thread.Sleep(200);//-V;003
                            }
                            // Цикл записи
                            ModbusOperations.writeCorrectTable_C(arrShort_to_Ushort(_table_c));
                            bworker.ReportProgress((byte)eStatus.WriteTableC);
                            Thread.Sleep(300);//-V;003
                            // Очередн. Старт записи
                            bworker.ReportProgress((byte)eStatus.StartWrite);
                            // Проверить стоит ли FSM в конф. положении. ЕСли нет - встать в него
                            if (((Program.hDgsConfig.Config_State & (ushort)eDgsState.CONFIGURATION) >> 7) != 1)//-V;003
                            {
                                ModbusOperations.writeCodeToDevice((ushort)eCommand.FSM_PAUSE, (ushort)eDgsState.CONFIGURATION);//-V;003
                                Thread.Sleep(200);//-V;003
                            }
                            // Цикл записи
                            ModbusOperations.writeCorrectTable_L(arrShort_to_Ushort(_table_l));
                            // Конец цикла записи
                            bworker.ReportProgress((byte)eStatus.WriteTableL);
                            Thread.Sleep(300);//-V;003
                            // Перечитываем таблицы
                            _action = eAction.READ_TABLES;
                            break;
                        // Single-table writes follow the same check-pause-write order, then
                        // request a re-read.
                        case eAction.WRITE_TABLE_Z:
                            // Очередн. Старт записи
                            bworker.ReportProgress((byte)eStatus.StartWrite);
                            // Проверить стоит ли FSM в конф. положении. ЕСли нет - встать в него
                            if (((Program.hDgsConfig.Config_State & (ushort)eDgsState.CONFIGURATION) >> 7) != 1)//-V;003
                            {
                                ModbusOperations.writeCodeToDevice((ushort)eCommand.FSM_PAUSE, (ushort)eDgsState.CONFIGURATION);//-V;003
                                Thread.Sleep(200);//-V;003
                            }
                            // Цикл записи
                            ModbusOperations.writeCorrectTable_Z(arrShort_to_Ushort(_table_z));
                            // The next action is set before the report, so the worker has already
                            // moved on when the UI handles WriteTableZ.
                            _action = eAction.READ_TABLES;
                            bworker.ReportProgress((byte)eStatus.WriteTableZ);
                            break;
                        case eAction.WRITE_TABLE_C:
                            // Очередн. Старт записи
                            bworker.ReportProgress((byte)eStatus.StartWrite);
                            // Проверить стоит ли FSM в конф. положении. ЕСли нет - встать в него
                            if (((Program.hDgsConfig.Config_State & (ushort)eDgsState.CONFIGURATION) >> 7) != 1)//-V;003
                            {
                                ModbusOperations.writeCodeToDevice((ushort)eCommand.FSM_PAUSE, (ushort)eDgsState.CONFIGURATION);//-V;003
                                Thread.Sleep(200);//-V;003
                            }
                            // Цикл записи
                            ModbusOperations.writeCorrectTable_C(arrShort_to_Ushort(_table_c));
                            _action = eAction.READ_TABLES;
                            bworker.ReportProgress((byte)eStatus.WriteTableC);
                            break;
                        case eAction.WRITE_TABLE_L:
                            // Очередн. Старт записи
                            bworker.ReportProgress((byte)eStatus.StartWrite);
                            // Проверить стоит ли FSM в конф. положении. ЕСли нет - встать в него
                            if (((Program.hDgsConfig.Config_State & (ushort)eDgsState.CONFIGURATION) >> 7) != 1)//-V;003
                            {
                                ModbusOperations.writeCodeToDevice((ushort)eCommand.FSM_PAUSE, (ushort)eDgsState.CONFIGURATION);//-V;003
                                Thread.Sleep(200);//-V;003
                            }
                            // Цикл записи
                            ModbusOperations.writeCorrectTable_L(arrShort_to_Ushort(_table_l));
                            _action = eAction.READ_TABLES;
                            bworker.ReportProgress((byte)eStatus.WriteTableL);
                            break;
                        // The action stays READ_INPUT, so this repeats about every 100 ms plus the
                        // read time. Each report refreshes the readouts through updateValues.
                        case eAction.READ_INPUT:
                            ModbusOperations.readInputValues(ref Program.hDgsConfig, ref Program.hSensor, ref Program.hMipex);
                            bworker.ReportProgress((byte)eStatus.ReadInputs);
                            break;
                    }
                }
                catch (Exception e2) //-V003
                {
                    if (error_counter > 3)//-V;003
                    {
                        bworker.ReportProgress((byte)eStatus.ErrorCounter);
                        return;
                    }
                    error_counter++;
                    // The message travels as UserState and is shown in the status label.
                    bworker.ReportProgress((int)eStatus.Error, e2.Message);
                }
                // This pause follows every step and every handled error, which also spaces out
                // retries after a failure.
                Thread.Sleep(100);//-V;003
            }
        }

        /// <summary>
        /// Raised on the UI thread that started the worker, so it can touch controls. Write reports
        /// rebuild the grids but keep the UI locked; only UpdateTables unlocks it, after the
        /// re-read.
        /// </summary>
        private void bworker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            switch ((eStatus)e.ProgressPercentage)
            {
                case eStatus.None:
                    printStatus("Отключен", (byte)eResult.OK);
                    break;
                case eStatus.ReadInputs:
                    updateValues();
                    printStatus("Подключено - Идет опрос", (byte)eResult.OK);
                    break;
                case eStatus.WriteTableZ:
                    printStatus("Записана таблица температурной коррекции нуля", (byte)eResult.OK);
                    updateTables();
                    break;
                case eStatus.WriteTableC:
                    printStatus("Записана таблица температурной коррекции концентрации", (byte)eResult.OK);
                    updateTables();
                    break;
                case eStatus.WriteTableL:
                    printStatus("Записана таблица линеаризации", (byte)eResult.OK);
                    updateTables();
                    break;
                case eStatus.UpdateTables:
                    printStatus("Обновлены все таблицы", (byte)eResult.OK);
                    updateTables();
                    lockUI(false);
                    break;
                case eStatus.StartWrite:
                    printStatus("Начата запись таблицы", (byte)eResult.OK);
                    break;
                case eStatus.Error:
                    // UserState is set only by Error reports, which pass the exception message.
                    printStatus("Произошла ошибка (" + (e.UserState as string) + ")", (byte)eResult.ATTENTION);
                    break;
                case eStatus.ErrorCounter:
                    printStatus("Превышено максимальное количество ошибок", (byte)eResult.ATTENTION);
                    // The worker has already returned; its completion closes the form.
                    MessageBox.Show("Превышено максимальное количество ошибок", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        private void bworker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The form closes whenever the worker ends, whether after closing, after too many
            // errors or on any other exit from the loop.
            Close();
        }

        #endregion

        #region Events

        /// <summary>
        /// The worker picks up the new action on its next pass, after the current poll ends; the UI
        /// stays locked until UpdateTables.
        /// </summary>
        private void tb_read_Click(object sender, EventArgs e)
        {
            lockUI(true);
            _action = eAction.READ_TABLES;
        }

        /// <summary>
        /// Writes only the table on the selected tab: 0 is zero, 1 is concentration, 2 is
        /// linearization. The table field is filled before `_action` is set. A parse error unlocks
        /// the UI and leaves `_action` unchanged, so polling goes on and nothing is written.
        /// </summary>
        private void tb_write_Click(object sender, EventArgs e)
        {           
            lockUI(true);
            switch (tabControl.SelectedIndex)
            {   
                case 0:                    
                    // парсить таблицу
                    try
                    {
                        // The parse must finish before the action is set, so the worker never
                        // writes a stale or partly built array.
                        _table_z = parseTable_Z();
                        _action = eAction.WRITE_TABLE_Z;                       
                    }
                    catch (Exception ex) 
                    {
                        MessageBox.Show("При обработке таблицы корректировки нуля произошла ошибка. Проблемная ячейка выделена красным цветом. " + ex.Message, "Ошибка обработки таблицы", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lockUI(false);
                        return;
                    }

                    break;
                case 1:                    
                    try
                    {
                        _table_c = parseTable_C();
                        _action = eAction.WRITE_TABLE_C;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("При обработке таблицы корректировки концентрации произошла ошибка. Проблемная ячейка выделена красным цветом. " + ex.Message, "Ошибка обработки таблицы", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lockUI(false);
                        return;
                    }
                    
                    break;
                case 2:                    
                    try
                    {
                        _table_l = parseTable_L();
                        _action = eAction.WRITE_TABLE_L;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("При обработке таблицы линеаризации произошла ошибка. Проблемная ячейка выделена красным цветом. " + ex.Message, "Ошибка обработки таблицы", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lockUI(false);
                        return;
                    }
                    break;
                default:
                    MessageBox.Show("Не выбрана вкладка для записи " + tabControl.SelectedIndex.ToString());
                    lockUI(false);
                    break;
            }
        }

        /// <summary>
        /// All three tables are parsed before anything is written. If any one fails, nothing is
        /// written, though tables parsed before the failure stay in their fields.
        /// </summary>
        private void tb_write_all_Click(object sender, EventArgs e)
        {
            lockUI(true);
            try
            {
                _table_z = parseTable_Z();
                _table_c = parseTable_C();
                _table_l = parseTable_L();
                _action = eAction.WRITE_TABLES;
            }
            catch (Exception ex)
            {
                MessageBox.Show("При обработке таблицы корректировки нуля произошла ошибка. Проблемная ячейка выделена красным цветом. " + ex.Message, "Ошибка обработки таблицы", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lockUI(false);
                return;
            }
        }

        /// <summary>
        /// Fires for any button-column click in the zero grid; header clicks with RowIndex -1 are
        /// ignored. The row gets a coefficient from the last polled readings and the current
        /// temperature. For example, lo 200 and current 215 give -15, and a temperature of 253
        /// gives "25.3". Values set from code don't raise CellEndEdit, so these cells are not
        /// marked orange.
        /// </summary>
        private void dgw_t_correct_z_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgwSender = (DataGridView)sender;
            if (dgwSender.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (e.RowIndex < 0)
                    return;
                try
                {
                    dgw_correct_z.Rows[e.RowIndex].Cells[1].Value = calculateCoeff_Z((short)Program.hSensor.ADC_Lo, (short)Program.hSensor.U_Sens);
                    dgw_correct_z.Rows[e.RowIndex].Cells[0].Value = (Program.hDgsConfig.Input_Sensor_Temp / 10f).ToString("N1");
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Ошибка расчета коэффициента: " + exc.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Setting NONE and cancelling both end the worker's loop condition. The 200 ms sleep
        /// blocks the UI thread while the worker, which checks these flags at the top of each pass,
        /// can leave its loop.
        /// </summary>
        private void FormCorrectTables_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Останавливаем BW
            _action = eAction.NONE;
            bworker.CancelAsync();
            timer_plot_update.Stop();
            Thread.Sleep(200);

        }

        /// <summary>
        /// Adds a plot point once a second, but only while the worker is polling, so reads and
        /// writes leave gaps in time but not in X. For example, with m100 a concentration of 1234
        /// plots as 12.34.
        /// </summary>
        private void timer_plot_update_Tick(object sender, EventArgs e)
        {
            // Обновляем графики
            if (_action == eAction.READ_INPUT)
            {
                float y_limit = 0;
                switch ((Program.hDgsConfig.Config_Settings >> 8) & 0x03)
                {
                    case (ushort)eMult.none: y_limit = 1; break;
                    case (ushort)eMult.m10: y_limit = 10; break;
                    case (ushort)eMult.m100: y_limit = 100; break;
                    case (ushort)eMult.m1000: y_limit = 1000; break;
                    default: y_limit = -1; break;
                }
                addPlotValue(Program.hDgsConfig.Input_Sensor_Conc / y_limit, Program.hDgsConfig.Input_Sensor_Temp / 10f, (short)Program.hSensor.U_Sens);
            }
        }

        /// <summary>
        /// Shared by the zero and concentration grids. It keeps the cell's value from before the
        /// edit in the grid's Tag so that CellEndEdit can restore it. The button column 2 is
        /// skipped. One Tag per grid holds only the cell now being edited.
        /// </summary>
        private void dgw_correct_z_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dgw = sender as DataGridView;
            if (e.ColumnIndex != 2)
                dgw.Tag = dgw.CurrentCell.Value;
        }

        /// <summary>
        /// Only checks that the new text is a number; the parsed value is discarded. A comma or a
        /// point is accepted as the separator. A valid edit marks the cell orange. A failed parse,
        /// including a cleared cell whose null Value throws on ToString, shows a message and puts
        /// back the value saved in Tag.
        /// </summary>
        private void dgw_correct_z_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgw = sender as DataGridView;
            try
            {
                // Column 2 holds the buttons and is not checked.
                switch (e.ColumnIndex)
                {
                    // Столбец температуры
                    case 0:
                        double dummy1 = double.Parse(dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US"));
                        dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Orange;
                        break;
                    // Столбец коэффициента
                    case 1:
                        double dummy2 = double.Parse(dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US"));
                        dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Orange;
                        break;
                    case 3:
                        double dummy3 = double.Parse(dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US"));
                        dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Orange;
                        break;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Ошибка ввода значения: " + exc.Message, "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dgw.Tag;
            }
        }

        /// <summary>
        /// The number in column 3 is rounded to a short (half to even) and passed as
        /// calculateCoeff_C's first argument. Lo and current come from the last poll, and b comes
        /// from the zero table at the sensor temperature. With 3000, lo 200, current 1600 and b
        /// -15, the result is 505, shown as "0.505".
        /// </summary>
        private void dgw_correct_c_CellContentClick(object sender, DataGridViewCellEventArgs e)
        { 
            DataGridView dgwSender = (DataGridView)sender;
            if (dgwSender.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (e.RowIndex < 0)
                    return;
                try
                {
                    short iTemp = Convert.ToInt16(double.Parse(dgw_correct_c.Rows[e.RowIndex].Cells[3].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US")));
                    dgw_correct_c.Rows[e.RowIndex].Cells[1].Value = (calculateCoeff_C(iTemp, (short)Program.hSensor.ADC_Lo, (short)Program.hSensor.U_Sens, Program.hDgsConfig.CorrectTable_TempZero, (short)Program.hSensor.Temp) / 1000.0f).ToString("F3");
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Ошибка расчета коэффициента концентрации: " + exc.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        /// <summary>
        /// Import runs on the UI thread while the worker keeps polling.
        /// </summary>
        private void tb_import_Click(object sender, EventArgs e)
        {
            ImportFromExcel();
        }

        private void tb_export_Click(object sender, EventArgs e)
        {
            ExportToExcel();
        }

        /// <summary>
        /// Same as the zero and concentration grids' handler: it saves the pre-edit value of any
        /// column except the buttons.
        /// </summary>
        private void dgw_correct_l_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dgw = sender as DataGridView;
            if (e.ColumnIndex != 2)
                dgw.Tag = dgw.CurrentCell.Value;
        }

        /// <summary>
        /// Same check-and-restore rule as dgw_correct_z_CellEndEdit, applied to the linearization
        /// grid.
        /// </summary>
        private void dgw_correct_l_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgw = sender as DataGridView;
            try
            {
                switch (e.ColumnIndex)
                {
                    // Столбец концентрации
                    case 0:
                        double dummy1 = double.Parse(dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US"));
                        dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Orange;
                        break;
                    // Столбец коэффициента
                    case 1:
                        double dummy2 = double.Parse(dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US"));
                        dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Orange;
                        break;
                    case 3:
                        double dummy3 = double.Parse(dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace(",", "."), new System.Globalization.CultureInfo("en-US"));
                        dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Orange;
                        break;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Ошибка ввода значения: " + exc.Message, "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dgw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = dgw.Tag;
            }
        }
        #endregion
        #region Ушорт и шорт
        /// <summary>
        /// Reinterprets each signed word bit for bit for the Modbus write calls, which take ushort
        /// arrays. For example, -15 becomes 0xFFF1 = 65521. The length is kept.
        /// </summary>
        private ushort[] arrShort_to_Ushort(short[] arrShort)
        {
            ushort[] temp = new ushort[arrShort.Length];
            for (int i = 0; i < arrShort.Length; i++)
            {
                temp[i] = BitConverter.ToUInt16(BitConverter.GetBytes(arrShort[i]), 0);
            }
            return temp;
        }
        /// <summary>
        /// The inverse of arrShort_to_Ushort for a single word: 65521 becomes -15.
        /// </summary>
        private Int16 US_to_SH(UInt16 x)
        {
            return BitConverter.ToInt16(BitConverter.GetBytes(x), 0);
        }
        #endregion
    }
}
