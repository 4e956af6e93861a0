/*
 * Wraps single Modbus requests to a device. Each call creates a new my_modbus bound to the given
 * port, so no master state is carried between requests. Both reads share one helper and differ
 * only in function code: 3 for holding registers and 4 for input registers. The timed write
 * temporarily changes the port's ReadTimeout around a normal single-register write.
 */
using System;
using System.IO.Ports;

namespace ConfiguratorDGSLight
{
    /// <summary>
    /// Запросы Modbus RTU к прибору. Каждый запрос передается мастеру My_modbus.my_modbus на
    /// указанном порту; любая неудача бросает исключение с его текстом статуса.
    /// </summary>
    public static class Modbus
    {
        private static My_modbus.my_modbus master(SerialPort port)
        {
            return new My_modbus.my_modbus { sp = port };
        }

        private static ushort[] read(SerialPort port, byte slave, ushort start, ushort count, int function)
        {
            My_modbus.my_modbus mb = master(port);
            // The master fills this buffer, which holds count registers and is passed by ref.
            short[] values = new short[count];
            if (!mb.SendFc3(slave, start, count, ref values, function, start.ToString()))
                throw new Exception(mb.modbusStatus);
            // The cast keeps the bits and changes only the sign. For example, -1 becomes 65535.
            return Array.ConvertAll(values, v => (ushort)v);
        }

        public static ushort[] ReadRegistersHOLD(SerialPort port, byte slave, ushort start, ushort count)
        {
            return read(port, slave, start, count, 3);
        }

        public static ushort[] ReadRegistersINPUT(SerialPort port, byte slave, ushort start, ushort count)
        {
            return read(port, slave, start, count, 4);
        }

        public static void WriteRegister(SerialPort port, byte slave, ushort register, ushort value)
        {
            My_modbus.my_modbus mb = master(port);
            if (!mb.write1reg(slave, register, value, register.ToString()))
                throw new Exception(mb.modbusStatus);
        }

        public static void WriteRegisters(SerialPort port, byte slave, ushort start, ushort[] values)
        {
            My_modbus.my_modbus mb = master(port);
            // The register count is taken from the array length, so an empty array asks to write 0
            // registers.
            if (!mb.SendFc16(slave, start, (ushort)values.Length, values, start.ToString()))
                throw new Exception(mb.modbusStatus);
        }

        /// <summary>
        /// Ответ прибора ждется до Delays мс.
        /// </summary>
        public static void WriteRegisterWithDelay(SerialPort port, byte slave, ushort register, ushort value, int Delays)
        {
            // The previous timeout is restored in finally, even when WriteRegister throws, so
            // later requests on the port wait the usual time.
            int timeout = port.ReadTimeout;
            port.ReadTimeout = Delays;
            try
            {
                WriteRegister(port, slave, register, value);
            }
            finally
            {
                port.ReadTimeout = timeout;
            }
        }
    }
}
