/*
 * Reads and writes a device's configuration, live readings and correction tables over Modbus,
 * through the port in Program.hConnection and the unit address in Program.MODBUS_ADDRESS. Each
 * public method opens the port, runs one or more register reads or writes through the Modbus
 * class, copies values between the registers and the caller's structs, and closes the port in a
 * finally block. Table writes, threshold writes, serial-number writes and calibration send codes
 * to holding register 12 in a fixed order, with Thread.Sleep pauses between steps, so these calls
 * block the calling thread for one to several seconds. At the broadcast address 0 most failures
 * are swallowed so that a sequence still sends every frame. At any other address a failure either
 * reaches the caller or, for optional blocks, sets a bit in Program.DEVICE_DISABLE_FEATURES.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    /// <summary>
    /// The register map used by this class: holding 0–47 are configuration, 48–111 are the three
    /// correction tables, 113–117 are extended settings and 12 is the command register. Input
    /// 256–329 are live values, 351–354 are extra readings and 366–367 are hardware info. The write
    /// methods use the same addresses as the reads, so a value read at one index is written back to
    /// the same register.
    /// </summary>
    public static class ModbusOperations
    {
        /// <summary>
        /// One buffer is shared by every method in this class, so calls must not overlap. When a
        /// broadcast read fails and the error is swallowed, nothing is copied from it.
        /// </summary>
        private static ushort[] aReadedRegs;
        /// <summary>
        /// Address 0 is the Modbus broadcast address. Most catch blocks here compare MODBUS_ADDRESS
        /// with it to decide whether a failed exchange is rethrown or ignored.
        /// </summary>
        public const byte BROADCAST_ADDRESS = 0x00;

        /// <summary>
        /// Fills sCurrentValues from two holding-register reads. The first is the 48-register block
        /// at 0, whose failure is fatal unless broadcasting. The second is the 4-register block at
        /// 113, whose failure only marks features as disabled. Fields change only after the first
        /// read succeeds, so a failed read leaves the caller's struct as it was.
        /// </summary>
        public static void readConfigValues(ref Utils.structDgsConfig sCurrentValues)
        {
            try
            {
                // Config_InputBlock
                try
                {
                    // The port is closed both at the end of this block and in the outer finally,
                    // so a ClosePort call runs on every exit path, including the early return and
                    // a rethrow.
                    Program.hConnection.OpenPort();

                    try
                    {
                        // The read starts at register 0, so buffer index n is holding register n.
                        // Every copy below depends on that one-to-one mapping.
                        aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 0, 48);
                    }
                    catch (System.Exception exc)
                    {
                        // A Modbus broadcast request gets no reply, so with address 0 a failed
                        // read is ignored and the values stay as they were. For any other address
                        // the error goes to the caller.
                        if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        {
                            throw;
                        }
                        return;
                    }

                    // Registers 0–21 map onto scalar config fields. writeConnectValues writes 1–2
                    // back, writeThreshold 5–6, writeHoldValues 7–19 and writeSerialValues 20–21,
                    // all at these same addresses.
                    sCurrentValues.Config_ID = aReadedRegs[0];
                    sCurrentValues.Config_RS_AddressAndSpeed = aReadedRegs[1];
                    sCurrentValues.Config_HART_Address = aReadedRegs[2];
                    sCurrentValues.Config_State = aReadedRegs[3];
                    sCurrentValues.Config_Settings = aReadedRegs[4];
                    sCurrentValues.Config_ValueLow = aReadedRegs[5];
                    sCurrentValues.Config_ValueHigh = aReadedRegs[6];
                    sCurrentValues.Config_Limit1 = aReadedRegs[7];
                    sCurrentValues.Config_Limit2 = aReadedRegs[8];
                    sCurrentValues.Config_Histerezis = aReadedRegs[9];
                    sCurrentValues.Config_TimeLimit = aReadedRegs[10];
                    sCurrentValues.Config_TimeReset = aReadedRegs[11];
                    sCurrentValues.Config_Calib_Mode = aReadedRegs[12];
                    sCurrentValues.Config_Calib_Conc = aReadedRegs[13];
                    sCurrentValues.Config_Calib_MagnetConc = aReadedRegs[14];
                    sCurrentValues.Config_Iout_Init = aReadedRegs[15];
                    sCurrentValues.Config_Iout_Service = aReadedRegs[16];
                    sCurrentValues.Config_Iout_Measure = aReadedRegs[17];
                    sCurrentValues.Config_DeadZone = aReadedRegs[18];
                    sCurrentValues.Config_KoeffScale = aReadedRegs[19];
                    sCurrentValues.Config_Serial_Hi = aReadedRegs[20];
                    sCurrentValues.Config_Serial_Lo = aReadedRegs[21];
                    sCurrentValues.Hold_calib_conc = aReadedRegs[22];
                    // Register 23 packs two byte-sized values: the low byte goes to
                    // Hold_PID_time_mes and the high byte to Hold_PID_interval. Example: 0x0A05
                    // gives time_mes 5 and interval 10.
                    sCurrentValues.Hold_PID_time_mes = (ushort)(aReadedRegs[23] & 0x00FF);
                    sCurrentValues.Hold_PID_interval = (ushort)((aReadedRegs[23] & 0xFF00) >> 8);
                    sCurrentValues.Config_KoeffScale_Sensor = aReadedRegs[24];
                    sCurrentValues.Config_ADC_Lo = aReadedRegs[25];
                    sCurrentValues.Config_ADC_Hi = aReadedRegs[26];
                    sCurrentValues.Config_SensorType = aReadedRegs[27];
                    sCurrentValues.Config_Ky_Rn = aReadedRegs[28];
                    sCurrentValues.Config_Bias = aReadedRegs[29];
                    sCurrentValues.Config_Source_IntZ = aReadedRegs[30];
                    sCurrentValues.Config_Mode_FET = aReadedRegs[31];
                    // Registers 32–39 and 40–47 fill the first eight elements of Config_GasName
                    // and Config_About by index. Both arrays must already exist with at least
                    // eight elements, or an exception is thrown here and rethrown to the caller.
                    sCurrentValues.Config_GasName[0] = aReadedRegs[32];
                    sCurrentValues.Config_GasName[1] = aReadedRegs[33];
                    sCurrentValues.Config_GasName[2] = aReadedRegs[34];
                    sCurrentValues.Config_GasName[3] = aReadedRegs[35];
                    sCurrentValues.Config_GasName[4] = aReadedRegs[36];
                    sCurrentValues.Config_GasName[5] = aReadedRegs[37];
                    sCurrentValues.Config_GasName[6] = aReadedRegs[38];
                    sCurrentValues.Config_GasName[7] = aReadedRegs[39];
                    sCurrentValues.Config_About[0] = aReadedRegs[40];
                    sCurrentValues.Config_About[1] = aReadedRegs[41];
                    sCurrentValues.Config_About[2] = aReadedRegs[42];
                    sCurrentValues.Config_About[3] = aReadedRegs[43];
                    sCurrentValues.Config_About[4] = aReadedRegs[44];
                    sCurrentValues.Config_About[5] = aReadedRegs[45];
                    sCurrentValues.Config_About[6] = aReadedRegs[46];
                    sCurrentValues.Config_About[7] = aReadedRegs[47];

                    // This block is optional. A failure at any address, broadcast included, is
                    // caught and turns on two disable bits instead of stopping the method, and the
                    // values copied from the first block are kept.
                    try
                    {
                        // Config_InputBlockMA
                        aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 113, 4);

                        // Each value spans two registers, low word first. Example: registers
                        // 0x2345 and 0x0001 give (0x0001 << 16) + 0x2345 = 0x12345.
                        // writeHoldValues splits the values back in the same order.
                        sCurrentValues.Config_Point20mA = (aReadedRegs[1] << 16) + aReadedRegs[0];
                        sCurrentValues.Config_RangeMeasure = (aReadedRegs[3] << 16) + aReadedRegs[2];
                    }
                    catch (Exception exc)
                    {
                        // setBit is always called with 1 in this class, so these bits are only
                        // ever set here, never cleared.
                        Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_20mA, 1);
                        Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_HiRange, 1);
                    }

                    Program.hConnection.ClosePort();
                }
                catch (Exception exc)
                {
                    // throw; rethrows the original exception with its stack trace unchanged, and
                    // the finally below still runs.
                    throw;
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Fills three structs from one required 74-register input read at 256, followed by a group
        /// of optional reads. The required read rethrows on failure unless broadcasting, while the
        /// optional reads only set DISABLE_Conc_mg. All three structs are passed by ref and updated
        /// in place.
        /// </summary>
        public static void readInputValues(ref Utils.structDgsConfig sCurrentValues,
                                            ref Utils.structSensorUsage sCurrentSensor,
                                            ref Utils.structMipexUsage sCurrentMipex)
        {
            try
            {
                try
                {
                    Program.hConnection.OpenPort();

                   // Values_InputBlock
                    try
                    {
                        // The read starts at input register 256, so buffer index n is register 256
                        // + n. Indices 0–31 go to sCurrentValues, 32–47 (registers 288–303) go to
                        // sCurrentSensor and 48–73 (registers 304–329) go to sCurrentMipex.
                        aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, 256, 74);
                    }
                    catch (System.Exception exc)
                    {
                        if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        {
                            throw;
                        }
                        // On a failed broadcast read the method returns before any field is
                        // touched. The outer finally still closes the port.
                        return;
                    }

                    // The port is closed before the copying, which does no I/O, and is reopened
                    // for the optional reads further down.
                    Program.hConnection.ClosePort();

                    sCurrentValues.Input_DeviceID = aReadedRegs[0];
                    sCurrentValues.Input_Serial_Hi = aReadedRegs[1];
                    sCurrentValues.Input_Serial_Lo = aReadedRegs[2];
                    sCurrentValues.Input_Version_Software = aReadedRegs[3];
                    sCurrentValues.Input_Version_Build = aReadedRegs[4];
                    sCurrentValues.Input_I_out = aReadedRegs[5];
                    sCurrentValues.Input_State_Lo = aReadedRegs[6];
                    sCurrentValues.Input_State_Hi = aReadedRegs[7];
                    sCurrentValues.Input_Temp = aReadedRegs[8];
                    sCurrentValues.Input_Sensor_Temp = aReadedRegs[9];
                    sCurrentValues.Input_Sensor_Type = aReadedRegs[10];
                    sCurrentValues.Input_Sensor_Conc = aReadedRegs[11];
                    sCurrentValues.Input_Sensor_State = aReadedRegs[12];
                    sCurrentValues.Input_Sensor_Version_Software = aReadedRegs[13];
                    sCurrentValues.Input_Sensor_Version_Build = aReadedRegs[14];
                    sCurrentValues.Input_Sensor_LevelConnect = aReadedRegs[15];
                    sCurrentValues.Input_U_24V = aReadedRegs[16];
                    sCurrentValues.Input_U_3V = aReadedRegs[17];
                    sCurrentValues.Input_U_5V = aReadedRegs[18];
                    sCurrentValues.Input_U_heat = aReadedRegs[19];
                    sCurrentValues.Input_I_out_A = aReadedRegs[20];
                    sCurrentValues.Input_U_out_V = aReadedRegs[21];
                    sCurrentValues.Input_DAC_Status = aReadedRegs[25];
                    sCurrentValues.Input_Iout_4mA_Value = aReadedRegs[26];
                    sCurrentValues.Input_Iout_4mA_DAC = aReadedRegs[27];
                    sCurrentValues.Input_Iout_4mA_ADC = aReadedRegs[28];
                    sCurrentValues.Input_Iout_20mA_Value = aReadedRegs[29];
                    sCurrentValues.Input_Iout_20mA_DAC = aReadedRegs[30];
                    sCurrentValues.Input_Iout_20mA_ADC = aReadedRegs[31];

                    // Indices 32–47 are copied one register per field. Pairs such as
                    // Work_Time1/Work_Time2 and ADC_Lo/ADC_Hi stay as separate 16-bit values here
                    // and are not combined.
                    sCurrentSensor.Value = aReadedRegs[32];
                    sCurrentSensor.State = aReadedRegs[33];
                    sCurrentSensor.Temp = aReadedRegs[34];
                    sCurrentSensor.U_3V = aReadedRegs[35];
                    sCurrentSensor.U_5V = aReadedRegs[36];
                    sCurrentSensor.U_Sens = aReadedRegs[37];
                    sCurrentSensor.U_Bridge1 = aReadedRegs[38];
                    sCurrentSensor.U_Bridge2 = aReadedRegs[39];
                    sCurrentSensor.U_Pellistor = aReadedRegs[40];
                    sCurrentSensor.U_Heat = aReadedRegs[41];
                    sCurrentSensor.ADC_Lo = aReadedRegs[42];
                    sCurrentSensor.ADC_Hi = aReadedRegs[43];
                    sCurrentSensor.Work_Time1 = aReadedRegs[44];
                    sCurrentSensor.Work_Time2 = aReadedRegs[45];
                    sCurrentSensor.Work_Conc1 = aReadedRegs[46];
                    sCurrentSensor.Work_Conc2 = aReadedRegs[47];

                    sCurrentMipex.Termo = aReadedRegs[48];
                    sCurrentMipex.St = aReadedRegs[49];
                    sCurrentMipex.Us = aReadedRegs[50];
                    sCurrentMipex.Uref = aReadedRegs[51];
                    sCurrentMipex.S = aReadedRegs[52];
                    sCurrentMipex.Stz = aReadedRegs[53];
                    sCurrentMipex.Stzkt = aReadedRegs[54];
                    sCurrentMipex.Conc1 = aReadedRegs[55];
                    sCurrentMipex.Conc = aReadedRegs[56];
                    sCurrentMipex.Status = aReadedRegs[57];
                    // Serial, Type and Ver_SW are indexed directly, so they must already hold at
                    // least 4, 3 and 6 elements. Otherwise the exception reaches the caller
                    // through the outer rethrow.
                    sCurrentMipex.Serial[0] = aReadedRegs[58];
                    sCurrentMipex.Serial[1] = aReadedRegs[59];
                    sCurrentMipex.Serial[2] = aReadedRegs[60];
                    sCurrentMipex.Serial[3] = aReadedRegs[61];
                    sCurrentMipex.Character = aReadedRegs[62];
                    sCurrentMipex.Type[0] = aReadedRegs[63];
                    sCurrentMipex.Type[1] = aReadedRegs[64];
                    sCurrentMipex.Type[2] = aReadedRegs[65];
                    sCurrentMipex.Ver_SW[0] = aReadedRegs[66];
                    sCurrentMipex.Ver_SW[1] = aReadedRegs[67];
                    sCurrentMipex.Ver_SW[2] = aReadedRegs[68];
                    sCurrentMipex.Ver_SW[3] = aReadedRegs[69];
                    sCurrentMipex.Ver_SW[4] = aReadedRegs[70];
                    sCurrentMipex.Ver_SW[5] = aReadedRegs[71];
                    sCurrentMipex.Serial_Hi = aReadedRegs[72];
                    sCurrentMipex.Serial_Lo = aReadedRegs[73];

                    // A failure among the three reads below, at any address, sets DISABLE_Conc_mg
                    // and is not rethrown. Fields assigned before the failing read keep their new
                    // values, and the later ones keep their old ones.
                    try
                    {
                        try
                        {
                            // Config_Unit_Mode
                            Program.hConnection.OpenPort();
                            // Holding register 117 is the same register that writeHoldValues
                            // writes Config_Unit_Mode to, for firmware versions from 1.0572 up to
                            // below 4.0.
                            aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 117, 1);

                            sCurrentValues.Config_Unit_Mode = aReadedRegs[0];

                            // Input_Conc_mg
                            aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, 352, 3);
                            // Three input registers from 352 are read. Register 352 becomes the
                            // low part and register 354 the high part.
                            sCurrentValues.Input_Conc_mg_Lo = aReadedRegs[0];
                            sCurrentValues.Input_Conc_mg_Hi = aReadedRegs[2];

                            // Input_Diskret
                            aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, 351, 1);
                            // Input register 351 is fetched in its own request after the 352 block
                            // and stored in the sensor struct, not in sCurrentValues.
                            sCurrentSensor.Diskret = aReadedRegs[0];

                            Program.hConnection.ClosePort();
                        }
                        catch (Exception exc)
                        {
                            Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Conc_mg, 1);
                        }                  
                    }
                    finally
                    {
                        Program.hConnection.ClosePort();
                    }
                      
                }
                catch (Exception exc)
                {
                    throw;
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Reads the 16-register table at holding 48–63, directly after the 48-register config
        /// block, and stores the array returned by the read in CorrectTable_TempZero.
        /// writeCorrectTable_Z writes the same range with the same length.
        /// </summary>
        public static void readCorrectTable_Z(ref Utils.structDgsConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();
                aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 48, 16);
                sCurrentValues.CorrectTable_TempZero = aReadedRegs;

                Program.hConnection.ClosePort();
            }
            catch(Exception exc)
            {
               // At a unit address a failure sets DISABLE_Tables and is swallowed. At the
               // broadcast address it is swallowed with no flag. Either way the table field keeps
               // its previous value, and the caller gets no exception.
               if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Uses the same pattern as readCorrectTable_Z, but for holding 64–79 into
        /// CorrectTable_TempConc. A failure sets the same DISABLE_Tables bit, so the caller cannot
        /// tell which table read failed.
        /// </summary>
        public static void readCorrectTable_C(ref Utils.structDgsConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();
                aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 64, 16);
                sCurrentValues.CorrectTable_TempConc = aReadedRegs;
                

                Program.hConnection.ClosePort();
            }
            catch (Exception exc)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Reads 32 registers at holding 80–111 into CorrectTable_Linear, twice the length of the
        /// other two tables. Failure handling is the same as theirs.
        /// </summary>
        public static void readCorrectTable_L(ref Utils.structDgsConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();
                aReadedRegs = Modbus.ReadRegistersHOLD(Program.hConnection.Port, Program.MODBUS_ADDRESS, 80, 32);
                sCurrentValues.CorrectTable_Linear = aReadedRegs;

                Program.hConnection.ClosePort();
            }
            catch (Exception exc)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Writes a 16-entry table to holding 48–63 inside the register-12 sequence described
        /// below. The length check runs before the port is opened, so a wrong length throws without
        /// any bus traffic, and a null array throws at that same check.
        /// </summary>
        public static void writeCorrectTable_Z(ushort[] arr_table)
        {
            try
            {
                if (arr_table.Length != 16)
                {
                    throw new System.Exception("Длина таблицы коррекции нуля не совпадает (" + arr_table.Length.ToString() + ")");
                }

                Program.hConnection.OpenPort();

                try
                {
                    // Every table write uses the same sequence on register 12: 0xFAAD, wait 100
                    // ms, the table, a table-specific code, wait 400 ms, then 0. Only the middle
                    // code differs: CODE_CALIB_tTAB_Z_SAVE here, CODE_CALIB_tTAB_C_SAVE for the
                    // concentration table and CODE_LINEAR_ADD for the linear one.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0xFAAD);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }                

                // The 100 ms pause separates the 0xFAAD write from the table write. Each step has
                // its own try, so at the broadcast address every frame is still sent even though
                // no reply comes back.
                System.Threading.Thread.Sleep(100);

                try
                {
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 48, arr_table);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                try
                {
                    // The code is written only after the table data. Example: for a unit address,
                    // if the table write throws, this step and the two after it are never sent.
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, (ushort)Utils.SecureCode.CODE_CALIB_tTAB_Z_SAVE);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }             

                // 400 ms pass before register 12 is cleared to 0, so the method blocks for at
                // least half a second in total.
                System.Threading.Thread.Sleep(400);

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0x0);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }                

                Program.hConnection.ClosePort();
            }
            catch (Exception exc)
            {
                // At a unit address the failure of any step lands here and is rethrown unchanged.
                // The remaining steps of the sequence are not sent, but the finally still closes
                // the port.
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Uses the same sequence as writeCorrectTable_Z, with the table at holding 64–79,
        /// CODE_CALIB_tTAB_C_SAVE as the code and a required length of 16.
        /// </summary>
        public static void writeCorrectTable_C(ushort[] arr_table)
        {
            try
            {
                if (arr_table.Length != 16)
                {
                    throw new System.Exception("Длина таблицы корректировки концентрации не совпадает (" + arr_table.Length.ToString() + ")");
                }

                Program.hConnection.OpenPort();

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0xFAAD);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                System.Threading.Thread.Sleep(100);

                try
                {
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 64, arr_table);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, (ushort)Utils.SecureCode.CODE_CALIB_tTAB_C_SAVE);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                System.Threading.Thread.Sleep(400);

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0x0);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                Program.hConnection.ClosePort();
            }
            catch (Exception exc)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Uses the same sequence with a 32-entry table at holding 80–111, the range
        /// readCorrectTable_L reads, and CODE_LINEAR_ADD as the code written to register 12.
        /// </summary>
        public static void writeCorrectTable_L(ushort[] arr_table)
        {
            try
            {
                if (arr_table.Length != 32)
                {
                    throw new System.Exception("Длина таблицы корректировки концентрации не совпадает (" + arr_table.Length.ToString() + ")");
                }

                Program.hConnection.OpenPort();

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0xFAAD);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                System.Threading.Thread.Sleep(100);

                try
                {
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 80, arr_table);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, (ushort)Utils.SecureCode.CODE_LINEAR_ADD);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                System.Threading.Thread.Sleep(400);

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0x0);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                Program.hConnection.ClosePort();
            }
            catch (Exception exc)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }



        /// <summary>
        /// Reads 32 input registers starting at 26 into the shared buffer. Unlike most methods
        /// here, it rethrows on failure at every address, broadcast included.
        /// </summary>
        public static void readMipexValues(ref Utils.structMipexUsage sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();
                aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, 26, 32);
                Program.hConnection.ClosePort();
            }
            catch (Exception exc)
            {
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Fills value in place. Elements 0 and 1 come from input registers 366–367, and element 2
        /// comes from input register 256, the register readInputValues stores as Input_DeviceID.
        /// The array must have at least three elements.
        /// </summary>
        public static void readHWInfo(ref ushort[] value)
        {
            try
            {
                Program.hConnection.OpenPort();
                
                aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, 366, 2);
                value[0] = aReadedRegs[0];
                value[1] = aReadedRegs[1];

                aReadedRegs = Modbus.ReadRegistersINPUT(Program.hConnection.Port, Program.MODBUS_ADDRESS, 256, 1);
                value[2] = aReadedRegs[0];

                Program.hConnection.ClosePort();
            }
            catch (Exception exc)
            {
                // Every failure is swallowed here, including an array shorter than three elements.
                // At a unit address it also sets DISABLE_Tables, so the caller sees no exception
                // and must check that bit.
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    Program.DEVICE_DISABLE_FEATURES = BitOperations.setBit(Program.DEVICE_DISABLE_FEATURES, (int)Utils.eDisablesFields.DISABLE_Tables, 1);
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Writes one register at the device's own address.
        /// </summary>
        public static void writeCodeToDevice(ushort Address, ushort codeMode)
        {
            try
            {
                // Opens and closes the port itself around the single write. Other methods here use
                // it for commands to registers 12 and 3, sometimes while they already hold the
                // port open.
                Program.hConnection.OpenPort();

                Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, Address, codeMode);
                Program.hConnection.ClosePort();
            }
            catch (Exception exc)
            {
                // At the broadcast address a failed write is ignored. Otherwise it goes to the
                // caller, whose own catch usually applies the same broadcast rule again.
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    throw;
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }

        }

        /// <summary>
        /// Works like writeCodeToDevice but passes Delays on to Modbus.WriteRegisterWithDelay. How
        /// that value is used is decided inside that method.
        /// </summary>
        public static void writeCodeToDeviceWithDelays(ushort Address, ushort codeMode, int Delays)
        {
            try
            {
                Program.hConnection.OpenPort();

                Modbus.WriteRegisterWithDelay(Program.hConnection.Port, Program.MODBUS_ADDRESS, Address, codeMode, Delays);
                Program.hConnection.ClosePort();
            }
            catch (Exception exc)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    throw;
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Writes Config_RS_AddressAndSpeed and Config_HART_Address to holding 1–2, the positions
        /// readConfigValues reads them from. saveModbusId is reached only if the write returns
        /// normally, so a failed broadcast write skips it.
        /// </summary>
        public static void writeConnectValues(Utils.structDgsConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();

                aReadedRegs = new ushort[2];
                aReadedRegs[0] = sCurrentValues.Config_RS_AddressAndSpeed;
                aReadedRegs[1] = sCurrentValues.Config_HART_Address;

                Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 1, aReadedRegs);
                Program.hConnection.ClosePort();

                // saveModbusId receives element 0 of the array BitOperations.ShortToBytes returns
                // for the new address-and-speed value. Which half of the register that is depends
                // on ShortToBytes.
                Utils.saveModbusId(BitOperations.ShortToBytes(sCurrentValues.Config_RS_AddressAndSpeed)[0]);
            }
            catch (Exception exc)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    throw;
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Writes the serial words to holding 20–21, then sends CODE_SET_SERIAL_NUMBER to register
        /// 12. The code always goes after the data, and each of the two steps applies the broadcast
        /// rule on its own.
        /// </summary>
        public static void writeSerialValues(Utils.structDgsConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();

                try
                {
                    aReadedRegs = new ushort[2];
                    aReadedRegs[0] = sCurrentValues.Config_Serial_Hi;
                    aReadedRegs[1] = sCurrentValues.Config_Serial_Lo;

                    // Two registers starting at 20, high word first, as readConfigValues reads them.
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 20, aReadedRegs);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                try
                {
                    // writeCodeToDevice runs its own OpenPort/ClosePort pair around this write,
                    // inside the port session this method opened.
                    writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_SET_SERIAL_NUMBER);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                Program.hConnection.ClosePort();
            }
            catch (Exception exc)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    throw;
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Writes Config_ValueLow and Config_ValueHigh to holding 5 and 6, between a 0xFAAD write
        /// and a CODE_CALIB_SAVE write on register 12. Being private, it is called only by
        /// WriteValueLowAndHigh.
        /// </summary>
        private static void writeThreshold(Utils.structDgsConfig sCurrentValues)
        {
            try
            {
                writeCodeToDevice(12, 0xFAAD);
                // The method waits 1 s after the 0xFAAD write, 200 ms between the two values and
                // 300 ms after the save code, so one call blocks for at least 1.5 s.
                System.Threading.Thread.Sleep(1000);

                Program.hConnection.OpenPort();

                Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 5, sCurrentValues.Config_ValueLow);
                System.Threading.Thread.Sleep(200);
                Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 6, sCurrentValues.Config_ValueHigh);

                Program.hConnection.ClosePort();

                writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_SAVE);
                System.Threading.Thread.Sleep(300);
            }
            catch (Exception exc)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    throw;
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Writes holding 7–19 for every firmware version, then version-gated extras: 113–116 below
        /// 4.0, and 117 from 1.0572 up to below 4.0. The version comes from Program.hDgsConfig, not
        /// from sCurrentValues, so it reflects what readInputValues last stored there.
        /// </summary>
        public static void writeHoldValues(Utils.structDgsConfig sCurrentValues)
        {
            // Config_HoldBlock
            try
            {
                // The version is computed as byte [1] + byte [0] × 0.01 + build × 0.0001. Byte [1]
                // is bits 8–15 on a little-endian machine. Example: software 0x0105 and build 72
                // give 1 + 0.05 + 0.0072 = 1.0572, the lowest version that gets register 117.
                float version = (float)(System.BitConverter.GetBytes(Program.hDgsConfig.Input_Version_Software)[1] +
                                System.BitConverter.GetBytes(Program.hDgsConfig.Input_Version_Software)[0] * 0.01 +
                                Program.hDgsConfig.Input_Version_Build * 0.0001);


                Program.hConnection.OpenPort();

                // Index n goes to holding register 7 + n: Limit1 to 7, through Config_KoeffScale
                // to 19. This matches the indices readConfigValues copies from.
                aReadedRegs = new ushort[13];
                aReadedRegs[0] = sCurrentValues.Config_Limit1;
                aReadedRegs[1] = sCurrentValues.Config_Limit2;
                aReadedRegs[2] = sCurrentValues.Config_Histerezis;
                aReadedRegs[3] = sCurrentValues.Config_TimeLimit;
                aReadedRegs[4] = sCurrentValues.Config_TimeReset;
                aReadedRegs[5] = sCurrentValues.Config_Calib_Mode;
                aReadedRegs[6] = sCurrentValues.Config_Calib_Conc;
                aReadedRegs[7] = sCurrentValues.Config_Calib_MagnetConc;
                aReadedRegs[8] = sCurrentValues.Config_Iout_Init;
                aReadedRegs[9] = sCurrentValues.Config_Iout_Service;
                aReadedRegs[10] = sCurrentValues.Config_Iout_Measure;
                aReadedRegs[11] = sCurrentValues.Config_DeadZone;
                aReadedRegs[12] = sCurrentValues.Config_KoeffScale;

                try
                {
                    Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 7, aReadedRegs);
                }
                catch (Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                // Below 4.0 the two 32-bit values are split low word first into 113–116, the
                // layout readConfigValues reassembles. Example: Config_Point20mA 0x00012345
                // becomes 0x2345 at 113 and 0x0001 at 114.
                if (version < 4.0f)
                {
                    aReadedRegs = new ushort[4];
                    aReadedRegs[0] = (ushort)((sCurrentValues.Config_Point20mA) & 0xFFFF);
                    aReadedRegs[1] = (ushort)(((sCurrentValues.Config_Point20mA) & 0xFFFF0000) >> 16);
                    aReadedRegs[2] = (ushort)((sCurrentValues.Config_RangeMeasure) & 0xFFFF);
                    aReadedRegs[3] = (ushort)(((sCurrentValues.Config_RangeMeasure) & 0xFFFF0000) >> 16);

                    try
                    {
                        Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 113, aReadedRegs);
                    }
                    catch (Exception exc)
                    {
                        if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        {
                            throw;
                        }
                    }
                }// end< 4.0


                // A version of 4.0 or above skips both optional blocks, and one below 1.0572 skips
                // this block only. When this block is skipped, the finally does the only
                // ClosePort.
                if (version >= 1.0572f && version < 4.00)
                {

                    aReadedRegs = new ushort[1];
                    aReadedRegs[0] = sCurrentValues.Config_Unit_Mode;

                    try
                    {
                        Modbus.WriteRegisters(Program.hConnection.Port, Program.MODBUS_ADDRESS, 117, aReadedRegs);
                    }
                    catch (Exception exc)
                    {
                        if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                        {
                            throw;
                        }
                    }

                    Program.hConnection.ClosePort();
                }// end >= 1.0572 && < 4.00

            }
            catch (Exception exc)
            {
                // A failure outside the inner write blocks, such as in OpenPort or the version
                // calculation, is rethrown here even at the broadcast address.
                throw;
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Writes 0 to holding 13, waits 1 s, sends CODE_CALIB_SAVE to register 12, waits 1 s and
        /// then clears register 12. The call blocks for at least 2 s.
        /// </summary>
        public static void executeCalibrateZero()
        {
            try
            {
                Program.hConnection.OpenPort();

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 13, 0);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                System.Threading.Thread.Sleep(1000);

                try
                {
                    writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_SAVE);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                System.Threading.Thread.Sleep(1000);

                try
                {
                    writeCodeToDevice(12, 0x0);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }         
            }
            catch (Exception exc)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    throw;
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }

        /// <summary>
        /// Writes Config_Calib_Conc to holding 13, then writes CODE_CALIB_GAS_CONC, CODE_CALIB_SAVE
        /// and 0 in turn to register 12. With fixed pauses of 300 ms, 1 s and 3 s between the
        /// steps, one call blocks for at least 4.3 s before any PID wait.
        /// </summary>
        public static void executeCalibrate(Utils.structDgsConfig sCurrentValues)
        {
            try
            {
                Program.hConnection.OpenPort();

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 13, sCurrentValues.Config_Calib_Conc);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                System.Threading.Thread.Sleep(300);

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, (ushort)Utils.SecureCode.CODE_CALIB_GAS_CONC);
                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                // The sensor-type check below reads Program.hDgsConfig rather than the
                // sCurrentValues argument, so it uses the values readInputValues last stored
                // there.
                System.Threading.Thread.Sleep(1000);

                // For a PID sensor (high byte of Input_Sensor_Type), the wait grows by 20 s plus
                // Hold_PID_time_mes seconds before the next code. Example: time_mes 10 gives 30000
                // ms. time_mes is one byte, so the extra wait is at most 275 s, all of it blocking
                // the calling thread.
                if (BitConverter.GetBytes(Program.hDgsConfig.Input_Sensor_Type)[1] == (byte)Utils.eSensorType.Фид)
                {
                    System.Threading.Thread.Sleep(20000 + (1000 * Program.hDgsConfig.Hold_PID_time_mes));
                }

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, (ushort)Utils.SecureCode.CODE_CALIB_SAVE);

                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }

                // The 3 s pause after the save code comes before register 12 is cleared to 0.
                // Clearing the register is the last bus write of the calibration.
                System.Threading.Thread.Sleep(3000);

                try
                {
                    Modbus.WriteRegister(Program.hConnection.Port, Program.MODBUS_ADDRESS, 12, 0x0);

                }
                catch (System.Exception exc)
                {
                    if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                    {
                        throw;
                    }
                }          
            }
            catch (Exception exc)
            {
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    throw;
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }


        /// <summary>
        /// Sets bit 7 of holding register 3 if it reads as clear, runs writeThreshold, clears
        /// register 12, then writes 0 and 0x80 to register 3. There is a 300 ms pause after each
        /// step, so a full run takes well over 3 s.
        /// </summary>
        public static void WriteValueLowAndHigh(Utils.structDgsConfig sCurrentValues)
        {
            try
            {
                // Without FLAG_ZENTARIA_USER nothing is written. The finally block still runs
                // ClosePort.
                if (Program.fWindow_Main.FLAG_ZENTARIA_USER)
                {
                    // Config_State is what readConfigValues read from holding register 3, the same
                    // register written here. Example: 0x0085 has bit 7 set, so this write is
                    // skipped; 0x0005 has it clear, so 0x80 is written first.
                    if (((Program.hDgsConfig.Config_State & 0x0080) >> 7) != 1)
                    {
                        writeCodeToDevice(3, 0x80);
                        System.Threading.Thread.Sleep(300);
                    }

                    writeThreshold(sCurrentValues);
                    System.Threading.Thread.Sleep(300);
                    writeCodeToDevice(12, 0x0);
                    System.Threading.Thread.Sleep(300);
                    // Register 3 passes through 0 before ending at 0x80. The two writes are
                    // separate exchanges 300 ms apart.
                    writeCodeToDevice(3, 0);
                    System.Threading.Thread.Sleep(300);
                    writeCodeToDevice(3, 0x80);
                    System.Threading.Thread.Sleep(300);
                }
                else
                {
                    return;
                }
            }
            catch (Exception exc)
            {
                // writeThreshold and writeCodeToDevice both swallow broadcast failures, so their
                // errors reach here only at a unit address, and they are rethrown.
                if (Program.MODBUS_ADDRESS != BROADCAST_ADDRESS)
                {
                    throw;
                }
            }
            finally
            {
                Program.hConnection.ClosePort();
            }
        }
        
    }
}
