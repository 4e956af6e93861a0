/*
 * xUnit tests drive the main window against a simulated Device covering start and stop, reading a
 * temperature under a point-decimal culture, and a connection that gets no answer. Each test calls
 * UI.SavePort before opening the window, and closes the window inside the using block so the
 * window never outlives its Device.
 */
using System.Globalization;
using System.Threading;
using ConfiguratorDGSLight;
using Xunit;

namespace ConfiguratorDGSLight.Tests
{
    public class StartStopTests
    {
        [Fact]
        public void StartShowsTheDeviceValuesAndStopDisconnects()
        {
            // Changed register values let the assertions tell device data from defaults; holding 7
            // at 250 is expected below as "25,0".
            string registers = Device.Current
                .Replace("input 258 12345", "input 258 54321").Replace("input 259 517", "input 259 772").Replace("holding 7 200", "holding 7 250");
            using (new Device(registers))
            {
                UI.SavePort();
                FormMainView main = UI.Connect(service: true);
                Assert.Equal("54321", UI.Cell(main, 1));
                Assert.Equal("3.4.12", UI.Cell(main, 2));
                Assert.Equal("25,0", UI.Text(main, "Lite_numericUpDown_limit1"));
                Assert.Equal("Стоп", UI.Text(main, "tb_start"));

                UI.Click(main, "tb_start_Click");
                // Disconnecting is awaited through UI.Pump rather than checked at once.
                Assert.True(UI.Pump(() => UI.Text(main, "toolStripStatusLabel_message") == "Не подключено"));
                Assert.Equal("Старт", UI.Text(main, "tb_start"));
                UI.Close(main);
            }
        }

        [Fact]
        public void FirmwareVersionReadWithADecimalPoint()
        {
            using (new Device())
            {
                UI.SavePort();
                FormMainView main = UI.MainWindow();
                // Started under a culture whose decimal separator is a point, firmware 2.5.12 is
                // still below 6: temperatures stay in tenths.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                UI.Reread(main, () => UI.Click(main, "tb_start_Click"));
                // Cell 11 is expected with a point separator, as en-US formats it.
                Assert.Equal("23.5", UI.Cell(main, 11));
                UI.Close(main);
            }
        }

        [Fact]
        public void NoAnswerEndsInErrorAndDisconnected()
        {
            using (new Device(address: 7))
            {
                UI.SavePort();
                FormMainView main = UI.MainWindow();
                UI.Click(main, "tb_start_Click");
                Assert.True(UI.Pump(() => main.textBox_logs.Text.Contains("Произошла ошибка при подключении")));
                // Waiting for backWork to finish as well means IS_RUNNING is read only after the
                // worker has stopped.
                Assert.True(UI.Pump(() => !main.backWork.IsBusy && UI.Text(main, "toolStripStatusLabel_message") == "Не подключено"));
                Assert.False(Program.IS_RUNNING);
                UI.Close(main);
            }
        }
    }
}
