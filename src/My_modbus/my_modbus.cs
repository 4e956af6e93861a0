/*
 * Exchanges request and reply frames with devices over a serial port, and for three methods over
 * UDP, using the Modbus RTU CRC-16 on serial frames. Most serial methods follow one path: check
 * that sp is open, discard both port buffers, fill a byte array, put the CRC in its last two bytes
 * through GetCRC (directly or via BuildMessage or Build1Message), write it, read a reply of a
 * length known in advance through GetResponse, and verify it with CheckResponse. Open has to
 * succeed before any serial exchange can work. Outcomes come back as a bool, with Russian text
 * left in modbusStatus. The port, the last sent and received frames, the UDP client and the
 * transaction counter are fields shared by every call.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;

namespace My_modbus
{
    /// <summary>
    /// One instance owns one serial port and its state, so each call overwrites modbusStatus and
    /// the frame logs that the previous call left behind.
    /// </summary>
    public class my_modbus
    {
        /// <summary>
        /// Text describing the last operation. It is set on most success and failure paths, but
        /// some methods leave it unchanged on success (settime, CheckMB, TestSGM130, close_arhc,
        /// Restart_MCU, ReadReg, WriteReg).
        /// </summary>
        public string modbusStatus;
        /// <summary>
        /// Last request recorded by SendFc16, write1reg, SendFc3, SendInt32, ReadInt32 or SendFc33,
        /// set only after Write returns. It stays null until one of them succeeds in writing, and
        /// printMessageW then returns its fallback text.
        /// </summary>
        private byte[] writelog;
        /// <summary>
        /// After any GetResponse call this refers to the caller's reply array itself, not a copy.
        /// printMessageR therefore shows the bytes actually read, including a partly filled buffer
        /// left by a timeout. Before that it holds 100 zero bytes.
        /// </summary>
        private byte[] readlog = new byte[100];

        /// <summary>
        /// SendFc55 treats a reported file size equal to this value as meaning that the file does
        /// not exist.
        /// </summary>
        public const uint UINT_MAX = 0xffffffff;
        /// <summary>
        /// Written high byte first into the first two bytes of every UDP request and incremented
        /// after each one. Because it is a UInt16 it wraps from 65535 back to 0.
        /// </summary>
        public UInt16 id_transaction = 0;

        /// <summary>
        /// The single port used by every serial method. Open sets its name, framing and timeouts.
        /// </summary>
        public SerialPort sp = new SerialPort();
        /// <summary>
        /// Each UDP method replaces this with a new client and closes it in its finally block.
        /// </summary>
        public UdpClient UDPServer = null;
        /// <summary>
        /// Target endpoint of the last UDP call. Receive overwrites it with the sender's address.
        /// </summary>
        public IPEndPoint endp = null;



        public my_modbus() { }
        ~my_modbus() { }


        // Метод подключелния к порту
        public bool Open(string portName, int baudRate, int databits, Parity parity, StopBits stopBits, int read, int write)
        {
            // Settings are applied only while the port is closed. If the port is already open,
            // nothing changes and the method returns false even though the port is usable. read
            // and write become the ReadByte and Write timeouts, in milliseconds.
            if (!sp.IsOpen)
            {
                sp.PortName = portName;
                sp.BaudRate = baudRate;
                sp.DataBits = databits;
                sp.Parity = parity;
                sp.StopBits = stopBits;
                sp.ReadTimeout = read;
                sp.WriteTimeout = write;
                try
                {
                    // A missing or busy port throws here. The message goes to modbusStatus and the
                    // method returns false.
                    sp.Open();
                }
                catch (Exception ex)
                {
                    modbusStatus = "Ошибка открытия " + portName + ": " + ex.Message;
                    return false;
                }
                modbusStatus = portName + " успешно открыт";
                return true;
            }
            else
            {
                modbusStatus = portName + " уже октрыт";
                return false;
            }
        }

        //Метод закрывающий порт
        public bool Close()
        {
            // Returns false when the port was not open, so false does not always mean that closing
            // failed.
            if (sp.IsOpen)
            {
                try
                {
                    sp.Close();
                }
                catch (Exception ex)
                {
                    modbusStatus = "Ошибка закрытия " + sp.PortName + ": " + ex.Message;
                    return false;
                }
                modbusStatus = sp.PortName + " успешно закрыт";
                return true;
            }
            else
            {
                modbusStatus = sp.PortName + " не был открыт";
                return false;
            }
        }

        // Метод вычисления контрольной суммы 
        public void GetCRC(byte[] message, ref byte[] CRC)
        {
            // CRC-16 as used by Modbus RTU: start at 0xFFFF, XOR each byte into the low half, then
            // shift right eight times, XORing in 0xA001 whenever the bit shifted out was 1.
            ushort CRCFull = 0xFFFF;
            char CRCLSB;

            // Covers every byte except the last two, which are the slots for the CRC. Callers
            // therefore allocate two extra bytes, and the result is the same whether or not those
            // slots already hold data. CheckResponse relies on this when it checks a complete
            // reply.
            for (int i = 0; i < (message.Length) - 2; i++)
            {
                CRCFull = (ushort)(CRCFull ^ message[i]);

                for (int j = 0; j < 8; j++)
                {
                    CRCLSB = (char)(CRCFull & 0x0001);
                    CRCFull = (ushort)((CRCFull >> 1) & 0x7FFF);

                    if (CRCLSB == 1) CRCFull = (ushort)(CRCFull ^ 0xA001);
                }
            }
            // CRC[0] gets the low byte and CRC[1] the high byte, and every caller stores them in
            // that order, so a CRC of 0x1234 goes on the wire as 34 12.
            CRC[1] = (byte)((CRCFull >> 8) & 0xFF);
            CRC[0] = (byte)(CRCFull & 0xFF);
        }

        // Метод формирующий сообщения 
        private void BuildMessage(byte address, byte type, ushort start, ushort registers, ref byte[] message)
        {
            // Fills the fixed head: address, function code, then start and count each as
            // big-endian 16-bit values, and finally the CRC. Any payload from byte 6 up to the CRC
            // must already be in place, because GetCRC reads it. Example: address 1, function 3,
            // start 0x0102, count 2 gives 01 03 01 02 00 02 followed by the two CRC bytes.
            byte[] CRC = new byte[2];
            message[0] = address;
            message[1] = type;
            message[2] = (byte)(start >> 8);
            message[3] = (byte)start;
            message[4] = (byte)(registers >> 8);
            message[5] = (byte)registers;

            GetCRC(message, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];
        }
        /// <summary>
        /// Same as BuildMessage but writes only address, function and start, so bytes 4 and 5 keep
        /// whatever the caller stored there. write1reg puts its value there first, and in an 8-byte
        /// frame the CRC then lands in bytes 6 and 7.
        /// </summary>
        private void Build1Message(byte address, byte type, ushort start, ref byte[] message)
        {
            byte[] CRC = new byte[2];
            message[0] = address;
            message[1] = type;
            message[2] = (byte)(start >> 8);
            message[3] = (byte)start;
            GetCRC(message, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];
        }

        //Метод проверяющий контрольную сумму ответа
        private bool CheckResponse(byte[] response)
        {
            // Recomputes the CRC over all but the last two reply bytes and compares the result,
            // low byte first, with those two bytes. Any single changed byte in the reply makes the
            // check fail.
            byte[] CRC = new byte[2];
            GetCRC(response, ref CRC);
            if ((CRC[0] == response[response.Length - 2]) &&
                (CRC[1] == response[response.Length - 1]))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads exactly response.Length bytes one at a time, so every caller must know the reply
        /// length in advance. ReadByte waits up to ReadTimeout and then throws, leaving the rest of
        /// the buffer as it was, and the caller's catch reports the failure. readlog is pointed at
        /// this array before reading starts.
        /// </summary>
        private void GetResponse(ref byte[] response)
        {
            readlog = response;
            for (int i = 0; i < response.Length; i++)
            {
                response[i] = (byte)sp.ReadByte();
            }
        }
        //******************************************************************************

        //"Прикладной метод направленный на запись группы регистров"
        public bool SendFc16(byte address, ushort start, ushort registers, short[] values, string name)
        {
            // Writes a block of registers with function 16. The frame is 9 + 2*registers bytes:
            // address, function, start, count and byte count (7 bytes), then the data, then 2 CRC
            // bytes. Example: registers 2 gives a 13-byte frame with byte count 4 and the values
            // in bytes 7 to 10.
            if (sp.IsOpen)
            {
                // Drops stale bytes from an earlier exchange, so that the fixed-length read below
                // starts at this reply.
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();

                byte[] message = new byte[9 + 2 * registers];
                byte[] response = new byte[8];
                // The byte count is cast to a byte, so it matches registers*2 only up to 127
                // registers. values needs at least registers items, and this loop runs outside the
                // try.
                message[6] = (byte)(registers * 2);
                for (int i = 0; i < registers; i++)
                {
                    // Big-endian, high byte first. The shift keeps the sign of a short, so -2 goes
                    // out as FF FE.
                    message[7 + 2 * i] = (byte)(values[i] >> 8);
                    message[8 + 2 * i] = (byte)(values[i]);
                }

                // Must run after the payload is written, because the CRC covers it.
                BuildMessage(address, 16, start, registers, ref message);
                try
                {
                    sp.Write(message, 0, message.Length);
                    writelog = message;
                    // Addresses 0 and 255 get no read and count as sent. Modbus uses 0 for
                    // broadcast, which devices do not answer. Any other address waits for an
                    // 8-byte reply.
                    if (!(address == 0 || address == 255))
                        GetResponse(ref response);
                }
                catch (Exception err)
                {
                    modbusStatus = "Ошибка при записи группы регистров: " + err.Message;
                    return false;
                }
                // Mirrors the check above, so a broadcast never reaches CheckResponse and its
                // response buffer stays all zeros.
                if (!(address == 0 || address == 255))
                {
                    if (CheckResponse(response))
                    {
                        modbusStatus = "Группа регистров '" + name + "' успешно записана";
                        return true;
                    }
                    else
                    {
                        modbusStatus = "CRC ошибка при получении ответа записи группы регистров";
                        return false;
                    }
                }
                else
                {
                    modbusStatus = "Отправлен " + name;
                    return true;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }
        }
        //"Прикладной метод направленный на запись регистра - 16 bit unsigned integer(FC6)"
        public bool write1reg(byte address, ushort start, short value, string name)
        {
            // Function 6 frame, always 8 bytes: address, 6, start, value, CRC. The value goes into
            // bytes 4 and 5 before Build1Message computes the CRC over bytes 0 to 5. Example:
            // value -1 goes out as FF FF.
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();

                byte[] message = new byte[8];
                byte[] response = new byte[8];

                message[4] = (byte)(value >> 8);
                message[5] = (byte)value;

                Build1Message(address, 6, start, ref message);
                try
                {
                    sp.Write(message, 0, message.Length);
                    writelog = message;
                    // Addresses 0 and 255 are written without reading a reply. Other addresses
                    // expect an 8-byte reply.
                    if (!(address == 0 || address == 255))
                        GetResponse(ref response);
                }
                catch (Exception err)
                {
                    // The failed frame is appended in decimal, each byte wrapped in colons. A
                    // frame starting 01 06 adds ":1::6:" and so on.
                    modbusStatus = "Ошибка при записи события: " + err.Message + " | пакет";
                    for (int i = 0; i < message.Length; i++)
                        modbusStatus += ":" + message[i].ToString() + ":";
                    return false;
                }
                if (!(address == 0 || address == 255))
                {
                    if (CheckResponse(response))
                    {
                        modbusStatus = "Успешено записан регистр " + name;
                        return true;
                    }
                    else
                    {
                        modbusStatus = "CRC ошибка";
                        return false;
                    }
                }
                else
                {
                    modbusStatus = "Отправлен " + name;
                    return true;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }
        }

        /// <summary>
        /// Performs the same exchange as the short overload. The two bytes sent are identical for
        /// the same bit pattern, so 65535 here and -1 there both go out as FF FF.
        /// </summary>
        public bool write1reg(byte address, ushort start, ushort value, string name)
        {
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();

                byte[] message = new byte[8];
                byte[] response = new byte[8];

                message[4] = (byte)(value >> 8);
                message[5] = (byte)value;

                Build1Message(address, 6, start, ref message);
                try
                {
                    sp.Write(message, 0, message.Length);
                    writelog = message;
                    if (!(address == 0 || address == 255))
                        GetResponse(ref response);
                }
                catch (Exception err)
                {
                    modbusStatus = "Ошибка при записи события: " + err.Message + " | пакет";
                    for (int i = 0; i < message.Length; i++)
                        modbusStatus += ":" + message[i].ToString() + ":";
                    return false;
                }
                if (!(address == 0 || address == 255))
                {
                    if (CheckResponse(response))
                    {
                        modbusStatus = "Успешено записан регистр " + name;
                        return true;
                    }
                    else
                    {
                        modbusStatus = "CRC ошибка";
                        return false;
                    }
                }
                else
                {
                    modbusStatus = "Отправлен " + name;
                    return true;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }
        }

        // Прикладной метод для чтения группы регистров
        public bool SendFc3(byte address, ushort start, ushort registers, ref short[] values, int holdin, string name)
        {
            // Reads a block of registers. The function code is holdin cast to a byte, and the
            // reply is read as exactly 5 + 2*registers bytes: address, function, byte count, data,
            // CRC. Unlike the write methods, every address waits for a reply. Example: 2 registers
            // means a 9-byte reply with values in bytes 3-4 and 5-6.
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] message = new byte[8];
                byte[] response = new byte[(5 + 2 * registers)];

                BuildMessage(address, (byte)holdin, start, registers, ref message);
                try
                {
                    sp.Write(message, 0, message.Length);
                    writelog = message;
                    GetResponse(ref response);
                }
                catch (Exception err)
                {
                    modbusStatus = "Ошибка при чтении " + name + ":" + err.Message + " | пакет";
                    for (int i = 0; i < message.Length; i++)
                        modbusStatus += ":" + message[i].ToString() + ":";
                    return false;
                }
                if (CheckResponse(response))
                {
                    // (response.Length - 5) / 2 equals registers, so values must hold at least
                    // that many entries.
                    for (int i = 0; i < (response.Length - 5) / 2; i++)
                    {
                        // Builds each value big-endian inside a short. Bytes 80 01 give 128, then
                        // 128 << 8 wraps to -32768, then adding 1 gives -32767, which is the
                        // 16-bit pattern 0x8001.
                        values[i] = response[2 * i + 3];
                        values[i] <<= 8;
                        values[i] += response[2 * i + 4];
                    }
                    modbusStatus = "Чтение получилось";
                    return true;
                }
                else
                {
                    modbusStatus = "CRC ошибка";
                    return false;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }
        }

        //Метод направленный на запись двойного слова
        public bool SendInt32(byte address, ushort start, Int32 value, string name, bool inverse)
        {
            // Writes one 32-bit value into two registers with function 16, using a 13-byte frame:
            // 7 head bytes, 4 data bytes, 2 CRC bytes. Unlike SendFc16, it always waits for the
            // 8-byte reply, even for address 0 or 255.
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();

                byte[] message = new byte[13];
                byte[] response = new byte[8];
                byte[] bytes = new byte[4];

                // BitConverter follows the machine's byte order. On little-endian hardware,
                // 0x11223344 becomes bytes 44 33 22 11.
                bytes = BitConverter.GetBytes(value);
                message[6] = 4;
                if (!inverse)
                {
                    // Without inverse the low word is sent first, each word high byte first:
                    // 0x11223344 goes out as 33 44 11 22.
                    message[10] = bytes[2];
                    message[9] = bytes[3];
                    message[8] = bytes[0];
                    message[7] = bytes[1];
                }
                else
                {
                    // With inverse the whole value is big-endian: 0x11223344 goes out as 11 22 33
                    // 44.
                    for (int i = 0; i < 4; i++)
                    {
                        message[7 + i] = bytes[3 - i];
                    }
                }
                BuildMessage(address, 16, start, 2, ref message);
                try
                {
                    sp.Write(message, 0, message.Length);
                    writelog = message;
                    GetResponse(ref response);
                }
                catch (Exception err)
                {
                    modbusStatus = "Ошибка при записи числа Int: " + err.Message;
                    return false;
                }
                if (CheckResponse(response))
                {
                    modbusStatus = "Значение'" + name + "' успешно записано";
                    return true;
                }
                else
                {
                    modbusStatus = "CRC ошибка при получении ответа записи группы регистров";
                    return false;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }
        }

        //Метод направленный на чтение двойного слова
        public bool ReadInt32(byte address, ushort start, ref Int32 value, int holdin, bool inverse, string name)
        {
            // Reads two registers with function code holdin. The reply is a fixed 9 bytes:
            // address, function, byte count, four data bytes, CRC. Example: reply data 33 44 11 22
            // without inverse becomes 0x11223344.
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] message = new byte[8];
                byte[] response = new byte[9];
                byte[] bytes = new byte[4];

                BuildMessage(address, (byte)holdin, start, 2, ref message);

                try
                {
                    sp.Write(message, 0, message.Length);
                    writelog = message;
                    GetResponse(ref response);
                }
                catch (Exception err)
                {
                    modbusStatus = "Ошибка при чтении " + name + " типа Long:" + err.Message + " | пакет";
                    for (int i = 0; i < message.Length; i++)
                        modbusStatus += ":" + message[i].ToString() + ":";
                    return false;
                }
                if (CheckResponse(response))
                {
                    if (!inverse)
                    {
                        // Undoes SendInt32's word order. Data 33 44 11 22 puts 44 33 22 11 into
                        // bytes, which BitConverter reads as 0x11223344 on little-endian hardware.
                        bytes[3] = response[5];
                        bytes[2] = response[6];
                        bytes[1] = response[3];
                        bytes[0] = response[4];
                    }
                    else
                    {
                        for (int i = 6; i > 3; i--)
                        {
                            // With inverse the data is read as big-endian: 11 22 33 44 also yields
                            // 0x11223344.
                            bytes[3] = response[3];
                            bytes[2] = response[4];
                            bytes[1] = response[5];
                            bytes[0] = response[6];
                        }
                    }
                    value = BitConverter.ToInt32(bytes, 0);
                    modbusStatus = "Чтение Int получилось";
                    return true;
                }
                else
                {
                    modbusStatus = "CRC ошибка";
                    return false;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }
        }

        //"Прикладной метод направленный на запись группы регистров"
        public bool SendFc16(byte address, ushort start, ushort registers, ushort[] values, string name)
        {
            // Uses the same frame, broadcast rule and reply check as the short[] overload of
            // SendFc16. Each ushort is split high byte first, so 65535 goes out as FF FF.
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();

                byte[] message = new byte[9 + 2 * registers];
                byte[] response = new byte[8];
                message[6] = (byte)(registers * 2);
                for (int i = 0; i < registers; i++)
                {
                    message[7 + 2 * i] = (byte)(values[i] >> 8);
                    message[8 + 2 * i] = (byte)(values[i]);
                }

                BuildMessage(address, 16, start, registers, ref message);
                try
                {
                    sp.Write(message, 0, message.Length);
                    writelog = message;
                    if (!(address == 0 || address == 255))
                        GetResponse(ref response);
                }
                catch (Exception err)
                {
                    modbusStatus = "Ошибка при записи группы регистров: " + err.Message;
                    return false;
                }
                if (!(address == 0 || address == 255))
                {
                    if (CheckResponse(response))
                    {
                        modbusStatus = "Группа регистров '" + name + "' успешно записана";
                        return true;
                    }
                    else
                    {
                        modbusStatus = "CRC ошибка при получении ответа записи группы регистров";
                        return false;
                    }
                }
                else
                {
                    modbusStatus = "Отправлен " + name;
                    return true;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }
        }

        //"Прикладной метод направленный на канальную запись"
        public bool SendFc33(byte address, byte channal, byte group, byte offset, byte registers, short[] values, string name)
        {
            // Builds a function 33 frame by hand: address, 33, channal, group, offset, a one-byte
            // register count, the values big-endian, and the CRC, for 8 + 2*registers bytes in
            // total. Example: registers 3 gives 14 bytes, with data in bytes 6 to 11 and the CRC
            // in bytes 12 and 13. Addresses other than 0 and 255 expect an 8-byte reply.
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] CRC = new byte[2];
                byte[] message = new byte[8 + 2 * registers];
                byte[] response = new byte[8];

                message[0] = address;
                message[1] = 33;
                message[2] = channal;
                message[3] = group;
                message[4] = offset;
                message[5] = registers;
                for (int i = 0; i < registers; i++)
                {
                    message[6 + 2 * i] = (byte)(values[i] >> 8);
                    message[7 + 2 * i] = (byte)(values[i]);
                }
                // The data is already in place, so the CRC covers bytes 0 up to the two final
                // slots.
                GetCRC(message, ref CRC);
                message[message.Length - 2] = CRC[0];
                message[message.Length - 1] = CRC[1];
                try
                {
                    sp.Write(message, 0, message.Length);
                    writelog = message;
                    if (!(address == 0 || address == 255))
                        GetResponse(ref response);
                }
                catch (Exception err)
                {
                    modbusStatus = "Ошибка при канальной записи  : " + err.Message;
                    return false;
                }
                if (!(address == 0 || address == 255))
                {
                    if (CheckResponse(response))
                    {
                        modbusStatus = "Данные для канала: '" + name + "' успешно записаны";
                        return true;
                    }
                    else
                    {
                        modbusStatus = "CRC ошибка при получении ответа канальной записи";
                        return false;
                    }
                }
                else
                {
                    modbusStatus = "Отправлен " + name;
                    return true;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }
        }
        //******************************************************************************
        // Метод формирующй в строку принятое сообщение в 16-ой системе счисления
        public string printMessageR(int basa)
        {
            // Formats readlog as space-separated bytes. Base 16 gives two upper-case digits per
            // byte, base 10 and base 2 are unpadded, and any other basa produces only spaces.
            // Example: bytes 05 AB in base 16 give "05 AB ".
            string mes = "";
            try
            {
                for (int i = 0; i < readlog.Length; i++)
                {
                    if (readlog[i] < 16 && basa == 16)
                        mes += "0";
                    if (basa == 16)
                        mes += readlog[i].ToString("X");
                    if (basa == 10)
                        mes += readlog[i].ToString();
                    if (basa == 2)
                        mes += Convert.ToString(readlog[i], 2);
                    mes += " ";
                }
                return mes;
            }
            catch
            {
                // Any exception while formatting returns this fixed text instead.
                mes = "таймаут";
                return mes;
            }
        }
        // Метод формирующй в строку отправленное сообщение в 16-ой системе счисления
        public string printMessageW(int basa)
        {
            // Applies the same formatting to writelog. Before any request has been recorded,
            // writelog is null, so reading its Length throws and the catch returns the fixed text.
            string mes = "";
            try
            {
                for (int i = 0; i < writelog.Length; i++)
                {
                    if (writelog[i] < 16 && basa == 16)
                        mes += "0";
                    if (basa == 16)
                        mes += writelog[i].ToString("X");
                    if (basa == 10)
                        mes += writelog[i].ToString();
                    if (basa == 2)
                        mes += Convert.ToString(writelog[i], 2);
                    mes += " ";
                }
                return mes;
            }
            catch
            {
                mes = "таймаут";
                return mes;
            }
        }

        /// <summary>
        /// The body is empty, so calling this leaves readlog and writelog unchanged.
        /// </summary>
        public void clearMessage()
        {
        }

        // Метод рестарта
        public void restart(byte adres)
        {   
            // Sends a 4-byte frame (address, 0x5C, CRC) and reads no reply. Because it returns
            // nothing, a failed write, including one on a closed port, shows up only in
            // modbusStatus.
            byte[] buff = new byte[4];
            buff[0] = adres;
            buff[1] = 0x5C;
            byte[] CRC = new byte[2];
            GetCRC(buff, ref CRC);
            buff[buff.Length - 2] = CRC[0];
            buff[buff.Length - 1] = CRC[1];
            try
            {
                sp.Write(buff, 0, buff.Length);
            }
            catch (Exception err)
            {
                modbusStatus = "Ошибка при перезапуске: " + err.Message;
            }
        }

 

        // Метод записи времени
        public bool settime(byte adres, DateTime sTime)
        {
            // Function 0x6F frame of 13 bytes: address, 0x6F, two zero bytes, then second, minute,
            // hour, day and month one byte each, the year low byte first in bytes 9 and 10, and
            // the CRC in bytes 11 and 12. Example: a year of 0x07E8 puts E8 in byte 9 and 07 in
            // byte 10.
            byte[] buff = new byte[13];
            byte[] response = new byte[4];
            buff[0] = adres;
            buff[1] = 0x6F;
            buff[2] = 0x00;
            buff[3] = 0x00;
            buff[4] = (byte)sTime.Second;
            buff[5] = (byte)sTime.Minute;
            buff[6] = (byte)sTime.Hour;
            buff[7] = (byte)sTime.Day;
            buff[8] = (byte)sTime.Month;
            buff[10] = (byte)(sTime.Year >> 8);
            buff[9] = (byte)sTime.Year;
            byte[] CRC = new byte[2];
            GetCRC(buff, ref CRC);
            buff[buff.Length - 2] = CRC[0];
            buff[buff.Length - 1] = CRC[1];
            try
            {
                sp.Write(buff, 0, buff.Length);
                // Neither buffer is discarded first, and a 4-byte reply is expected.
                GetResponse(ref response);
            }
            catch (Exception err)
            {
                modbusStatus = "Ошибка при записи времени: " + err.Message;
                return false;
            }
            // Success depends only on the second reply byte echoing 0x6F, and modbusStatus is left
            // unchanged for both outcomes.
            if (response[1] == 0x6F)
                return true;
            else
                return false;
        }

        // Метод проверки MB
        public bool CheckMB(byte adres, ushort registr, byte fc)
        {
            // Probes a device with a one-register request (count 00 01) using function fc, and
            // returns true when the first reply byte echoes the address.
            sp.DiscardOutBuffer();
            sp.DiscardInBuffer();
            byte[] CRC = new byte[2];
            byte[] buff = new byte[8];
            byte[] response = new byte[2];
            buff[0] = adres;
            buff[1] = fc;
            buff[2] = (byte)(registr >> 8);
            buff[3] = (byte)(registr);
            buff[4] = 0x00;
            buff[5] = 0x01;
            GetCRC(buff, ref CRC);
            buff[6] = CRC[0];
            buff[7] = CRC[1];
            try
            {
                sp.Write(buff, 0, buff.Length);
                // Only two reply bytes are read. The rest of the reply stays in the input buffer
                // until the next method discards it.
                GetResponse(ref response);
            }
            catch (Exception err)
            {
                modbusStatus = "Ошибка при отправке сообщения: " + err.Message + " | пакет";
                for (int i = 0; i < buff.Length; i++)
                    modbusStatus += ":" + buff[i].ToString() + ":";
                return false;
            }
            if (response[0] == adres)
            {
                return true;
            }
            return false;
        }

 

        //Метод позволяет отправить вызов открытия файла ответом ответа является открытый файл
        public bool SendFc55(byte address,byte bytes_file, string filename, ref uint size_file, string name)
        {
            // Function 85 frame: address, 85, bytes_file, the name's characters, a zero
            // terminator, CRC, for 6 + bytes_file bytes in total. Example: "AB" with bytes_file 2
            // gives addr 55 02 41 42 00 followed by the CRC. The reply is 8 bytes.
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] message = new byte[6 + bytes_file];
                byte[] response = new byte[8];
                byte[] CRC = new byte[2];

                message[0] = address;
                message[1] = 85;
          
                message[2] = bytes_file;

                for (int i = 0; i < bytes_file; i++)
                {
                    // Each char keeps only its low 8 bits. filename must have at least bytes_file
                    // characters.
                    message[3+i] = (byte)filename[i];
                }
                message[3 + bytes_file] = 0;

                GetCRC(message, ref CRC);
                message[message.Length - 2] = CRC[0];
                message[message.Length - 1] = CRC[1];
                try
                {
                    sp.Write(message, 0, message.Length);
                        GetResponse(ref response);
                }
                catch (Exception err)
                {
                    modbusStatus = "Ошибка при чтении файла "+name+":" + err.Message + " | пакет";
                    for (int i = 0; i < message.Length; i++)
                        modbusStatus += ":" + message[i].ToString() + ":";
                    return false;
                }             
                    if (CheckResponse(response))
                    {
                        // The size is reply bytes 2 to 5, little-endian, built by joining hex
                        // pairs from byte 5 down to byte 2. Bytes 10 27 00 00 give "00002710",
                        // which is 10000.
                        size_file = Convert.ToUInt32(response[5].ToString("X2") + response[4].ToString("X2") + response[3].ToString("X2") + response[2].ToString("X2"),16);
                        // All four bytes FF (UINT_MAX) are reported as the file not existing, and
                        // the method returns false.
                        if (size_file != UINT_MAX)
                        {
                            modbusStatus = "Чтение файла '" + filename + "' прошло успешно. Длинна файла: " + size_file.ToString() + " байт ("+name+")";
                            return true;
                        }
                        else
                        {
                            modbusStatus = "Файла '" + filename + "' не существует.("+name+")";
                            return false;
                        }
                    }
                    else
                    {    
                        modbusStatus = "CRC ошибка";
                        return false;
                    }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }
        }
        //Метод позволяет считать архив по функции FC90

        public bool read_arhive(byte adress, ref string[] result, int porc_size)
        {
            // Reads an archive in portions of up to 0xC0 = 192 bytes. Example: porc_size 500 gives
            // 500 / 192 = 2 in integer arithmetic, so fill_porc is 2 and remaind is 500 - 384 =
            // 116. The loop then asks for portions 0, 1 and 2, and the last one is read with size
            // 116.
            short read_size = 0xC0;
            double colvo_porc = porc_size / read_size;
            int fill_porc = (int)Math.Ceiling(colvo_porc);

            int remaind = porc_size - fill_porc * read_size;

            byte[] porc = new byte[6];
            byte[] CRC = new byte[2];
            short count_elemets = 0;

            try
            {
                // After the first portion, read_size comes from the previous reply (see below),
                // except that the final pass uses remaind.
                for (int count_porc = 0; count_porc < fill_porc + 1; count_porc++)
                {
                    if (count_porc == fill_porc)
                    {
                        read_size = (short)remaind;
                    }

                    // Reply layout: a 6-byte head whose bytes 2 and 3 give the next portion size,
                    // followed by read_size data bytes.
                    byte[] response = new byte[6 + read_size];
                    // Request: address, 0x5A, portion number big-endian in bytes 2 and 3, CRC in
                    // bytes 4 and 5.
                    porc[0] = adress;
                    porc[1] = 0x5A;

                    porc[3] = (byte)count_porc;
                    porc[2] = (byte)(count_porc >> 8);

                    GetCRC(porc, ref CRC);
                    porc[porc.Length - 2] = CRC[0];
                    porc[porc.Length - 1] = CRC[1];

                    try
                    {
                        sp.Write(porc, 0, porc.Length);
                        GetResponse(ref response);
                    }
                    catch
                    {
                        modbusStatus = "Ошибка чтения порции " + (count_porc + 1);
                        return false;
                    }

                    // Copies just the data bytes following the 6-byte head.
                    byte[] strt = new byte[read_size];
                    for (int i = 6; i < 6 + read_size; i++)
                    {
                        strt[i - 6] = response[i];
                    }
                    bool flag_ch = false;
                    int dex_start = 0;
                    // Records are 16 bytes long and are parsed starting two bytes in. At record
                    // offset +2 is a packed 32-bit time, at +6 the channel (shown plus one), at +8
                    // a 16-bit concentration in tenths, and at +10 a status code. Bytes 20 00 at
                    // +14 and +15 mean that another record follows.
                    while (flag_ch == false && response.Length > 6)
                    {
                        dex_start += 2;

                        int  date_=BitConverter.ToInt32(strt, dex_start);

                        string Data = Time_toStringSGM(date_);

                        result[count_elemets] = " [" + Data + "]";
                        dex_start += 4;
                        result[count_elemets] += " Канал: " + (strt[dex_start] + 1);

                        dex_start += 2;
                        // Example: bytes E8 03 give 1000 on little-endian hardware, shown as 100.
                        result[count_elemets] += ". Концентрация: " + (BitConverter.ToInt16(strt, dex_start) / 10F);
                        dex_start += 2;

                        // Codes 1 to 4 append a status text. Any other code appends nothing.
                        if (strt[dex_start] == 1) result[count_elemets] += ". Обрыв датчика";
                        else if (strt[dex_start] == 2) result[count_elemets] += ". Порог 1";
                        else if (strt[dex_start] == 3) result[count_elemets] += ". Порог 2";
                        else if (strt[dex_start] == 4) result[count_elemets] += ". Превышение сигнала";
                        dex_start+=5;
                        // count_elemets runs on across portions, so result must hold every record
                        // in the whole archive.
                        count_elemets++;

                        // Any pair other than 20 00 ends parsing of this portion.
                        if (strt[dex_start] != 0x00 || strt[dex_start - 1] != 0x20)
                            flag_ch = true;
                        dex_start++;
                    }
                    modbusStatus = "Считана порция " + (count_porc + 1);
                    // Next portion size, read big-endian through a hex string: 00 C0 gives 192.
                    // Zero ends the loop early.
                    read_size = Convert.ToInt16(response[2].ToString("X2") + response[3].ToString("X2"), 16);
                    if (read_size == 0)
                    {
                        break;
                    }
                }
                modbusStatus = "Файл считан";
            }
            catch (Exception err)
            {
                // Parse errors land here, for example reading past the end of strt.
                modbusStatus = "Ошибка чтения: " + err.Message;
                return false;
            }
            return true;
        }

        //Метод закрытия файла архива
        public bool close_arhc(byte adress)
        {
            // Sends address, 0x57, CRC and reads no reply. count_responces stays 1, so the error
            // text always ends in 1.
            byte[] message = new byte[4];
            byte[] CRC = new byte[2];
            Int16 count_responces = 1;

            message[0] = adress;
            message[1] = 0x57;

            GetCRC(message, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];
            try
            {
                sp.Write(message, 0, message.Length);
            }
            catch
            {
                modbusStatus = "Ошибка закрытия файла" + count_responces;
                return false;
            }
            return true;
        }

        //Метод позволяет считать идентификатор по функции FC43
        public bool read_id_device(byte adress, byte type_interface, byte id_category, byte id_string, ref string[] Value)
        {
            // Function 0x2B request of 7 bytes: address, 0x2B, type_interface, id_category,
            // id_string, CRC. A 9-byte head is read first, and its byte 7 gives the number of
            // entries to read.
            byte[] message = new byte[7];
            byte[] response = new byte[9];
            byte[] CRC = new byte[2];
            sp.DiscardInBuffer();
            sp.DiscardOutBuffer();
            message[0] = adress;
            message[1] = 0x2B;
            message[2] = type_interface;
            message[3] = id_category;
            message[4] = id_string;
            GetCRC(message, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];

            try
            {
                sp.Write(message, 0, message.Length);
                GetResponse(ref response); //heading
                byte byte_r = 0;
                // For each entry, reads one length byte, that many bytes decoded as ASCII, then
                // one more byte that is dropped. Value must hold response[7] entries.
                for (int count_r = 0; count_r < response[7]; count_r++)
                {
                    byte_r = (byte)sp.ReadByte();
                    byte[] Uiden = new byte[byte_r];
                    for (int i = 0; i < byte_r; i++)
                    {
                        Uiden[i] = (byte)sp.ReadByte();
                    }
                    Value[count_r] = System.Text.Encoding.ASCII.GetString(Uiden, 0, byte_r);
                    sp.ReadByte();
                }
            }
            catch
            {
                modbusStatus = "Ошибка чтения идентификатора";
                return false;
            }
            modbusStatus = "Идентификатор успешно считан";
            return true;
        }

        /// <summary>
        /// Sends the same 4-byte 0x5C frame as restart but reports failure through the return
        /// value.
        /// </summary>
        public bool Restart_MCU(byte MBAdress)
        {
            byte[] message = new byte[4];
            byte[] CRC = new byte[2];

            message[0] = MBAdress;
            message[1] = 0x5C;

            GetCRC(message, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];
            try
            {
                sp.Write(message, 0, message.Length);
            }
            catch
            {
                modbusStatus = "Ошибка перезагрузки";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends address, 0x08, 0xAA and the CRC (5 bytes) and reads 5 bytes back. It returns true
        /// when reply bytes 3 and 4, the CRC position, equal the bytes that were sent.
        /// </summary>
        public bool TestSGM130(byte adr)
        {
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
                byte[] message = new byte[5];
                byte[] response = new byte[5];
                byte[] CRC = new byte[2];

                message[0] = adr;
                message[1] = 0x08;
                message[2] = 0xAA;
                GetCRC(message, ref CRC);
                message[message.Length - 2] = CRC[0];
                message[message.Length - 1] = CRC[1];
                try
                {
                    sp.Write(message, 0, message.Length);
                    GetResponse(ref response);
                    if ((message[3] == response[3]) && (message[4] == response[4]))
                        return true;
                    else
                        return false;
                }
                catch (Exception err)
                {
                    modbusStatus = err.Message;
                    return false;
                }
            }
            else
            {
                modbusStatus = "Порт не открыт";
                return false;
            }
        }


        /// <summary>
        /// When udp is false nothing is sent and the method returns true. Otherwise it sends a
        /// 12-byte request: transaction id big-endian, two zero bytes, length 6, unit address,
        /// function code from holdin, then start and count big-endian.
        /// </summary>
        public bool ReadReg(string IPaddress, int ports, byte adres, ushort start, ushort registers, ref short[] values, int holdin, string name, bool udp)
        {
            try
            {
                byte[] buff = new byte[10 + registers * 2];


                if (udp)
                {
                    UDPServer = new UdpClient(IPaddress, ports);
                    endp = new IPEndPoint(IPAddress.Parse(IPaddress), ports);

                    byte[] request = new byte[12];
                    request[0] = (byte)(id_transaction >> 8);
                    request[1] = (byte)id_transaction;
                    request[2] = 0;
                    request[3] = 0;
                    request[4] = 0;
                    request[5] = 6;
                    request[6] = adres;
                    request[7] = (byte)holdin;
                    request[8] = (byte)(start >> 8);
                    request[9] = (byte)start;
                    request[10] = (byte)(registers >> 8);
                    request[11] = (byte)registers;
                    // Incremented after being written, and shared with the UDP write methods.
                    id_transaction++;
                    UDPServer.Connect(endp);
                    UDPServer.Send(request, 12);
                    Byte value_index = 0;
                    // Blocks until a datagram arrives from the endpoint.
                    buff = UDPServer.Receive(ref endp);
                    // Data starts at byte 9, after the 7-byte header, the function and the byte
                    // count. Pairs are combined big-endian, so 00 64 gives 100 and FF 9C gives
                    // -100. Every pair in the datagram is stored, so values must have room for all
                    // of them.
                    for (int buff_index = 9; buff_index < buff.Length; buff_index += 2)
                    {
                        values[value_index] = (short)((buff[buff_index] << 8) | buff[buff_index + 1]);
                        value_index++;
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                modbusStatus = "Ошибка при чтении по ip:" + IPaddress + "  " + err.Message;
                return false;
            }
            finally
            {
                // Runs on every path, closing whatever client the field holds.
                UDPServer?.Close();
            }
        }
        /// <summary>
        /// Function 16 over UDP: a 13-byte head (transaction id, two zero bytes, length 7 +
        /// 2*registers big-endian, unit, 16, start, count, byte count) followed by the values
        /// big-endian. Example: registers 2 gives a length field of 11 and a 17-byte datagram.
        /// </summary>
        public bool WriteReg(string IPaddress, int ports, byte adres, ushort start, ushort registers, short[] values, bool udp)
        {
            try
            {
                byte[] buff = new byte[13 + 2 * registers];

                if (udp)
                {

                    // This constructor already sets the default remote host, so Send below needs
                    // no endpoint.
                    UDPServer = new UdpClient(IPaddress, ports);
                    endp = new IPEndPoint(IPAddress.Parse(IPaddress), ports);
                    buff[0] = (byte)(id_transaction >> 8);
                    buff[1] = (byte)id_transaction;
                    buff[2] = 0;
                    buff[3] = 0;
                    buff[4] = (byte)((7 + 2 * registers) >> 8);
                    buff[5] = (byte)(7 + 2 * registers);
                    buff[6] = adres;
                    buff[7] = 16;
                    buff[8] = (byte)(start >> 8);
                    buff[9] = (byte)start;
                    buff[10] = (byte)(registers >> 8);
                    buff[11] = (byte)registers;
                    buff[12] = (byte)(registers * 2);
                    for (int i = 0; i < registers; i++)
                    {
                        buff[13 + 2 * i] = (byte)(values[i] >> 8);
                        buff[14 + 2 * i] = (byte)(values[i]);
                    }

                    id_transaction++;
                    UDPServer.Send(buff, 13 + 2 * registers);
                    // The reply is read and discarded, so any datagram received counts as success.
                    UDPServer.Receive(ref endp);
                }
                return true;
            }
            catch (Exception err)
            {
                modbusStatus = "Ошибка при записи по ip:" + IPaddress + "  " + err.Message;
                return false;
            }
            finally
            {
                UDPServer?.Close();
            }
        }
         //"Прикладной метод направленный группы регистров"
                public bool WriteGroupReg(string IPaddress, int ports, byte adres, ushort start, ushort registers, short[] values, bool udp)
                {
                    // Builds and sends the same datagram as WriteReg and handles the reply the
                    // same way.
                    try
                    {
                        byte[] buff = new byte[13 + 2 * registers];
        
                        if (udp)
                        {
                            UDPServer = new UdpClient(IPaddress, ports);
                            endp = new IPEndPoint(IPAddress.Parse(IPaddress), ports);
                            buff[0] = (byte)(id_transaction >> 8);
                            buff[1] = (byte)id_transaction;
                            buff[2] = 0;
                            buff[3] = 0;
                            buff[4] = (byte)((7 + 2 * registers) >> 8);
                            buff[5] = (byte)(7 + 2 * registers);
                            buff[6] = adres;
                            buff[7] = 16;
                            buff[8] = (byte)(start >> 8);
                            buff[9] = (byte)start;
                            buff[10] = (byte)(registers >> 8);
                            buff[11] = (byte)registers;
                            // The byte count is cast to a byte, so it matches registers*2 only up
                            // to 127 registers.
                            buff[12] = (byte)(registers * 2);
                            for (int i = 0; i < registers; i++)
                            {
                                buff[13 + 2 * i] = (byte)(values[i] >> 8);
                                buff[14 + 2 * i] = (byte)(values[i]);
                            }
        
                            id_transaction++;
                            UDPServer.Send(buff, 13 + 2 * registers);
                            UDPServer.Receive(ref endp);
                           
                        }                       
                        return true;
                    }
                    catch (Exception err)
                    {
                        modbusStatus = "Ошибка при записи по ip:" + IPaddress + "  " + err.Message;
                        return false;
                    }
                    finally
                    {
                        UDPServer?.Close();
                    }
                } 
        
              /// <summary>
              /// Splits a packed int into six fields from the low bits up: 6, 6, 5, 5, 4 and 6 bits
              /// wide. It prints them as "f2:f1:f0 f3.f4.f5", each with two digits. Example: fields
              /// 5, 30, 12, 15, 6, 24 give "12:30:05 15.06.24".
              /// </summary>
              private string Time_toStringSGM(int time)
                {
                    string result ="";
                    string[] time_mas = new string[6];
        
                    time_mas[0] += (time & 0x3f).ToString("D2");
                    time >>= 6;
                    time_mas[1] += (time & 0x3f).ToString("D2");
                    time >>= 6;
                    time_mas[2] += (time & 0x1F).ToString("D2");
                    time >>= 5;
                    time_mas[3] += (time & 0x1F).ToString("D2");
                    time >>= 5;
                    time_mas[4] += (time & 0xF).ToString("D2");
                    time >>= 4;
                    time_mas[5] += (time & 0x3f).ToString("D2");
        
                    result = time_mas[2] + ":" + time_mas[1]+":" + time_mas[0] + " " + time_mas[3] + "." + time_mas[4] + "." + time_mas[5];
                            
                    return result;
                } 

        
    }
}
