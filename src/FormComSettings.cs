/*
 * Edits and saves the serial port settings. The port list comes from the system's current port
 * names and the parity list from the Parity enum names. The saved settings from
 * Utils.loadComSettings are preselected, and the timeout is clamped into the field's range. OK
 * requires a selected port, builds a structComSettings from the selections, saves it and closes
 * with DialogResult.OK. If the save fails, the dialog stays open.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    /// <summary>
    /// Настройка порта связи с прибором
    /// </summary>
    public partial class FormComSettings : Form
    {
        public FormComSettings()
        {
            InitializeComponent();
            // A saved port that is no longer present is not in this list, so selectItem falls back
            // to the first port.
            cb_port.Items.AddRange(SerialPort.GetPortNames());
            cb_parity.Items.AddRange(Enum.GetNames(typeof(Parity)));
            // Загрузка сохраненных настроек
            Utils.structComSettings hSettings = Utils.loadComSettings();
            selectItem(cb_port, hSettings.sName);
            // The saved speed is compared as text. For example, 9600 matches the fourth item,
            // "9600".
            selectItem(cb_speed, hSettings.iSpeed.ToString());
            selectItem(cb_parity, hSettings.sParity);
            selectItem(cb_sbits, hSettings.sSbits);
            selectItem(cb_databits, hSettings.iDatabits.ToString());
            // Assigning a value outside Minimum and Maximum to a NumericUpDown throws. Clamping
            // turns a saved 5 into 10 and 70000 into 60000.
            num_timeout.Value = Math.Max(num_timeout.Minimum, Math.Min(num_timeout.Maximum, hSettings.iTimeout_msec));
            num_address.Value = hSettings.iAddress;
        }

        // Значение, которого нет в списке, оставляет выбор по умолчанию
        private void selectItem(ComboBox cb, string value)
        {
            // IndexOf compares each item with the string, so the text must match exactly, for
            // example "1.5".
            int index = cb.Items.IndexOf(value);
            if (index >= 0) cb.SelectedIndex = index;
            else if (cb.SelectedIndex < 0 && cb.Items.Count > 0) cb.SelectedIndex = 0;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // This check prevents a null dereference when the port name is read below.
            if (cb_port.SelectedItem == null)
            {
                MessageBox.Show("Не выбран порт", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Utils.structComSettings hSettings = new Utils.structComSettings(1);
            hSettings.sName = cb_port.SelectedItem.ToString();
            // The speed and data-bit lists hold only numeric text, so Parse succeeds on any
            // selected item.
            hSettings.iSpeed = uint.Parse(cb_speed.SelectedItem.ToString());
            hSettings.sParity = cb_parity.SelectedItem.ToString();
            hSettings.sSbits = cb_sbits.SelectedItem.ToString();
            hSettings.iDatabits = byte.Parse(cb_databits.SelectedItem.ToString());
            // The field limits keep these casts in range: 60000 fits a ushort and 255 fits a byte.
            hSettings.iTimeout_msec = (ushort)num_timeout.Value;
            hSettings.iAddress = (byte)num_address.Value;
            if (!Utils.saveComSettings(hSettings))
            {
                MessageBox.Show("Невозможно сохранить настройки порта", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Program.printLog("Настройки порта сохранены: " + hSettings.sName, (int)Program.eLogMessageType.NORMAL);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Closes without saving anything.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
