/*
 * Opens the main window without a licence and checks that it starts as the user configurator, at
 * 515 by 740, with the grid hidden.
 */
using System.Drawing;
using ConfiguratorDGSLight;
using Xunit;

namespace ConfiguratorDGSLight.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsInUserModeWithoutLicence()
        {
            FormMainView main = UI.MainWindow();
            Assert.False(main.FLAG_ZENTARIA_USER);
            Assert.StartsWith("Пользовательский конфигуратор ДГС", main.Text);
            Assert.Equal(new Size(515, 740), main.Size);
            Assert.False(main.dataGridView1.Visible);
            UI.Close(main);
        }
    }
}
