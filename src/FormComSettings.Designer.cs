using System.Drawing;
using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    partial class FormComSettings
    {
        private ComboBox cb_port;
        private ComboBox cb_speed;
        private ComboBox cb_parity;
        private ComboBox cb_sbits;
        private ComboBox cb_databits;
        private NumericUpDown num_timeout;
        private NumericUpDown num_address;
        private Button btn_ok;
        private Button btn_cancel;

        // Подпись и поле ввода в строке row
        private void addRow(int row, string caption, Control field)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(12, 15 + row * 30);
            label.Size = new Size(120, 20);
            field.Location = new Point(140, 12 + row * 30);
            field.Size = new Size(130, 22);
            this.Controls.Add(label);
            this.Controls.Add(field);
        }

        private void InitializeComponent()
        {
            this.cb_port = new ComboBox();
            this.cb_speed = new ComboBox();
            this.cb_parity = new ComboBox();
            this.cb_sbits = new ComboBox();
            this.cb_databits = new ComboBox();
            this.num_timeout = new NumericUpDown();
            this.num_address = new NumericUpDown();
            this.btn_ok = new Button();
            this.btn_cancel = new Button();
            this.cb_port.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_speed.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_speed.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            this.cb_speed.SelectedIndex = 3;
            this.cb_parity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_sbits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_sbits.Items.AddRange(new object[] { "1", "1.5", "2" });
            this.cb_databits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_databits.Items.AddRange(new object[] { "5", "6", "7", "8" });
            this.cb_databits.SelectedIndex = 3;
            this.num_timeout.Minimum = 10;
            this.num_timeout.Maximum = 60000;
            this.num_address.Maximum = 255;
            addRow(0, "Порт", this.cb_port);
            addRow(1, "Скорость", this.cb_speed);
            addRow(2, "Четность", this.cb_parity);
            addRow(3, "Стоп-биты", this.cb_sbits);
            addRow(4, "Биты данных", this.cb_databits);
            addRow(5, "Таймаут, мс", this.num_timeout);
            addRow(6, "Адрес Modbus", this.num_address);
            this.btn_ok.Text = "OK";
            this.btn_ok.Location = new Point(60, 225);
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            this.btn_cancel.Text = "Отмена";
            this.btn_cancel.Location = new Point(160, 225);
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(290, 265);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Настройка порта";
        }
    }
}
