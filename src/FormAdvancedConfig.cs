using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    /// <summary>
    /// Просмотр дополнительных параметров: значения сенсора и Mipex, последние прочитанные
    /// из прибора (или из открытого паспорта)
    /// </summary>
    public partial class FormAdvancedConfig : Form
    {
        public FormAdvancedConfig()
        {
            InitializeComponent();
            FormConfigLoad.createSensorRows(dataGridView_sensor);
            FormConfigLoad.createMipexRows(dataGridView_mipex);
            Utils.sPassport passport = Utils.GetPassport();
            FormConfigLoad.updateOperSensorValues(dataGridView_sensor, passport);
            FormConfigLoad.updateOperMipexValues(dataGridView_mipex, passport);
        }
    }
}
