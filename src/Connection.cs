using System.IO.Ports;

namespace ConfiguratorDGSLight
{
    /// <summary>
    /// Подключение к прибору через последовательный порт. Открытие открытого и закрытие закрытого
    /// порта ничего не делают.
    /// </summary>
    public class Connection
    {
        public SerialPort Port;

        public void OpenPort()
        {
            if (!Port.IsOpen) Port.Open();
        }

        public void ClosePort()
        {
            if (Port != null && Port.IsOpen) Port.Close();
        }
    }
}
