/*
 * Opens the additional-settings dialog from the main window in service mode and checks the values
 * read from the device in the sensor and mipex grids. Column 0 holds the names and column 1 holds
 * the values.
 */
using System.Windows.Forms;
using ConfiguratorDGSLight;
using Xunit;

namespace ConfiguratorDGSLight.Tests
{
    public class AdvancedConfigTests
    {
        [Fact]
        public void ShowsTheSensorAndMipexValuesRead()
        {
            UI.WithDevice(true, (main, device) => UI.InDialog(() => UI.Click(main, "tbm_additional_Click"), dialog =>
            {
                var advanced = (FormAdvancedConfig)dialog;
                Assert.Equal("Концентрация", advanced.dataGridView_sensor.Rows[0].Cells[0].Value);
                Assert.Equal("125", advanced.dataGridView_sensor.Rows[0].Cells[1].Value.ToString());
                Assert.Equal("24", advanced.dataGridView_sensor.Rows[2].Cells[1].Value.ToString());
                Assert.Equal("1500", advanced.dataGridView_sensor.Rows[5].Cells[1].Value.ToString());
                Assert.Equal("1000", advanced.dataGridView_mipex.Rows[0].Cells[1].Value.ToString());
                // This value comes with trailing NUL characters, so they are trimmed before
                // comparing.
                Assert.Equal("11", advanced.dataGridView_mipex.Rows[10].Cells[1].Value.ToString().TrimEnd('\0'));
            }));
        }
    }
}
