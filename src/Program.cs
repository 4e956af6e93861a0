/*
 * Windows Forms entry point for a device configurator, plus static state shared across the
 * program. Main creates the main form, applies its admin mode and runs the message loop. The
 * static fields hold the serial connection, Modbus address, device type and configuration
 * structures that the other forms read and write. printLog echoes each message to the console and
 * appends a coloured, timestamped line to the main form's log box. createConnection turns COM
 * settings into a new SerialPort wrapped in a Connection, and GetLinkerTime reads the build
 * timestamp from the assembly's PE header.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace ConfiguratorDGSLight
{
    static class Program
    {
        #region Public vars
        public static bool IS_RUNNING = false;
        public static int ERROR_COUNT = 0;
        public static int MAX_COUNT = 10;

        /// <summary>
        /// Stays null until createConnection first succeeds, and is replaced by each later
        /// successful call.
        /// </summary>
        public static Connection hConnection = null;
        public static byte MODBUS_ADDRESS = 0x01;

        public static uint DEVICE_DISABLE_FEATURES = 0;

        public static Utils.structDgsConfig hDgsConfig = new Utils.structDgsConfig(1);       
        public static Utils.structSensorUsage hSensor = new Utils.structSensorUsage(1);
        public static Utils.structMipexUsage hMipex = new Utils.structMipexUsage(1);
        public static Utils.structComSettings hPortSettings = new Utils.structComSettings(1);

        public enum typesDGS { DGS_curreently = 0, DGS_mod1_old = 1, DGS_mod2_old = 2, DGS_smart = 3};
        public static typesDGS TypeDGS = typesDGS.DGS_curreently;

        public static FormMainView fWindow_Main = null;
        public static FormCalibrate fWindow_Calibrate = null;
        public const string SYSTEMSTRING = "Operator"; // подпись при обновлении		

        // Уровни сообщений лога - коды цвета printLog
        public enum LEVEL_MESSAGE { INFO = 0, WARNING = 1, ERROR = 2, DEBUG = 3 };
        public enum eLogMessageType { NORMAL = 0, WARNING = 1, ERROR = 2 };

        #endregion

        #region Startup
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            fWindow_Main = new FormMainView();             
            // Called before Application.Run so the form's admin state is set before the form is
            // first shown.
            fWindow_Main.updateAdminMode();
            Application.Run(fWindow_Main);
        }
        #endregion

        #region Utils

        private static void showMessagePortError(string sMessage) {}
                
        // вывод сообщений в лог
        public static void printLog(string sMessage, int iCode)
        {
            DateTime hTimeNow = DateTime.Now;
            Color hColor = Color.Black;
            Console.WriteLine(sMessage);
            // Codes 0, 1 and 2 match INFO, WARNING and ERROR, while any other value, including
            // DEBUG (3), gives dark blue.
            switch(iCode)
            {
                case 0: hColor = Color.Black; break;
                case 1: hColor = Color.DarkOrange; break;
                case 2: hColor = Color.DarkRed; break;
                default: hColor = Color.DarkBlue; break;
            }

            try 
            {
                // Putting an empty selection at the end makes SelectionColor apply only to the
                // text appended next, and the colour is reset to the box's ForeColor afterwards.
                fWindow_Main.textBox_logs.SelectionStart = fWindow_Main.textBox_logs.TextLength;
                fWindow_Main.textBox_logs.SelectionLength = 0;
                fWindow_Main.textBox_logs.SelectionColor = hColor;
                
                fWindow_Main.textBox_logs.AppendText("[" + hTimeNow.ToString("HH:mm:ss") + "] " + sMessage + "\n");
                fWindow_Main.textBox_logs.SelectionColor = fWindow_Main.textBox_logs.ForeColor;                
            }
            catch (Exception) { }
        }

        // создаем подключение...
        public static bool createConnection(Utils.structComSettings hComSettings)
        {
            int stopBits = 0;
            // "1.5" maps to 3 because that is StopBits.OnePointFive. Unknown text maps to 0
            // (StopBits.None), which SerialPort rejects, so that case ends in the catch below.
            switch(hComSettings.sSbits) // 1, 1.5, 2
            { case "1": stopBits = 1; break; case "1.5": stopBits = 3; break; case "2": stopBits = 2; break; default: stopBits = 0; break; }

            try
            {
                // The port is only configured here, not opened. sParity must be a Parity name such
                // as "None" or "Even", or Enum.Parse throws.
                hConnection = new Connection { Port = new System.IO.Ports.SerialPort
                {
                    PortName = hComSettings.sName, BaudRate = (int)hComSettings.iSpeed,
                    DataBits = hComSettings.iDatabits, ReadTimeout = hComSettings.iTimeout_msec,
                    WriteTimeout = hComSettings.iTimeout_msec,
                    Parity = (System.IO.Ports.Parity)Enum.Parse(typeof(System.IO.Ports.Parity), hComSettings.sParity),
                    StopBits = (System.IO.Ports.StopBits)stopBits
                }};
            }
            catch(Exception e)
            {
                printLog("Ошибка создания соединения: " + e.Message, (int)LEVEL_MESSAGE.ERROR);
                // On failure hConnection keeps whatever value it had before.
                return false;
            }
            return true;
        }

        public static System.DateTime GetLinkerTime(this Assembly assembly, TimeZoneInfo target = null)
        {
            string filePath = assembly.Location;            
            byte[] buffer = new byte[2048]; // Загружаем заголовок PE фала
            using(System.IO.FileStream stream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                // Only the first 2048 bytes are read, so the PE header must lie within them.
                stream.Read(buffer, 0, 2048);
            }            
            // Offset 60 (0x3C) holds the file offset of the "PE\0\0" signature. Skipping the
            // 4-byte signature, the 2-byte Machine and the 2-byte NumberOfSections leaves
            // TimeDateStamp at +8.
            int i = BitConverter.ToInt32(buffer, 60); // Получаем указатель на COFF заголовок	
            int secondsSince1970 = BitConverter.ToInt32(buffer, i + 8);

            // The stamp counts seconds since the Unix epoch in UTC, so a value of 3600 gives one
            // hour past midnight on the epoch day.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(secondsSince1970);            
            // With no target zone, the result is converted to local time.
            TimeZoneInfo tz = target ?? TimeZoneInfo.Local;
            return TimeZoneInfo.ConvertTimeFromUtc(dt, tz);
        }
        #endregion
    }
}
