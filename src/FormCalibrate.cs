/*
 * Drives current-output calibration, output tests and gas zero and concentration calibration from
 * one dialog. Every button goes through setAction, which stores the value and the broadcast flag
 * in the main window, locks all controls and then sets the action. After that, only the ui_
 * methods called back by the main window unlock the next step. calib_point is the only state kept
 * by the form, and it links the 4 mA or 20 mA start to the later Save press. Showing the window
 * sets CALIB_OPEN.
 */
using System;
using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    /// <summary>
    /// Окно калибровки. Кнопки задают действие фонового потока главного окна
    /// (Program.fWindow_Main.CURRENT_ACTION), а поток через методы ui_ включает элементы,
    /// нужные на достигнутом шаге.
    /// </summary>
    public partial class FormCalibrate : Form
    {
        // Калибруемая точка токового выхода (4 или 20 мА)
        private int calib_point = 4;

        public FormCalibrate()
        {
            InitializeComponent();
            // Enables the start buttons and the broadcast checkbox, and disables the save, cancel
            // and stop controls until a step reaches them.
            ui_Reset();
        }

        private void FormCalibrate_Shown(object sender, EventArgs e)
        {
            // The action is set each time the Shown event fires, not in the constructor.
            Program.fWindow_Main.CURRENT_ACTION = FormMainView.eAction.CALIB_OPEN;
        }

        private void setAction(FormMainView.eAction action, float value)
        {
            // The value and the broadcast flag are stored before CURRENT_ACTION, so code reacting
            // to the new action already finds them set.
            Program.fWindow_Main.VALUE_CALIB = value;
            Program.fWindow_Main.FLAG_BROADCAST_CALIB = chk_broadcast.Checked;
            // Locks the start buttons until ui_Reset re-enables them.
            setButtons(false);
            Program.fWindow_Main.CURRENT_ACTION = action;
        }

        // Кнопки запуска доступны только в ожидании
        private void setButtons(bool idle)
        {
            btn_calib_4mA.Enabled = idle;
            btn_calib_20mA.Enabled = idle;
            btn_test_4mA.Enabled = idle;
            btn_test_20mA.Enabled = idle;
            btn_test_XmA.Enabled = idle;
            btn_conc_start.Enabled = idle;
            btn_zero_start.Enabled = idle;
            chk_broadcast.Enabled = idle;
            // The follow-up controls are disabled whatever idle is. Only the ui_Start methods
            // enable them.
            num_current.Enabled = false;
            btn_save_current.Enabled = false;
            btn_test_cancel.Enabled = false;
            btn_conc_stop.Enabled = false;
            btn_zero_stop.Enabled = false;
        }

        public void ui_Reset()
        {
            setButtons(true);
        }

        public void ui_StartCalib_4mA()
        {
            // Remembers the started point for btn_save_current_Click and preloads the nominal
            // current, which the user corrects to the measured value.
            calib_point = 4;
            num_current.Value = 4;
            num_current.Enabled = true;
            btn_save_current.Enabled = true;
        }

        public void ui_StartCalib_20mA()
        {
            // Same as the 4 mA start, but the Save press will then send CALIB_STOP_20mA.
            calib_point = 20;
            num_current.Value = 20;
            num_current.Enabled = true;
            btn_save_current.Enabled = true;
        }

        public void ui_StartCalib_C()
        {
            label_status.Text = "Подайте газ и нажмите \"Калибровать\"";
            btn_conc_stop.Enabled = true;
        }

        public void ui_FinishCalib_C()
        {
            label_status.Text = "Калибровка концентрации завершена";
        }

        public void ui_StartCalib_Zero()
        {
            label_status.Text = "Подайте нулевой газ и нажмите \"Калибровать ноль\"";
            btn_zero_stop.Enabled = true;
        }

        public void ui_StopCalib_Zero()
        {
            label_status.Text = "Калибровка нуля завершена";
        }

        public void ui_StartTest_4mA()
        {
            label_status.Text = "Тестирование выхода 4 мА";
            btn_test_cancel.Enabled = true;
        }

        public void ui_StartTest_20mA()
        {
            label_status.Text = "Тестирование выхода 20 мА";
            btn_test_cancel.Enabled = true;
        }

        public void ui_StartTest_XmA()
        {
            // Shows the current that setAction stored from num_test_current. For example, the
            // default value 12 gives "Тестирование выхода 12 мА".
            label_status.Text = "Тестирование выхода " + Program.fWindow_Main.VALUE_CALIB + " мА";
            btn_test_cancel.Enabled = true;
        }

        private void btn_calib_4mA_Click(object sender, EventArgs e)
        {
            setAction(FormMainView.eAction.CALIB_START_4mA, 0);
        }

        private void btn_calib_20mA_Click(object sender, EventArgs e)
        {
            setAction(FormMainView.eAction.CALIB_START_20mA, 0);
        }

        private void btn_save_current_Click(object sender, EventArgs e)
        {
            // For example, after a 20 mA start, a measured value of 19.87 sends CALIB_STOP_20mA
            // with 19.87.
            setAction(calib_point == 4 ? FormMainView.eAction.CALIB_STOP_4mA : FormMainView.eAction.CALIB_STOP_20mA, (float)num_current.Value);
        }

        private void btn_test_4mA_Click(object sender, EventArgs e)
        {
            // Tests pass the nominal current as the value.
            setAction(FormMainView.eAction.CALIB_TEST_4mA, 4);
        }

        private void btn_test_20mA_Click(object sender, EventArgs e)
        {
            setAction(FormMainView.eAction.CALIB_TEST_20mA, 20);
        }

        private void btn_test_XmA_Click(object sender, EventArgs e)
        {
            setAction(FormMainView.eAction.CALIB_TEST_XmA, (float)num_test_current.Value);
        }

        private void btn_test_cancel_Click(object sender, EventArgs e)
        {
            // Cancel and the zero steps carry no value, so they pass 0.
            setAction(FormMainView.eAction.CALIB_TEST_CANCEL, 0);
        }

        private void btn_conc_start_Click(object sender, EventArgs e)
        {
            // The start and stop steps both send the concentration currently in num_conc.
            setAction(FormMainView.eAction.CALIB_CONC_START, (float)num_conc.Value);
        }

        private void btn_conc_stop_Click(object sender, EventArgs e)
        {
            setAction(FormMainView.eAction.CALIB_CONC_STOP, (float)num_conc.Value);
        }

        private void btn_zero_start_Click(object sender, EventArgs e)
        {
            setAction(FormMainView.eAction.CALIB_ZERO_START, 0);
        }

        private void btn_zero_stop_Click(object sender, EventArgs e)
        {
            setAction(FormMainView.eAction.CALIB_ZERO_STOP, 0);
        }
    }
}
