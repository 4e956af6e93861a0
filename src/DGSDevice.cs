/*
 * Keeps the last known state of one gas detector and moves it to and from the device's Modbus
 * registers through my_modbus. It handles two register maps, MOD2 and MOD1, and MOD2 itself has
 * two layouts; test_mod2_230 sets mode_2_230, which ReadMod2_OLD_All then uses to pick the layout.
 * Read methods unpack raw registers into the public fields, and the write methods pack those same
 * fields back. So a read should come before a write, otherwise defaults are sent. Every MOD1 write
 * is wrapped in writes of 128 to the operating-mode register.
 */
using System;
using My_modbus;

namespace ConfiguratorDGSLight
{
    class DGSDevice
    {
        /// <summary>
        /// Sensor settings from MOD1 registers 26–30. Registers 29 and 30 each hold two byte-sized
        /// values; the code shown here never writes them back.
        /// </summary>
        public struct cfgSensors
        {
            public Int16 type_Sens;
            public Int16 K_usil;
            public Int16 BIAS;
            public Int16 Set_0;
            public Int16 Source;
            public Int16 mode;
            public Int16 FET;
        };

        /// <summary>
        /// Stored in tDevice by the constructor; no method in this class branches on it.
        /// </summary>
        public enum Type_of_dev
        {
            DGS_MOD2_oldest15,
            DGS_MOD1_oldest15,
        };

        // Регистры MOD2 (первая раскладка ReadMod2_OLD_All). PWMcoef и TmpPoint чтение не
        // показывает: им даны свободные номера 20 и 21.
        public enum ModParam_OLD { NetCfg = 0, RangeTransf = 4, magCalibr = 7, Limit1 = 8, Limit2 = 9, Current = 10, PWMcoef = 20, TmpPoint = 21 };
        // Регистры MOD1 (ReadMod1_OLD_All): сеть 1, режим 3, пороги с 7, команда 12, магн. калибровка 14
        public enum Mod_OLD { NetCfg = 1, Operating_mode = 3, Limit1 = 7, Calibration = 12, magCalibr = 14 };

        /// <summary>
        /// Each read method sets this to false first and to true only after every register in that
        /// read has been decoded.
        /// </summary>
        public bool connect_state = false;             //true если подключён
        public Type_of_dev tDevice;                    //Тип устройства
        /// <summary>
        /// Set only by test_mod2_230; when true, ReadMod2_OLD_All reads the 16-register layout
        /// instead of the 13-register one.
        /// </summary>
        public bool mode_2_230 = false;                //Если подключено устройство по новому протоколу

        public string Version;                         //Версия ПО
        public string Type_of_Gaz;                     //Измеряемый газ
        public Int16 Conc;                             //Концентрация
        /// <summary>
        /// MOD2 reads always set 100; MOD1 reads take 1, 10 or 100 from gazDiskret.
        /// </summary>
        public float Div;                              //Дискретность измерения
        public string Tempertaure;                     //Температура
        public Int16 Range;                            //Диапазон преобразования
        /// <summary>
        /// Put together from two 16-bit registers: high word first, then the low word as unsigned.
        /// </summary>
        public UInt32 ZavodNumber;                     //Заводской номер
        public Int16 magCalib;                         //Результат магн калибровки
        public Int16 Limit1;                           //Предел 1
        public Int16 Limit2;                           //Предел 2
        public Int16 I_of_fakt;                        //Текущий ток
        public cfgSensors Sensor = new cfgSensors();   //Конфиг датчика
       
        public string State;                           //Состояние прибора
        public Int16 DState;                           //Флаги состояния прибора
        public string Unit;                            //Газовая единица измерения
       
        public UInt32 TimeWork;                        //Наработка в часах
        public int cfgMBAdres;                         //Конфиг сети
        public int cfgBaudRate;
        public int cfgParity;
        public int cfgStopBit;
        public int cfgHART;

        /// <summary>
        /// Milliseconds; used by Sleep, which StartCalib_mod1 calls.
        /// </summary>
        public const ushort Sleeping = 400;            //Время задержки после сброса к сеть. настройкам
      
        public Int16 hyst;                             //гистерезис (mod2)
        public Int16 death_zone;                       //Мёртвая зона (mod2)
        public Int16 hist1;                            //гистерезис (mod1)
        public Int16 hist2;                            //гистерезис (mod1)
        public Int16 delay1;                           //задержка (mod1)
        public Int16 delay2;                           //задержка (mod1)
        public Int16 abort_time;                       //время до принудит окончания калибровки (mod1)

        /// <summary>
        /// Indexed by bits 12–15 of the state register in the older MOD2 layout, or by register 3
        /// directly in the newer one.
        /// </summary>
        public string[] Mod2_OLD_gaz = { "откл.", "СН4", "С3Н8", "С6Н14", "СО2" }; //Типы газ старой модификации

        /// <summary>
        /// Index i is the text for bit i of DState; State_text joins the texts of all set bits.
        /// </summary>
        public string[] Mod2_OLD_State =              //Текст состояния прибора, в соответствии с флагами DSB старой модификации
        {
            "нормальный режим работы",
            "превышен предел концентрации",
            "прибор не работоспособен",
            "апаратная ошибка",
            "неисправен токовый выход",
            "прогрев прибора",
            "ошибка данных",
            "режим магнитной калибровки",
            "превышен порог 1",
            "превышен порог 2",
            "режим имитации показаний"
        };
        /// <summary>
        /// Same bit-to-text scheme as Mod2_OLD_State, used for both MOD1 reads.
        /// </summary>
        public string[] Mod1_OLD_State =              //Текст состояния прибора
        {
            "зарезервировано",            //0
            "Порог 1",                    //1
            "Порог 2",                    //2
            "Отсутствует сенсор либо он повреждён",        //3
            "Режим 'Обслуживание'",       //4
            "Превышение сигнала",         //5
            "Идёт инициализация модуля",  //6
            "Сервисный режим работы",     //7
            "зарезервировано",            //8
            "Нет связи с сенсором",       //9
            "Авария (какие либо проблемы с сенсором)",        //10
            "зарезервировано",            //11
            "зарезервировано			",   //12
            "DAC. Нет связи",             //13 
            "DAC. Не устанавливается ток. Возможно обрыв линии",  //14
            "Признак наличия магнита",    //15
            "AT25. Проблемы с памятью",   //16
            "Токовый выход. Очень маленькое сопротивление, возможно К.З.", //17    
            "Токовый выход. Очень большое сопротивление, возможно обрыв или длинная линия",     //18
            "AT45. Проблемы с памятью" //19   
       };
        /// <summary>
        /// Indexed by bits 8–9 of MOD1 register 4.
        /// </summary>
        public Int16[] gazDiskret = { 1, 10, 100 }; //Дискретность измеренирия старой модификации
        /// <summary>
        /// Indexed by bits 0–3 of MOD1 register 4.
        /// </summary>
        public string[] gazType =   //Типы газов старой модификации
        {
                    "отключен", 
                    "СxНy",     
                    "O2",
                    "H2S",
                    "SO2",
                    "NO",
                    "NO2",
                    "Cl2",
                    "NH3",
                    "CO",
                    "CO2",
                    "Hx"
           };
        /// <summary>
        /// Indexed by bits 4–7 of MOD1 register 4.
        /// </summary>
        public string[] gazUnit =  //Ед. измерения старой модификации
       {
           "%Об.д",
           "PPM",
           "PPB",
           "%НКПР",
           "G_CM3",
           "uG_M3",
           "мкг/м3",
           "млн-1",
           "%VOL",
           "мг/м3"
       };

        /// <summary>
        /// КОНСТРУКТОР
        /// </summary>
        /// <param name="Device">тип устройства</param>
        public DGSDevice(Type_of_dev Device)
        {
            // Only the type is stored; all other fields keep their initial values until a read
            // fills them.
            tDevice = Device;      // Тип устройства  
        }

        /// <summary>
        /// Leaves tDevice at the enum default, DGS_MOD2_oldest15.
        /// </summary>
        public DGSDevice()
        {
        }

        /// <summary>
        /// Checks bits 0 to len-1 and adds a newline plus the matching text for each set bit.
        /// Example: value 0x0101 with Mod2_OLD_State gives "\nнормальный режим работы\nпревышен
        /// порог 1". A value of 0 gives an empty string.
        /// </summary>
        private string State_text(Int16 value, string[] ref_arr, int len)
        {
            string tmp = "";
            for (int i = 0; i < len; i++)
            {
                if (((value >> i) & 0x01) == 1)
                    tmp = tmp + '\n' + ref_arr[i];
            }
            return tmp;
        }

        /// <summary>
        /// Blocks the calling thread for Sleeping milliseconds.
        /// </summary>
        private void Sleep()
        {
            System.Threading.Thread.Sleep(DGSDevice.Sleeping);
        }

        //----------------------------------------------------------------------------------
        //***************************     ПРОТОКОЛ OLD     *************************************
        //(MOD2)
        //----------------------------------------------------------------------------------
        /// <summary>
        /// Читаем все доступные регистры (MOD2)
        /// </summary>
        /// <param name="mb"></param>
        /// <returns>true еслы успешно</returns>
        public bool ReadMod2_OLD_All(My_modbus.my_modbus mb)
        {
            // Filled by SendFc3 with 13 (older layout) or 16 (newer layout) registers. The choice
            // depends on mode_2_230, which is set by test_mod2_230.
            Int16[] datain = new Int16[20];
            // Cleared first, so any failed or thrown read leaves the device marked as
            // disconnected.
            connect_state = false;
            try
            {
                if (!mode_2_230)
                {
                    // 0x000D = 13 registers starting at address 0.
                    if (!mb.SendFc3(Program.MODBUS_ADDRESS, 0, 0x000D, ref datain, 3, "AllVal"))  return false;

                    DState = datain[1];
                    State = State_text(datain[1], Mod2_OLD_State, Mod2_OLD_State.Length);
                    Div = 100.0F;
                    Conc = datain[2];
                    Unit = "об. д.";
                    // Gas type sits in the top nibble of the state word, e.g. 0x2000 gives index
                    // 2, "С3Н8".
                    Type_of_Gaz = Mod2_OLD_gaz[(datain[1] & 0XF000) >> 12];
                    // Register is hundredths of a degree: 2345 gives 23.45.
                    Tempertaure = ((double)datain[3] / 100).ToString("f2");
                    Range = datain[4];
                    // The low word is cast to UInt16 so a value like -1 adds 0xFFFF instead of
                    // subtracting: high 1, low -1 gives 131071.
                    ZavodNumber = (UInt32)((datain[6] << 16) + (UInt16)datain[5]);
                    magCalib = datain[7];
                    Limit1 = datain[8];
                    Limit2 = datain[9];
                    I_of_fakt = datain[10];
                    TimeWork = (UInt32)((datain[12] << 16) + (UInt16)datain[11]);

                    // Network word layout: bits 8–15 address, 0–3 baud code, 4–5 parity, 6–7 stop
                    // bits. Example 0x0A45 gives address 10, baud 5, parity 0, stop 1.
                    cfgMBAdres = (datain[0] & 0xff00) >> 8;
                    cfgBaudRate = datain[0] & 0x000f;
                    cfgParity = (datain[0] & 0x0030) >> 4;
                    cfgStopBit = (datain[0] & 0x00C0) >> 6;
                    cfgHART = datain[1];
                }
                else
                {
                    // 0x0010 = 16 registers from address 0.
                    if (!mb.SendFc3(Program.MODBUS_ADDRESS, 0, 0x0010, ref datain, 3, "AllVal"))  return false;

                    DState = datain[4];
                    State = State_text(datain[4], Mod2_OLD_State, Mod2_OLD_State.Length);
                    Div = 100.0F;
                    Conc = datain[6];
                    Unit = "об. д.";
                    // In this layout the gas index has its own register instead of sharing the
                    // state word.
                    Type_of_Gaz = Mod2_OLD_gaz[datain[3]];
                    Tempertaure = ((double)datain[7] / 100).ToString("f2");
                    Range = datain[8];
                    ZavodNumber = (UInt32)((datain[1] << 16) + (UInt16)datain[2]);
                    magCalib = datain[11];
                    Limit1 = datain[9];
                    Limit2 = datain[10];
                    // This layout has no current register, so the value is reset to 0 instead of
                    // being left over from an earlier read.
                    I_of_fakt = 0;
                    TimeWork = (UInt32)((datain[14] << 16) + (UInt16)datain[15]);

                    cfgMBAdres = (datain[0] & 0xff00) >> 8;
                    cfgBaudRate = datain[0] & 0x000f;
                    cfgParity = (datain[0] & 0x0030) >> 4;
                    cfgStopBit = (datain[0] & 0x00C0) >> 6;
                    cfgHART = datain[1];
                    
                    // Hysteresis and dead zone are read only in this layout and stay unchanged
                    // after an older-layout read.
                    hyst = datain[12];
                    death_zone = datain[13];
                }
            }
            catch
            {
                return false;
            }
            connect_state = true;
            return true;
        }
      
        
        /// <summary>
        /// Записываем сетевые настройки (MOD2)
        /// </summary>
        /// <param name="mb"></param>
        /// <param name="adr">Новый адрес</param>
        /// <returns>true если успешно</returns>
        public bool WriteMod2_OLD_NET(My_modbus.my_modbus mb, byte adr) //(MOD2)
        {
            // Reverses the bit packing done by ReadMod2_OLD_All, with no offsets on baud or stop
            // bits, unlike the MOD1 version. Address 10, baud 5, stop 1 pack back to 0x0A45.
            short data0 = 0;
            data0 |= (short)(cfgMBAdres << 8);
            data0 |= (short)cfgBaudRate;
            data0 |= (short)(cfgParity << 4);
            data0 |= (short)(cfgStopBit << 6);

            // The request goes to adr, not Program.MODBUS_ADDRESS, so the caller picks which unit
            // receives the new settings.
            if (!mb.write1reg(adr, (UInt16)ModParam_OLD.NetCfg, data0, ""))
                return false;
            return true;
        }

        /// <summary>
        /// Записываем параметры (MOD2)
        /// </summary>
        /// <returns>true если успешно</returns>
        public bool write_param_old_mod2(My_modbus.my_modbus mb)
        {
            // Each register is written separately in this order. A failure stops the sequence, and
            // registers already written keep their new values.
            //Диапазон преобразования
            if (!mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)ModParam_OLD.RangeTransf, Range, "Диапазон"))
                return false;
            //Порог 1
            if (!mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)ModParam_OLD.Limit1, Limit1, "Порог 1"))
                return false;
            //Порог 2
            if (!mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)ModParam_OLD.Limit2, Limit2, "Порог 2"))
                return false;
            //Магнитная калибровка
            if (!mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)ModParam_OLD.magCalibr, magCalib, "Магнитная калибровка"))
                return false;
            //Текущий ток
            if (!mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)ModParam_OLD.Current, I_of_fakt, "Текущий ток"))
                return false;
            // Reached only after all five single-register writes have succeeded.
            return true;
        }

        /// <summary>
        /// Имитация газа (MOD2)
        /// </summary>
        /// <param name="mb"></param>
        /// <param name="gaz">Концентрация</param>
        /// <param name="On">true - вкл</param>
        /// <returns>true - если успешно</returns>
        public bool imitate_gaz(My_modbus.my_modbus mb, Int16 gaz, bool On)
        {
            // Bit 10 of DState is the "режим имитации показаний" flag in Mod2_OLD_State, and 1 <<
            // 10 = 1024 is the value written to enable it. The check uses DState from the last
            // read, so the enable write is skipped if that read already showed imitation on.
            if (On)
            {
                if ((DState & (1 << 10)) == 0)
                   if (!mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)ModParam_OLD.PWMcoef, (Int16)(1 << 10), "Имитация показаний"))
                       return false;
                // The simulated concentration goes to register 21 on every call while imitation is
                // on, so it can be updated repeatedly.
                if (!mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)ModParam_OLD.TmpPoint, gaz, "Имитация концентрации"))
                    return false;
            }
            else
            {
                // Writing 0 to register 20 turns imitation off; register 21 is not touched.
                if (!mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)ModParam_OLD.PWMcoef, (Int16)0, "Имитация показаний"))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reads register 3 alone. In the older MOD2 layout this is temperature in hundredths (e.g.
        /// 2345); in the newer layout it is the gas index 0–4. A value below 100 therefore selects
        /// the newer layout.
        /// </summary>
        public bool test_mod2_230(My_modbus.my_modbus mb) // Определение преобразователя
        {
            Int16[] datain = new Int16[2];
            // Without an answer false is returned and the layout found before stays.
            if (!mb.SendFc3(Program.MODBUS_ADDRESS, 3, 1, ref datain, 3, "")) return false;
            // Returns true only when the newer layout is detected, so false can mean either "older
            // layout" or "no answer".
            if (datain[0] < 100) { mode_2_230 = true; return true; }
            else { mode_2_230 = false; return false; } 

        }

        //----------------------------------------------------------------------------------
        //***************************     ПРОТОКОЛ OLD     *************************************
        //(MOD1)
        //----------------------------------------------------------------------------------
        /// <summary>
        /// Читаем все доступные регистры
        /// </summary>
        /// <returns>true если успешно</returns>
        public bool ReadMod1_OLD_All(My_modbus.my_modbus mb)
        {
            // 31 registers starting at address 0; the same array is reused for the second read
            // below.
            Int16[] datain = new Int16[31];

            connect_state = false;
            try
            {
                if (!mb.SendFc3(Program.MODBUS_ADDRESS, 0x0000, 31, ref datain, 3, "AllVal"))
                    return false;

                DState = datain[3];
                State = State_text(datain[3], Mod1_OLD_State, Mod1_OLD_State.Length);
                // Register 4 packs gas, unit and step. Example 0x0213 gives gas index 3 "H2S",
                // unit index 1 "PPM", step index 2 = 100.
                Div = gazDiskret[(datain[4] & 0x0300) >> 8];
                Type_of_Gaz = gazType[(datain[4] & 0x000F)];
                Unit = gazUnit[(datain[4] & 0x00F0) >> 4];
                Range = datain[6];
                magCalib = datain[14];
                Limit1 = datain[7];
                Limit2 = datain[8];
                // Each pair shares a register: low byte first value, high byte second;
                // WriteMod1_OLD_NET and write_param_old_mod1 put them back the same way.
                hist1 = (Int16)(datain[9] & 0x00FF);
                hist2 = (Int16)((datain[9] & 0xFF00) >> 8);
                delay1 = (Int16)(datain[10] & 0x00FF);
                delay2 = (Int16)((datain[10] & 0xFF00) >> 8);
                abort_time = datain[11];

                cfgMBAdres = (datain[1] & 0xff00) >> 8;
                // MOD1 stores baud and stop-bit codes one lower than the fields hold;
                // WriteMod1_OLD_NET subtracts the 1 again.
                cfgBaudRate = (datain[1] & 0x000f) + 1;
                cfgParity = (datain[1] & 0x0030) >> 4;
                cfgStopBit = ((datain[1] & 0x00C0) >> 6) + 1;

                Sensor.type_Sens = datain[26];
                Sensor.K_usil = datain[27];
                Sensor.BIAS = datain[28];
                Sensor.Set_0 = (short)(datain[29] >> 8);
                Sensor.Source = (short)(datain[29] & 0x00FF);
                Sensor.mode = (short)(datain[30] >> 8);
                Sensor.FET = (short)(datain[30] & 0x00FF); 
                // Second request: 12 registers from 0x0101, passing 4 instead of 3; it overwrites
                // datain[0..11].
                if (!mb.SendFc3(Program.MODBUS_ADDRESS, 0x0101, 12, ref datain, 4, "Заводской номер"))
                    return false;
                ZavodNumber = (UInt32)((datain[0] << 16) + (UInt16)datain[1]);
                // High byte, low byte padded to two digits, then the next register: 0x0203 and 15
                // give "2.03.15".
                Version = ((datain[10] & 0XFF00) >> 8) + "." + (datain[10] & 0XFF).ToString("D2") + "." + (datain[11]).ToString();
            }
            catch
            {
                return false;
            }
            connect_state = true;
            return true;
        }
        /// <summary>
        /// Reads only the four changing values (temperature, concentration, state, current) from
        /// 0x0104. Calling ReadMod1_OLD_All first fills the configuration fields.
        /// </summary>
        public bool ReadMod1_OLD_Dyn(My_modbus.my_modbus mb)
        {
            Int16[] datain = new Int16[20];

            connect_state = false;
            try
            {
                if (!mb.SendFc3(Program.MODBUS_ADDRESS, 0x0104, 4, ref datain, 4, "Динамические параметры"))
                    return false;

                // Whole degrees formatted with one decimal, e.g. 25 gives "25.0".
                Tempertaure = datain[0].ToString("f1");
                // 127 marks a missing temperature reading and replaces the number with "н/д".
                if (datain[0] == 127) Tempertaure = "н/д";
                Conc = datain[1];
                State = State_text(datain[2], Mod1_OLD_State, Mod1_OLD_State.Length);
                DState = datain[2];
                I_of_fakt = datain[3];
            }
            catch
            {
                return false;
            }
            connect_state = true;
            return true;
        }

        /// <summary>
        /// Записываем сетевые настройки
        /// </summary>
        /// <param name="mb"></param>
        /// <param name="adr">Новый адрес</param>
        /// <returns>true если успешно</returns>
        public bool WriteMod1_OLD_NET(My_modbus.my_modbus mb, byte adr)
        {
            Int16[] data = new Int16[2];

            // 128 is written to the operating-mode register before and after the change, as every
            // MOD1 write does.
            if (!mb.write1reg(adr, (UInt16)Mod_OLD.Operating_mode, 128, ""))
                return false;

            short data0 = 0;
            data0 |= (short)(cfgMBAdres << 8);
            // Undoes the +1 from ReadMod1_OLD_All: a baud field of 6 is stored as 5.
            data0 |= (short)(cfgBaudRate - 1);
            data0 |= (short)(cfgParity << 4);
            data0 |= (short)((cfgStopBit-1) << 6);
            data[0] = data0;
            data[1] = (short)cfgHART;

            // Two consecutive registers from address 1: the network word, then cfgHART.
            if (!mb.SendFc16(adr, (UInt16)Mod_OLD.NetCfg, 2, data, "Сетевые настройки"))
                return false;
            // The outcome of this closing mode write is ignored; the method still returns true.
            mb.write1reg(adr, (UInt16)Mod_OLD.Operating_mode, 128, "");
            return true;
        }

        /// <summary>
        /// Записываем основные параметры
        /// </summary>
        /// <returns>true если успешно</returns>
        public bool write_param_old_mod1(My_modbus.my_modbus mb)
        {
            // Same 128 wrapper as WriteMod1_OLD_NET; if it fails, nothing else is written.
            if (!mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)Mod_OLD.Operating_mode, 128, ""))
                return false;
            short[] data = new Int16[6];

            data[0] = Limit1;
            data[1] = Limit2;
            // Packs the pair back into one register: hist1 5 and hist2 3 give 5 + 768 = 773
            // (0x0305).
            data[2] = (short)(hist1 + (hist2 << 8));
            data[3] = (short)(delay1 + (delay2 << 8));
            data[4] = abort_time;
            // Only the first five array slots are sent, to registers 7–11, matching the indices
            // ReadMod1_OLD_All reads them from.
            if (!mb.SendFc16(Program.MODBUS_ADDRESS, (UInt16)Mod_OLD.Limit1, 5, data, "Основные параметры"))
                return false;

            // Magnetic calibration is at register 14, apart from the block above, so it needs its
            // own write.
            if (!mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)Mod_OLD.magCalibr, magCalib, "Магнитная калибровка"))
                return false;

            mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)Mod_OLD.Operating_mode, 128, "");
            return true;
        }

        /// <summary>
        /// Запуск калибровки (MOD1)
        /// </summary>
        /// <param name="Code">Код</param>
        /// <returns></returns>
        public bool StartCalib_mod1(UInt16 Code, My_modbus.my_modbus mb)
        {
            // The result of the mode write is not checked; Sleep then pauses 400 ms before the
            // calibration code goes to register 12.
            mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)Mod_OLD.Operating_mode, 128, "");
            Sleep();
            if (!mb.write1reg(Program.MODBUS_ADDRESS, (UInt16)Mod_OLD.Calibration, Code, "Калибровка"))
                return false;
            return true;
        }
    }
}
