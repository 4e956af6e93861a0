/*
 * Checks the port settings dialog and the start command. Settings accepted in the dialog are saved
 * and then used for the next connection. A saved port name that the system does not list makes
 * start show the port dialog instead of reading the device.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ConfiguratorDGSLight;
using Xunit;

namespace ConfiguratorDGSLight.Tests
{
    public class PortSettingsTests
    {
        [Fact]
        public void AcceptedSettingsAreSavedAndUsedByStart()
        {
            using (var device = new Device(address: 5))
            {
                // NONE is saved first, so the values checked below can only have come from the
                // dialog.
                UI.SavePort("NONE");
                var dialog = new FormComSettings();
                UI.Get<ComboBox>(dialog, "cb_port").SelectedItem = Device.PORT;
                UI.Get<ComboBox>(dialog, "cb_speed").SelectedItem = "19200";
                UI.Get<NumericUpDown>(dialog, "num_address").Value = 5;
                UI.Click(dialog, "btn_ok_Click");

                Utils.structComSettings saved = Utils.loadComSettings();
                Assert.Equal(Device.PORT, saved.sName);
                Assert.Equal(19200u, saved.iSpeed);
                // Parity is never set in the dialog, so None is the value that is saved by
                // default.
                Assert.Equal("None", saved.sParity);
                Assert.Equal((byte)5, saved.iAddress);
                Assert.True(Utils.checkComName());

                FormMainView main = UI.Connect();
                Assert.Equal(19200, Program.hConnection.Port.BaudRate);
                // The device log must show Modbus function 3, a holding-register read, sent to
                // address 5 at the saved speed.
                Assert.Contains(device.Log(), line => line.StartsWith("addr 5 fc 3"));
                UI.Close(main);
            }
        }

        [Fact]
        public void UnlistedPortMakesStartAskForSettings()
        {
            UI.SavePort("/dev/ttyNOTHERE");
            Assert.False(Utils.checkComName());
            FormMainView main = UI.MainWindow();
            var shown = new List<string>();
            UI.CloseDialogs(shown, () => UI.Click(main, "tb_start_Click"));
            // Two dialogs appear in this order: the port-not-configured message, then the settings
            // dialog itself; no background reading starts.
            Assert.Equal(new[] { "Порт не настроен", "Настройка порта" }, shown.ToArray());
            Assert.False(main.backWork.IsBusy);
            UI.Close(main);
        }
    }
}
