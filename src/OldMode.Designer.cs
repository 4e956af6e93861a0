using System.Drawing;
using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    partial class OldMode
    {
        private DataGridView grid_values;
        private Label label_status;
        private Button btn_read;
        private NumericUpDown num_address;
        private NumericUpDown num_baud;
        private NumericUpDown num_parity;
        private NumericUpDown num_stop;
        private Button btn_write_net;
        private NumericUpDown num_range;
        private NumericUpDown num_limit1;
        private NumericUpDown num_limit2;
        private NumericUpDown num_magcalib;
        private NumericUpDown num_current;
        private NumericUpDown num_hist1;
        private NumericUpDown num_hist2;
        private NumericUpDown num_delay1;
        private NumericUpDown num_delay2;
        private NumericUpDown num_abort;
        private Button btn_write_param;
        private GroupBox groupBox_imitate;
        private NumericUpDown num_gaz;
        private Button btn_imitate_on;
        private Button btn_imitate_off;
        private GroupBox groupBox_calib;
        private ComboBox cb_calib_code;
        private Button btn_calib;

        // Подпись и поле в строке row группы
        private NumericUpDown addField(Control parent, int row, string caption, int minimum, int maximum)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(8, 22 + row * 26);
            label.Size = new Size(150, 20);
            NumericUpDown field = new NumericUpDown();
            field.Minimum = minimum;
            field.Maximum = maximum;
            field.Location = new Point(160, 20 + row * 26);
            field.Size = new Size(90, 22);
            parent.Controls.Add(label);
            parent.Controls.Add(field);
            return field;
        }

        private Button addButton(Control parent, string text, int x, int y, System.EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, y);
            button.Size = new Size(120, 26);
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }

        private GroupBox addGroup(string text, int y, int height)
        {
            GroupBox group = new GroupBox();
            group.Text = text;
            group.Location = new Point(420, y);
            group.Size = new Size(265, height);
            this.Controls.Add(group);
            return group;
        }

        private void InitializeComponent()
        {
            this.grid_values = new DataGridView();
            this.grid_values.Location = new Point(8, 8);
            this.grid_values.Size = new Size(400, 560);
            this.grid_values.ReadOnly = true;
            this.grid_values.AllowUserToAddRows = false;
            this.grid_values.RowHeadersVisible = false;
            this.grid_values.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grid_values.Columns.Add("Column0", "Параметр");
            this.grid_values.Columns.Add("Column1", "Значение");
            this.Controls.Add(this.grid_values);

            GroupBox groupBox_net = addGroup("Сетевые настройки", 8, 160);
            this.num_address = addField(groupBox_net, 0, "Адрес", 0, 255);
            this.num_baud = addField(groupBox_net, 1, "Скорость (код)", 0, 16);
            this.num_parity = addField(groupBox_net, 2, "Четность (код)", 0, 3);
            this.num_stop = addField(groupBox_net, 3, "Стоп-биты (код)", 0, 4);
            this.btn_write_net = addButton(groupBox_net, "Записать", 8, 126, this.btn_write_net_Click);

            GroupBox groupBox_param = addGroup("Параметры", 172, 316);
            this.num_range = addField(groupBox_param, 0, "Диапазон", short.MinValue, short.MaxValue);
            this.num_limit1 = addField(groupBox_param, 1, "Порог 1", short.MinValue, short.MaxValue);
            this.num_limit2 = addField(groupBox_param, 2, "Порог 2", short.MinValue, short.MaxValue);
            this.num_magcalib = addField(groupBox_param, 3, "Магн. калибровка", short.MinValue, short.MaxValue);
            this.num_current = addField(groupBox_param, 4, "Ток (мод. 2)", short.MinValue, short.MaxValue);
            this.num_hist1 = addField(groupBox_param, 5, "Гистерезис 1 (мод. 1)", 0, 255);
            this.num_hist2 = addField(groupBox_param, 6, "Гистерезис 2 (мод. 1)", 0, 255);
            this.num_delay1 = addField(groupBox_param, 7, "Задержка 1 (мод. 1)", 0, 255);
            this.num_delay2 = addField(groupBox_param, 8, "Задержка 2 (мод. 1)", 0, 255);
            this.num_abort = addField(groupBox_param, 9, "Время калибровки (мод. 1)", short.MinValue, short.MaxValue);
            this.btn_write_param = addButton(groupBox_param, "Записать", 8, 284, this.btn_write_param_Click);

            this.groupBox_imitate = addGroup("Имитация газа", 496, 80);
            this.num_gaz = addField(this.groupBox_imitate, 0, "Концентрация", short.MinValue, short.MaxValue);
            this.btn_imitate_on = addButton(this.groupBox_imitate, "Включить", 8, 48, this.btn_imitate_on_Click);
            this.btn_imitate_off = addButton(this.groupBox_imitate, "Выключить", 136, 48, this.btn_imitate_off_Click);

            this.groupBox_calib = addGroup("Калибровка", 496, 80);
            this.cb_calib_code = new ComboBox();
            this.cb_calib_code.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_calib_code.Items.AddRange(new object[] { "Калибровка нуля", "Калибровка концентрации" });
            this.cb_calib_code.Location = new Point(8, 20);
            this.cb_calib_code.Size = new Size(240, 22);
            this.groupBox_calib.Controls.Add(this.cb_calib_code);
            this.btn_calib = addButton(this.groupBox_calib, "Запустить", 8, 48, this.btn_calib_Click);

            this.btn_read = addButton(this, "Прочитать", 420, 584, this.btn_read_Click);
            this.label_status = new Label();
            this.label_status.Location = new Point(8, 588);
            this.label_status.Size = new Size(400, 20);
            this.Controls.Add(this.label_status);

            this.ClientSize = new Size(695, 620);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ДГС старой модификации";
            this.VisibleChanged += new System.EventHandler(this.OldMode_VisibleChanged);
            this.FormClosing += new FormClosingEventHandler(this.OldMode_FormClosing);
        }
    }
}
