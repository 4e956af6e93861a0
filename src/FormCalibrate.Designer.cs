using System.Drawing;
using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    partial class FormCalibrate
    {
        public Label label_status;
        private Button btn_calib_4mA;
        private Button btn_calib_20mA;
        private NumericUpDown num_current;
        private Button btn_save_current;
        private Button btn_test_4mA;
        private Button btn_test_20mA;
        private NumericUpDown num_test_current;
        private Button btn_test_XmA;
        private Button btn_test_cancel;
        private NumericUpDown num_conc;
        private Button btn_conc_start;
        private Button btn_conc_stop;
        private Button btn_zero_start;
        private Button btn_zero_stop;
        private CheckBox chk_broadcast;

        private Button createButton(string text, int x, int y, System.EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, y);
            button.Size = new Size(150, 26);
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        private NumericUpDown createNumeric(int x, int y, decimal maximum)
        {
            NumericUpDown numeric = new NumericUpDown();
            numeric.Location = new Point(x, y);
            numeric.Size = new Size(80, 22);
            numeric.DecimalPlaces = 2;
            numeric.Increment = 0.01m;
            numeric.Maximum = maximum;
            this.Controls.Add(numeric);
            return numeric;
        }

        private void addLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(x, y);
            label.AutoSize = true;
            this.Controls.Add(label);
        }

        private void InitializeComponent()
        {
            addLabel("Калибровка токового выхода", 12, 10);
            this.btn_calib_4mA = createButton("Калибровка 4 мА", 12, 30, this.btn_calib_4mA_Click);
            this.btn_calib_20mA = createButton("Калибровка 20 мА", 170, 30, this.btn_calib_20mA_Click);
            addLabel("Измеренный ток, мА", 12, 66);
            this.num_current = createNumeric(170, 62, 30);
            this.btn_save_current = createButton("Сохранить", 260, 60, this.btn_save_current_Click);
            this.btn_save_current.Size = new Size(100, 26);

            addLabel("Тестирование токового выхода", 12, 100);
            this.btn_test_4mA = createButton("Тест 4 мА", 12, 120, this.btn_test_4mA_Click);
            this.btn_test_20mA = createButton("Тест 20 мА", 170, 120, this.btn_test_20mA_Click);
            this.num_test_current = createNumeric(12, 154, 30);
            this.num_test_current.Value = 12;
            this.btn_test_XmA = createButton("Тест x мА", 100, 152, this.btn_test_XmA_Click);
            this.btn_test_cancel = createButton("Отменить тест", 258, 152, this.btn_test_cancel_Click);
            this.btn_test_cancel.Size = new Size(102, 26);

            addLabel("Калибровка по газу", 12, 192);
            addLabel("Концентрация", 12, 216);
            this.num_conc = createNumeric(170, 212, 100000);
            this.btn_conc_start = createButton("Подать газ", 12, 242, this.btn_conc_start_Click);
            this.btn_conc_stop = createButton("Калибровать", 170, 242, this.btn_conc_stop_Click);
            this.btn_zero_start = createButton("Подать ноль", 12, 274, this.btn_zero_start_Click);
            this.btn_zero_stop = createButton("Калибровать ноль", 170, 274, this.btn_zero_stop_Click);
            this.chk_broadcast = new CheckBox();
            this.chk_broadcast.Text = "Широковещательная калибровка (адрес 0)";
            this.chk_broadcast.Location = new Point(12, 306);
            this.chk_broadcast.AutoSize = true;
            this.Controls.Add(this.chk_broadcast);

            this.label_status = new Label();
            this.label_status.Location = new Point(12, 336);
            this.label_status.Size = new Size(350, 20);
            this.label_status.Text = "Ожидание";
            this.Controls.Add(this.label_status);

            this.ClientSize = new Size(375, 365);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Калибровка";
            this.Shown += new System.EventHandler(this.FormCalibrate_Shown);
        }
    }
}
