/*
 * Holds the configurator's shared data model and the static helpers around it. The passport
 * structs mirror device registers and sensor readings, and the lookup lists and enums turn raw
 * codes into display text or command codes. GetPassport builds a passport from Program's current
 * structs, SavePassport writes it, and LoadPassport reads it back through PassportBinder, which
 * limits the types the stream may name. saveComSettings, loadComSettings and createConnection move
 * one structComSettings between Properties.Settings.Default, Program.MODBUS_ADDRESS and a
 * SerialPort held in Program.hConnection. checkKeyFile and AddServiceCounter share the
 * ADMIN_COUNTER setting: the first spends service launches and the second adds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ConfiguratorDGSLight
{
    /// <summary>
    /// Static container only: every struct, enum, list and helper here is reached as Utils.Member,
    /// and the lists are shared mutable static state for the whole program.
    /// </summary>
    static public class Utils
    {
        /// <summary>
        /// Serializable is what lets BinaryFormatter in SavePassport write this struct. Sequential
        /// layout with Pack = 1 removes padding between the scalar fields, but the array fields are
        /// references, so their elements are not part of the struct's own layout.
        /// </summary>
        [Serializable()]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct structDgsConfig
        {
            /// <summary>
            /// Each field keeps the register number of the device map in its trailing comment;
            /// arrays span several consecutive registers, and the constructor sizes them to match
            /// that span.
            /// </summary>
            public ushort Config_ID; //3xxx

            public ushort Config_RS_AddressAndSpeed; //3001
            public ushort Config_HART_Address;       //3002

            public ushort Config_State;             //3010 Состояние
            public ushort Config_Settings;          //3011 Настройки

            public ushort Config_ValueLow;          //3012
            public ushort Config_ValueHigh;         //3013
            public ushort Config_Limit1;            //3014
            public ushort Config_Limit2;            //3015
            public ushort Config_Histerezis;        //3016

            public ushort Config_TimeLimit;         //3017
            public ushort Config_TimeReset;         //3018

            public ushort Config_Calib_Mode;        //3019
            public ushort Config_Calib_Conc;        //3020
            public ushort Config_Calib_MagnetConc;  //3021

            public ushort Config_Iout_Init;         //3022
            public ushort Config_Iout_Service;      //3023
            public ushort Config_Iout_Measure;      //3024

            public ushort Config_DeadZone;          //3025
            public ushort Config_KoeffScale;        //3026
            public ushort Config_KoeffScale_Sensor; //3027

            /// <summary>
            /// Eight words, matching the eight registers 3028 to 3035; the constructor allocates
            /// exactly 8.
            /// </summary>
            public ushort[] Config_About;           //3028 - 3035

            public ushort Config_SensorType;        //3040

            public ushort Config_Ky_Rn;             //3041
            public ushort Config_Bias;              //3042
            public ushort Config_ADC_Lo;            //3043
            public ushort Config_ADC_Hi;            //3044
            public ushort Config_Source_IntZ;       //3045
            public ushort Config_Mode_FET;          //3046

            /// <summary>
            /// Eight words for registers 3047 to 3054, allocated as new ushort[8] in the
            /// constructor.
            /// </summary>
            public ushort[] Config_GasName;         //3047 - 3054

            public ushort Config_Serial_Lo;         //3055
            public ushort Config_Serial_Hi;         //3056

            /// <summary>
            /// Thirteen words for registers 3057 to 3069 (3069 − 3057 + 1 = 13), matching new
            /// ushort[13] below.
            /// </summary>
            public ushort[] Config_CorrectZero;     //3057 - 3069

            /// <summary>
            /// Unlike the neighbouring fields these two are int, so each takes four bytes in the
            /// packed layout rather than two.
            /// </summary>
            public int Config_Point20mA;            //3070
            public int Config_RangeMeasure;         //3071

            /// <summary>
            /// Sixteen words each: 3077 to 3092 and 3093 to 3108 both give 16, matching the two new
            /// ushort[16] allocations.
            /// </summary>
            public ushort[] CorrectTable_TempZero;  //3077 - 3092
            public ushort[] CorrectTable_TempConc;  //3093 - 3108

            /// <summary>
            /// Thirty-two words for registers 3115 to 3146, matching new ushort[32].
            /// </summary>
            public ushort[] CorrectTable_Linear;    //3115 - 3146

            public ushort Config_Unit_Mode;         //3147
            
            public ushort Input_DeviceID;           //3201

            public ushort Input_Serial_Lo;          //3202
            public ushort Input_Serial_Hi;          //3203

            public ushort Input_Version_Software;   //3204
            public ushort Input_Version_Build;      //3205

            public ushort Input_I_out;              //3210

            public ushort Input_State_Lo;           //3211
            public ushort Input_State_Hi;           //3212

            public ushort Input_Temp;               //3213

            public ushort Input_Sensor_Temp;        //3214
            public ushort Input_Sensor_Type;        //3215
            public ushort Input_Sensor_Conc;        //3216
            public ushort Input_Sensor_State;       //3217

            public ushort Input_Sensor_Version_Software; //3218
            public ushort Input_Sensor_Version_Build;    //3219

            public ushort Input_Sensor_LevelConnect;     //3220
            public ushort Input_Sensor_Unit;             //3221

            public ushort Input_U_24V;              //3222
            public ushort Input_U_3V;               //3223
            public ushort Input_U_5V;               //3224
            public ushort Input_U_heat;             //3225

            public ushort Input_I_out_A;            //3226
            public ushort Input_U_out_V;            //3227

            public ushort Input_DAC_Status;         //3230

            public ushort Input_Iout_4mA_Value;     //3231
            public ushort Input_Iout_4mA_DAC;       //3232
            public ushort Input_Iout_4mA_ADC;       //3233

            public ushort Input_Iout_20mA_Value;    //3234
            public ushort Input_Iout_20mA_DAC;      //3235
            public ushort Input_Iout_20mA_ADC;      //3236

            public ushort Input_Conc_mg_Lo;         //3237
            public ushort Input_Conc_mg_Hi;         //3238

            public ushort Hold_calib_conc;          //4010 Значение концентрации газа подаваемого для калибровки [%об.д]

            public ushort Hold_PID_time_mes;        //4011
            public ushort Hold_PID_interval;        //4012

            /// <summary>
            /// The byte argument is never read; it only makes a non-default constructor possible.
            /// default(structDgsConfig) would leave every array field null, while this constructor
            /// zeroes all scalars and allocates each array at its register-span length.
            /// </summary>
            public structDgsConfig(byte num)
            {
                this.Config_ID=0;
                this.Config_RS_AddressAndSpeed=0;
                this.Config_HART_Address=0;
                this.Config_State=0;
                this.Config_Settings=0;
                this.Config_ValueLow=0;
                this.Config_ValueHigh=0;
                this.Config_Limit1=0;
                this.Config_Limit2=0;
                this.Config_Histerezis=0;
                this.Config_TimeLimit=0;
                this.Config_TimeReset=0;
                this.Config_Calib_Mode=0;
                this.Config_Calib_Conc=0;
                this.Config_Calib_MagnetConc=0;
                this.Config_Iout_Init=0;
                this.Config_Iout_Service=0;
                this.Config_Iout_Measure=0;
                this.Config_DeadZone=0;
                this.Config_KoeffScale=0;
                this.Config_KoeffScale_Sensor=0;
                this.Config_About=new ushort[8];
                this.Config_SensorType = 0;
                this.Config_Ky_Rn = 0;
                this.Config_Bias = 0;
                this.Config_Source_IntZ = 0;
                this.Config_Mode_FET = 0;
                this.Config_GasName=new ushort[8];
                this.Config_Serial_Lo=0;
                this.Config_Serial_Hi=0;
                this.Config_CorrectZero=new ushort[13];
                this.Config_Point20mA=0;
                this.Config_RangeMeasure = 0;
                this.CorrectTable_TempZero=new ushort[16];
                this.CorrectTable_TempConc = new ushort[16];
                this.CorrectTable_Linear = new ushort[32];
                this.Config_Unit_Mode=0;
                this.Input_DeviceID=0;
                this.Input_Serial_Lo=0;
                this.Input_Serial_Hi=0;
                this.Input_Version_Software=0;
                this.Input_Version_Build=0;
                this.Input_I_out=0;
                this.Input_State_Lo=0;
                this.Input_State_Hi=0;
                this.Input_Temp=0;
                this.Input_Sensor_Temp=0;
                this.Input_Sensor_Type=0;
                this.Input_Sensor_Conc=0;
                this.Input_Sensor_State=0;
                this.Input_Sensor_Version_Software=0;
                this.Input_Sensor_Version_Build=0;
                this.Input_Sensor_LevelConnect=0;
                this.Input_Sensor_Unit = 0;
                this.Input_U_24V=0;
                this.Input_U_3V=0;
                this.Input_U_5V=0;
                this.Input_U_heat=0;
                this.Input_I_out_A=0;
                this.Input_U_out_V=0;
                this.Input_DAC_Status=0;
                this.Input_Iout_4mA_Value=0;
                this.Input_Iout_4mA_DAC=0;
                this.Input_Iout_4mA_ADC=0;
                this.Input_Iout_20mA_Value=0;
                this.Input_Iout_20mA_DAC=0;
                this.Input_Iout_20mA_ADC=0;
                this.Input_Conc_mg_Hi = 0;
                this.Input_Conc_mg_Lo = 0;

                this.Hold_PID_interval = 0;
                this.Hold_PID_time_mes = 0;

                this.Config_ADC_Lo = 0;
                this.Config_ADC_Hi = 0;

                this.Hold_calib_conc = 0;
            }
        }
        /// <summary>
        /// Flat block of 17 ushort readings stored in the passport next to the DGS config;
        /// Serializable is again needed for BinaryFormatter.
        /// </summary>
        [Serializable()]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]

        public struct structSensorUsage
        {
            public ushort Value;
            public ushort State;
            public ushort Temp;
            public ushort U_3V;
            public ushort U_5V;
            public ushort U_Sens;
            public ushort U_Bridge1;
            public ushort U_Bridge2;
            public ushort U_Pellistor;
            public ushort U_Heat;
            public ushort ADC_Lo;
            public ushort ADC_Hi;
            public ushort Work_Time1;
            public ushort Work_Time2;
            public ushort Work_Conc1;
            public ushort Work_Conc2;
            public ushort Diskret;

            /// <summary>
            /// The byte argument is unused; the constructor only zeroes all 17 fields, which
            /// default(structSensorUsage) would also do since there are no arrays.
            /// </summary>
            public structSensorUsage(byte n)
            {
                this.Value      = 0;
                this.State      = 0;
                this.Temp       = 0;
                this.U_3V       = 0;
                this.U_5V       = 0;
                this.U_Sens     = 0;
                this.U_Bridge1  = 0;
                this.U_Bridge2  = 0;
                this.U_Pellistor= 0;
                this.U_Heat     = 0;
                this.ADC_Lo     = 0;
                this.ADC_Hi     = 0;
                this.Work_Time1 = 0;
                this.Work_Time2 = 0;
                this.Work_Conc1 = 0;
                this.Work_Conc2 = 0;
                this.Diskret    = 0;
            }
        }
        /// <summary>
        /// Mipex sensor data for the passport; unlike structSensorUsage it holds three arrays, so
        /// it must be built through its constructor to have them non-null.
        /// </summary>
        [Serializable()]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]

        public struct structMipexUsage
        {
            public ushort Termo;
            public ushort St;
            public ushort Us;
            public ushort Uref;
            public ushort S;
            public ushort Stz;
            public ushort Stzkt;
            public ushort Conc1; // входное значение для линеаризации
            public ushort Conc; // выходное значение для линеаризации
            public ushort Status;
            /// <summary>
            /// Serial, Type and Ver_SW are allocated with 4, 3 and 6 words respectively in the
            /// constructor.
            /// </summary>
            public ushort[] Serial;
            public ushort Character;
            public ushort[] Type;
            public ushort[] Ver_SW;
            public ushort Serial_Hi;
            public ushort Serial_Lo;

            /// <summary>
            /// The byte argument is unused; the constructor exists to allocate the three arrays.
            /// </summary>
            public structMipexUsage(byte n)
            {
                this.Termo          = 0;
                this.St             = 0;
                this.Us             = 0;
                this.Uref           = 0;
                this.S              = 0;
                this.Stz            = 0;
                this.Stzkt          = 0;
                this.Conc1          = 0;
                this.Conc           = 0;
                this.Status         = 0;
                this.Serial         = new ushort[4];
                this.Character      = 0;
                this.Type           = new ushort[3];
                this.Ver_SW         = new ushort[6];
                this.Serial_Hi      = 0;
                this.Serial_Lo      = 0;
            }
        }
        /// <summary>
        /// The unit saved to and loaded from a passport file: the three structs are fields, so the
        /// whole graph, arrays included, goes through one BinaryFormatter call.
        /// </summary>
        [Serializable()]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct sPassport
        {
            public structDgsConfig DgsConfig;
            public structSensorUsage Sensor;
            public structMipexUsage Mipex;

            /// <summary>
            /// Calls each member's byte constructor so all nested arrays exist; the argument value
            /// is not read.
            /// </summary>
            public sPassport(byte n)
            {
                this.DgsConfig = new structDgsConfig(1);
                this.Sensor = new structSensorUsage(1);
                this.Mipex = new structMipexUsage(1);
            }
        }
        /// <summary>
        /// Used only by LoadPassport: every type named in the stream is resolved through
        /// BindToType, so the stream can produce only the types listed there.
        /// </summary>
        private sealed class PassportBinder : SerializationBinder
        {
            /// <summary>
            /// assemblyName is ignored; the match is on the full type name alone.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Nested types report FullName with a plus sign, so sPassport matches the name
                // ConfiguratorDGSLight.Utils+sPassport, and ushort[] matches System.UInt16[]. If
                // the passport structs gain a field of another struct type, it must be added here
                // or loading will throw.
                Type[] allowed = { typeof(sPassport), typeof(structDgsConfig), typeof(structSensorUsage), typeof(structMipexUsage), typeof(ushort[]) };
                foreach (Type t in allowed)
                {
                    if (t.FullName == typeName) return t;
                }
                // Any name not in the list aborts deserialization with SerializationException, and
                // LoadPassport rethrows it to its caller.
                throw new SerializationException("Недопустимый тип в файле паспорта: " + typeName);
            }
        }
        /// <summary>
        /// Returns a snapshot of Program.hDgsConfig, hSensor and hMipex. Struct assignment copies
        /// the scalar fields, but the array fields still point at the same arrays Program holds, so
        /// editing an array in the result also changes Program's data.
        /// </summary>
        static public sPassport GetPassport()
        {
            try
            {
                sPassport passport = new sPassport(1);
                // These assignments replace the arrays that sPassport(1) has just allocated, so
                // the constructor call only guarantees a fully initialized value before the copy.
                passport.DgsConfig = Program.hDgsConfig;
                passport.Sensor = Program.hSensor;
                passport.Mipex = Program.hMipex;
                return passport;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Writes the passport with BinaryFormatter. No binder is set here, since only LoadPassport
        /// needs to restrict types. Errors from file creation or serialization propagate to the
        /// caller.
        /// </summary>
        static public void SavePassport(sPassport passport,string filename)
        {
            try
            {

                // File.Create truncates an existing file of the same name, so a failed Serialize
                // can leave a partial file; the using block closes the stream either way.
                using (FileStream fs = File.Create(filename))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(fs, passport);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads a file written by SavePassport and returns it as sPassport. A missing file, a
        /// foreign type name or a root object of another type all end in an exception to the
        /// caller, never in a default passport.
        /// </summary>
        static public sPassport LoadPassport(string filename)
        {
            sPassport passport;
            try
            {
                using (FileStream fs = File.OpenRead(filename))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The binder must be set before Deserialize; the stream is then resolved only
                    // against the types in PassportBinder.
                    bf.Binder = new PassportBinder();
                    // The cast throws InvalidCastException if the root object is a different
                    // allowed type, such as a bare structDgsConfig.
                    passport = (sPassport)bf.Deserialize(fs);          
                }
            }
            catch (Exception)
            {
                throw;
            }
            return passport;
        }
        /// <summary>
        /// Serial-port parameters moved between the UI, Properties.Settings.Default and
        /// createConnection. Parity and stop bits are kept as text and parsed in createConnection.
        /// </summary>
        public struct structComSettings
        {
            public string sName;
            public uint iSpeed;
            public string sParity;
            public string sSbits;
            public byte iDatabits;
            public ushort iTimeout_msec;
            public byte iAddress;

            /// <summary>
            /// Defaults when nothing is loaded: port name "None", 9600 baud, no parity, 1 stop bit,
            /// 8 data bits, 1000 ms timeout, Modbus address 1. The byte argument only selects this
            /// constructor.
            /// </summary>
            public structComSettings(byte n)
            {
                this.sName = "None";
                this.iSpeed = 9600;
                this.sParity = "None";
                this.sSbits = "1";
                this.iDatabits = 8;
                this.iTimeout_msec = 1000;
                this.iAddress = 1;
            }
        }

        /// <summary>
        /// Members take ordinals 0 to 12, in the same order as the 13 texts of listStatusMipex, so
        /// a member cast to int indexes its text there.
        /// </summary>
        public enum StatusMessages //Биты статуса
        {
            STATUS_BIT_MAIN_INIT,
            STATUS_BIT_MAIN_RUN,
            STATUS_BIT_MAIN_MODE,
            STATUS_BIT_MAIN_ERROR,

            STATUS_BIT_ERROR_OVER,        //Превышение сигнала
            STATUS_BIT_ERROR_LMP,         //Нет связи с ОУ
            STATUS_BIT_ERROR_STLM,        //Нет связи с датчиком температуры
            STATUS_BIT_ERROR_ADS,         //Нет связи с АЦП
            STATUS_BIT_ERROR_STU_3V,      //Питание 3.3В не в допуске
            STATUS_BIT_ERROR_STU_5V,      //Питание 5.0В не в допуске (внешнее)
            STATUS_BIT_ERROR_STU_HEAT,    //Питание нагревателя не в допуске
            STATUS_BIT_ERROR_STU_BRIDGE,  //Питание измерительного моста не в допуске
            STATUS_BIT_NO_SENSOR,         //Нет подключенного сенсора либо сенсор повреждён
        };


        /// <summary>
        /// Thirteen texts, indices 0 to 12, parallel to StatusMessages.
        /// </summary>
        public static List<string> listStatusMipex = new List<string> { "Инициализация модуля", 
                                                                        "Рабочий цикл запущен",  
                                                                        "Сервисный режим",  
                                                                        "Признак наличия каких либо неисправностей",  
                                                                        "Превышение сигнала",  
                                                                        "Нет связи с ОУ",  
                                                                        "Нет связи с датчиком температуры",  
                                                                        "Нет связи с АЦП",  
                                                                        "Питание 3.3В не в допуске",  
                                                                        "Питание 5.0В не в допуске (внешнее)",  
                                                                        "Питание нагревателя не в допуске",  
                                                                        "Питание измерительного моста не в допуске",  
                                                                        "Нет подключенного сенсора либо сенсор повреждён"
        };
        /// <summary>
        /// Sixteen texts, indices 0 to 15. The first 13 repeat listStatusMipex, index 13 adds a
        /// memory text, index 14 is an empty string, and index 15 is the last entry.
        /// </summary>
        public static List<string> listSensorStatus = new List<string> { "Инициализация модуля", 
                                                                        "Рабочий цикл запущен",  
                                                                        "Cервисный режим",  
                                                                        "Признак наличия каких либо неисправностей",  
                                                                        "Превышение сигнала",  
                                                                        "Нет связи с ОУ",  
                                                                        "Нет связи с датчиком температуры",  
                                                                        "Нет связи с АЦП",  
                                                                        "Питание 3.3В не в допуске",  
                                                                        "Питание 5.0В не в допуске (внешнее)",  
                                                                        "Питание нагревателя не в допуске",  
                                                                        "Питание измерительного моста не в допуске",  
                                                                        "Нет подключенного сенсора либо сенсор повреждён",
                                                                        "Проблемы с памятью AT25",
                                                                        "",
                                                                        "Питание ФИД включено"

        };
        /// <summary>
        /// Order is fixed by shortArrToAscii_Subscript: index 0 is x, 1 is y, and indices 2 to 11
        /// are the subscript digits 0 to 9.
        /// </summary>
        public static List<char> listSubscriptLetters = new List<char> { 'x', 'y', '₀', '₁', '₂', '₃', '₄', '₅', '₆', '₇', '₈', '₉' };
        /// <summary>
        /// Eighteen names, indices 0 to 17; indices 0 to 2 share one text and O₂ appears at both 4
        /// and 17. The order differs from eGasType (index 5 here is Cl₂, in eGasType it is
        /// Газ_H2S), so an eGasType value cannot index this list directly.
        /// </summary>
        public static List<string> listGasType = new List<string> { "Польз.",
                                                                    "Польз.",
                                                                    "Польз.",
                                                                    "CxHy",
                                                                    "O₂",
                                                                    "Cl₂",
                                                                    "CO",
                                                                    "H₂S",
                                                                    "NO₂",
                                                                    "NO",
                                                                    "SO₂",
                                                                    "Cl",
                                                                    "HN",
                                                                    "NH₃",
                                                                    "CO₂",
                                                                    "Hx",
                                                                    "O₃",
                                                                    "O₂"
        };
        /// <summary>
        /// Sixteen texts, indices 0 to 15.
        /// </summary>
        public static List<string> listStatus = new List<string> { "Всегда 0",
                                                                    "Порог 1",
                                                                    "Порог 2",
                                                                    "Отсутствует сенсор либо он повреждён",
                                                                    "Режим \"Обслуживание\"",
                                                                    "Превышение сигнала",
                                                                    "Идёт инициализация модуля",
                                                                    "Режим 0 – рабочий, 1 - сервисный",
                                                                    "Предупреждение",
                                                                    "Нет связи с сенсором",
                                                                    "Авария (проблемы с сенсором)",
                                                                    "Не соответствует UID микроконтроллера",
                                                                    "Не соответствует UID сенсора",
                                                                    "DAC. Нет связи", 
                                                                    "DAC. Не устанавливается ток. Возможно обрыв линии",
                                                                    "Признак наличия магнита"
        };
        /// <summary>
        /// Ten unit names, while eUnitsDGS has nine members; the first six agree in order, but
        /// index 6 here is "мкг/м3" whereas eUnitsDGS ordinal 6 is млн_1.
        /// </summary>
        public static List<string> listUnits = new List<string> { "%Об.д", 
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
        /// Eight captions in the same order as eGain, so an eGain value cast to int picks its
        /// caption.
        /// </summary>
        public static List<string> listKy = new List<string> { "External resistance (default)", 
                                                               "2.75k", 
                                                               "3.5k", 
                                                               "7k", 
                                                               "14k", 
                                                               "35k", 
                                                               "120k", 
                                                               "350k"
        };
        /// <summary>
        /// Four captions parallel to eRLoad.
        /// </summary>
        public static List<string> listRn = new List<string> { "10R",
                                                               "33R",
                                                               "50R",
                                                               "100R (default)"
        };
        /// <summary>
        /// Fourteen captions parallel to eBias: index 0 is 0%, index 1 is 1%, and from index 2 the
        /// step is 2%, up to index 13 at 24%.
        /// </summary>
        public static List<string> listBias = new List<string> { "0% (default)",
                                                                 "1%",
                                                                 "2%",
                                                                 "4%",
                                                                 "6%",
                                                                 "8%",
                                                                 "10%",
                                                                 "12%",
                                                                 "14%",
                                                                 "16%",
                                                                 "18%",
                                                                 "20%",
                                                                 "22%",
                                                                 "24%"
        };
        /// <summary>
        /// Four captions parallel to eZeroOffset.
        /// </summary>
        public static List<string> listIntZ = new List<string> { "20%",
                                                                 "50%",
                                                                 "67%",
                                                                 "ByPass для O2"
        };
        /// <summary>
        /// Six captions parallel to eModeSensor.
        /// </summary>
        public static List<string> listMode = new List<string> { "Deep Sleep",
                                                                 "2-lead ground referred galvanic cell",
                                                                 "Standby",
                                                                 "3-lead amperometric cell",
                                                                 "Temperature measurement (TIA OFF)",
                                                                 "Temperature measurement (TIA ON)"
        };
        /// <summary>
        /// Ordinals 0 to 8.
        /// </summary>
        public enum eUnitsDGS //Единицы измерения
        {
            Об_Д,
            PPM,
            PPB,
            НКПР,
            G_CM3,
            uG_M3,
            млн_1,
            VOL,
            LEL
        }
        /// <summary>
        /// Ordinals 0 (Отключен) to 8 (SGX); inserting a member shifts every later value.
        /// </summary>
        public enum eSensorType //Типы подключаемых сенсоров
        {
            Отключен,
            Электрохимия,
            Электрохимия_O2,
            Пеллистор,
            Мипекс,
            Фид,
            Динамент,
            Хладон,
            SGX
        }
        /// <summary>
        /// Same order as listMode, ordinals 0 to 5.
        /// </summary>
        public enum eModeSensor
        {
            MODE_Sleep,
            MODE_2Lead,
            MODE_Standby,
            MODE_3Lead,
            MODE_Temp_Mess1,
            MODE_Temp_Mess2
        }
        /// <summary>
        /// Implicit ordinals 0 to 15, from Нет to Ожидание.
        /// </summary>
        public enum eModeCalib //Для режима калибровки
        {
            Нет,
            Подача_4мА,
            Подача_20мА,
            Калибровка_4мА,
            Калибровка_20мА,
            Подача_концентрации,
            Подача_нуля,
            Калибровка_концентрации,
            Калибровка_нуля,
            Тестирование_4мА,
            Тестирование_20мА,
            Тестирование_ХмА,
            Тестирование_Отмена,
            Подача_концентрации_FF,
            Калибровка_концентрации_FF,
            Ожидание
        }
        /// <summary>
        /// Implicit ordinals run from ReadInputs = 0 to SAVE_UIDS = 18, then Disconnect = 19 up to
        /// Calib_Error = 25.
        /// </summary>
        public enum eCodeReport //Код сообщения
        {
            ReadInputs,
            Connect,
            ReadHolds,
            Wrote_Connection,
            WRITED_SERIAL,
            WRITED_PARAMS,
            WRITED_ALL,
            CHANGED_MODE,
            Calib_4mA_Start,
            Calib_20mA_Start,
            Calib_4mA_Stop,
            Calib_20mA_Stop,
            Test_4mA,
            Test_20mA,
            Test_XmA,
            Test_Cancel,
            Calib_Conc_Start,
            Calib_Conc_Stop,
            SAVE_UIDS,
            Disconnect, Message, Calib_Opened, Calib_Wait, Calib_Zero_Start, Calib_Zero_Stop, Calib_Error,
            /// <summary>
            /// Explicit values: LED_ON is 98, LED_OFF follows as 99, and Error is 100. New implicit
            /// members must go before LED_ON and stay below 98 to avoid colliding with these.
            /// </summary>
            LED_ON=98,
            LED_OFF,
            Error=100
        }
        /// <summary>
        /// Bit positions within Program.DEVICE_DISABLE_FEATURES, as the existing comment says.
        /// </summary>
        public enum eFeatures // номера битов Program.DEVICE_DISABLE_FEATURES
        {
            /// <summary>
            /// Resolves to 0, because DISABLE_20mA is the first member of eDisablesFields.
            /// </summary>
            FEATURE_P20_MANUAL = (int)eDisablesFields.DISABLE_20mA,
            FEATURE_CHANGE_MODE = 5
        }
        /// <summary>
        /// Ordinals 0 to 11.
        /// </summary>
        public enum eGasType //Типы газов
        {
            Польз_Пеллистор,
            Польз_Электрохимия,
            Польз_Кислород,
            Газ_CH,
            Газ_O2,
            Газ_H2S,
            Газ_NO,
            Газ_NO2,
            Газ_CL2,
            Газ_NH3,
            Газ_CO,
            Газ_CO2
        }
        /// <summary>
        /// Byte values that shortArrToAscii_Subscript replaces with a character from
        /// listSubscriptLetters. The twelve values are all distinct, so each byte matches at most
        /// one case.
        /// </summary>
        public enum eSubscriptCode //Коды подстрочных символов
        {
            SubscriptX = 7,
            SubscriptY = 8,
            Subscript0 = 29,
            Subscript1 = 28,
            Subscript2 = 12,
            Subscript3 = 14,
            Subscript4 = 9,
            Subscript5 = 16,
            Subscript6 = 20,
            Subscript7 = 21,
            Subscript8 = 23,
            Subscript9 = 26,
        }
        /// <summary>
        /// Ordinals 0 to 4, used as bit indices into Program.DEVICE_DISABLE_FEATURES.
        /// </summary>
        public enum eDisablesFields //какие поля нужно отключить для вывода на экран?
        {
            DISABLE_20mA,
            DISABLE_Conc_mg,
            DISABLE_HiRange,
            DISABLE_Tables,
            /// <summary>
            /// Ordinal 4; shortArrToAscii_Subscript reads this bit to choose byte order.
            /// </summary>
            isOptosense
        }
        /// <summary>
        /// Same order as listKy, ordinals 0 to 7.
        /// </summary>
        public enum eGain
        {
            GAIN_ExtR,
            GAIN_2_75k,
            GAIN_3_5k,
            GAIN_7k,
            GAIN_14k,
            GAIN_35k,
            GAIN_120k,
            GAIN_350k
        }
        public enum eRLoad
        {
            RLOAD_10R,
            RLOAD_33R,
            RLOAD_50R,
            RLOAD_100R
        }
        public enum eBias
        {
            BIAS_0,
            BIAS_1,
            BIAS_2,
            BIAS_4,
            BIAS_6,
            BIAS_8,
            BIAS_10,
            BIAS_12,
            BIAS_14,
            BIAS_16,
            BIAS_18,
            BIAS_20,
            BIAS_22,
            BIAS_24
        }
        public enum eBiasSign
        {
            Negative,
            Positive
        }
        public enum eVrefSource
        {
            REF_SRC_Int,
            REF_SRC_Ext
        }

        public enum eZeroOffset
        {
            INTZ_20,
            INTZ_50,
            INTZ_67,
            INTZ_ByPass
        }
        public enum eFET
        {
            Disabled,
            Enabled
        }
        /// <summary>
        /// Int-backed command codes. Several names share a value: DEF_CODE_MODE_UNLOCK and
        /// CODE_OPTION_SENSOR, CODE_MODE_DIRECT_MIPEX and CODE_DIRECT_PORT, and each CODE_LMP_SET_X
        /// with CODE_LMP_SET_ucX. ToString on such a value may therefore return either name.
        /// </summary>
        public enum SecureCode
        {
            /// <summary>
            /// Values above 0x7FFF still fit, because the underlying type is int; a cast to ushort
            /// keeps the 16-bit pattern.
            /// </summary>
            DEF_CODE_MODE_UNLOCK = 0xFACD,
            DEF_CODE_MODE_LOCK = 0x0000,
            CODE_CALIB_GAS_CONC_AC = 0x64DE,
            CODE_MODE_INIT_MIPEX = 0x93BE,
            CODE_MODE_DIRECT_MIPEX = 0xBC53,
            CODE_LMP_SET_RLoad = 0x2000,
            CODE_LMP_SET_Gain = 0x2001,
            CODE_LMP_SET_Bias = 0x2002,
            CODE_LMP_SET_BiasSign = 0x2003,
            CODE_LMP_SET_IntZ = 0x2004,
            CODE_LMP_SET_Source = 0x2005,
            CODE_LMP_SET_FET = 0x2006,
            CODE_CALIB_GAS_ZERO = 0x185D,
            CODE_CALIB_GAS_CONC = 0x64C4,
            CODE_CALIB_Iout_4mA = 0x5530,
            CODE_CALIB_Iout_20mA = 0x55C3,
            CODE_CALIB_Iout_Test = 0x3535,
            CODE_CALIB_SAVE = 0x7294,
            CODE_OPTION_SENSOR = 0xFACD,
            CODE_DIRECT_PORT = 0xBC53,
            CODE_CALIB_SAVE_UID_M = 0x1285,
            CODE_CALIB_SAVE_UID_S = 0xBF38,
            CODE_CALIB_SAVE_UID_A = 0x7A47,
            CODE_LMP_SET_ucRLoad = 0x2000,
            CODE_LMP_SET_ucGain = 0x2001,
            CODE_LMP_SET_ucBias = 0x2002,
            CODE_LMP_SET_ucBiasSign = 0x2003,
            CODE_LMP_SET_ucIntZ = 0x2004,
            CODE_LMP_SET_ucSource = 0x2005,
            CODE_LMP_SET_ucFET = 0x2006,
            CODE_LMP_SET_ucMode = 0x2007,
            CODE_MOTOHOURS_RESET = 0x0770,
            CODE_MANUAL_HEAT = 0x7EED,
            CODE_SET_SERIAL_NUMBER = 0xB0A0,
            CODE_CALIB_tTAB_Z_SAVE = 0x3DAF,
            CODE_CALIB_tTAB_Z_PUT = 0x5580,
            CODE_CALIB_tTAB_Z_CLR = 0x558F,
            CODE_CALIB_tTAB_C_SAVE = 0x3D59,
            CODE_CALIB_tTAB_C_PUT = 0x6580,
            CODE_CALIB_tTAB_C_CLR = 0x658F,
            CODE_LINEAR_ADD = 0x2508,
            CODE_LINEAR_CLEAR = 0xDEAD,
            CODE_LINEAR_SAVE = 0x7AB1,
        }

        /// <summary>
        /// Decodes a word array into text, two characters per word. Bytes equal to an
        /// eSubscriptCode value become subscript letters, and all other bytes go through ASCII, so
        /// bytes above 127 come out as '?'. Zero bytes stay in the string as '\0'. A null array
        /// throws.
        /// </summary>
        static public string shortArrToAscii_Subscript(ushort[] array)
        {
            // With the isOptosense bit set, each word's two bytes are swapped in place first, so
            // the high byte is read before the low byte.
            if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)eDisablesFields.isOptosense) == 1)//обработка мипекса ШИМ
            {
                for (int i = 0; i < array.Length; i++)
                    array[i] = BitOperations.SwapUInt16(array[i]);
            }

            // BlockCopy uses machine byte order, so on a little-endian machine the word 0x0C43
            // gives bytes 0x43 then 0x0C. That decodes to 'C' followed by '₂', because 0x0C = 12 =
            // Subscript2.
            byte[] bytes = new byte[array.Length * 2];
            Buffer.BlockCopy(array, 0, bytes, 0, bytes.Length);
            string sResult = String.Empty;

            // The string is built by concatenation, one byte at a time, so the cost grows with the
            // square of the array length.
            for (int i = 0; i < bytes.Length; i++)
            {
                switch (bytes[i])
                {
                    case (byte)eSubscriptCode.SubscriptX:
                        sResult += listSubscriptLetters.ElementAt(0).ToString();
                        break;
                    case (byte)eSubscriptCode.SubscriptY:
                        sResult += listSubscriptLetters.ElementAt(1).ToString();
                        break;
                    case (byte)eSubscriptCode.Subscript0:
                        sResult += listSubscriptLetters.ElementAt(2).ToString();
                        break;
                    case (byte)eSubscriptCode.Subscript1:
                        sResult += listSubscriptLetters.ElementAt(3).ToString();
                        break;
                    case (byte)eSubscriptCode.Subscript2:
                        sResult += listSubscriptLetters.ElementAt(4).ToString();
                        break;
                    case (byte)eSubscriptCode.Subscript3:
                        sResult += listSubscriptLetters.ElementAt(5).ToString();
                        break;
                    case (byte)eSubscriptCode.Subscript4:
                        sResult += listSubscriptLetters.ElementAt(6).ToString();
                        break;
                    case (byte)eSubscriptCode.Subscript5:
                        sResult += listSubscriptLetters.ElementAt(7).ToString();
                        break;
                    case (byte)eSubscriptCode.Subscript6:
                        sResult += listSubscriptLetters.ElementAt(8).ToString();
                        break;
                    case (byte)eSubscriptCode.Subscript7:
                        sResult += listSubscriptLetters.ElementAt(9).ToString();
                        break;
                    case (byte)eSubscriptCode.Subscript8:
                        sResult += listSubscriptLetters.ElementAt(10).ToString();
                        break;
                    case (byte)eSubscriptCode.Subscript9:
                        sResult += listSubscriptLetters.ElementAt(11).ToString();
                        break;
                    // Any byte that is not a subscript code is decoded as a single ASCII
                    // character.
                    default:
                        sResult += Encoding.ASCII.GetString(new byte[] { bytes[i] });
                        break;
                }
            }

            // Swaps each word back, so the caller's array ends in its original byte order. This
            // restore depends on no exception being thrown between the two swap loops.
            if (BitOperations.getBit(Program.DEVICE_DISABLE_FEATURES, (int)eDisablesFields.isOptosense) == 1)//обработка мипекса ШИМ
            {
                for (int i = 0; i < array.Length; i++)
                    array[i] = BitOperations.SwapUInt16(array[i]);
            }

            return sResult;
        }
        /// <summary>
        /// Plain ASCII decoding of the words in machine byte order, with no subscript mapping and
        /// no isOptosense swap. Zero bytes become '\0' characters and are not trimmed.
        /// </summary>
        static public string shortArrToAscii(ushort[] array)
        {
            byte[] bytes = new byte[array.Length * 2];
            Buffer.BlockCopy(array, 0, bytes, 0, bytes.Length);
            return Encoding.ASCII.GetString(bytes);
        }
        /// <summary>
        /// Returns true only when the stored speed and data bits are non-zero, parity and stop bits
        /// are not "NONE", and COM_NAME is among the ports the system lists right now. The check
        /// does not open the port.
        /// </summary>
        static public bool checkComName()
        {
            if (Properties.Settings.Default.COM_SPEED == 0) return false;
            // String comparison is ordinal and case-sensitive, so only the exact text "NONE" fails
            // this check.
            if (Properties.Settings.Default.COM_PARITY == "NONE") return false;
            if (Properties.Settings.Default.COM_STOPBIT == "NONE") return false;
            if (Properties.Settings.Default.COM_DATABIT == 0) return false;
            // SerialPort.GetPortNames reflects the ports present at call time, so a port that was
            // unplugged since saving makes the check fail.
            string[] serialPorts = SerialPort.GetPortNames();
            string target = Properties.Settings.Default.COM_NAME;
            // Exact, case-sensitive match against each port name; one hit is enough.
            string[] found = Array.FindAll(serialPorts, s => s.Equals(target));
            if (found.Length != 0) return true;
            return false;
        }
        /// <summary>
        /// Stores the Modbus address in memory and in the persisted settings. Returns false on any
        /// exception, but Program.MODBUS_ADDRESS has already changed by the time Save runs.
        /// </summary>
        static public bool saveModbusId(byte ModbusID)
        {
            try
            {
                Program.MODBUS_ADDRESS = ModbusID;
                Properties.Settings.Default.COM_ADDRESS = ModbusID;
                Properties.Settings.Default.Save();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Decides whether service mode is available from lic.key, read relative to the current
        /// directory. The file must hold exactly 33 characters: the lowercase hex MD5 of a fixed
        /// string, then one digit. Every failure path returns false, and only some of them log.
        /// </summary>
        static public bool checkKeyFile()
        {
            try
            {
                string filename = "lic.key";

                if (!File.Exists(filename))
                {
                    Program.printLog("Отсутствует файл лицензии",(int)Program.LEVEL_MESSAGE.DEBUG);
                    return false;
                }

                Program.printLog("Файл лицензии найден", (int)Program.LEVEL_MESSAGE.DEBUG);
                // ComputeMD5Checksum always yields 32 lowercase hex characters, which is compared
                // below with the first 32 characters of the file.
                string md5local = ComputeMD5Checksum("LICENSE_KEY_PLACEHOLDER");
                string md5file = File.ReadAllText(filename);

                // A trailing newline or BOM adds characters and makes this length check fail.
                if (md5file.Length != 33) return false;
                if (md5file.Substring(0, 32) == md5local)
                {
                    Program.printLog("Хэш совпадает", (int)Program.LEVEL_MESSAGE.DEBUG);
                    // The 33rd character is the count of launches to spend. A non-digit makes
                    // uint.Parse throw, which the outer catch logs and turns into false.
                    uint count = uint.Parse(md5file.Substring(32, 1));


                    try
                    {
                        // Service mode needs the stored counter to exceed the count. For example,
                        // counter 5 with digit 2 leaves 3 and returns true, while counter 2 with
                        // digit 2 returns false with no change. With digit 0 the counter never
                        // drops and any counter above 0 succeeds.
                        if (Properties.Settings.Default.ADMIN_COUNTER > count)
                        {
                            Properties.Settings.Default.ADMIN_COUNTER -= count;
                            Properties.Settings.Default.Save();
                            // A count of 0 logs without the remaining number, because the counter
                            // was not reduced.
                            if (count == 0) Program.printLog("Программа работает в сервисном режиме", (int)Program.LEVEL_MESSAGE.INFO);
                            else Program.printLog("Программа работает в сервисном режиме. (Осталось " + Properties.Settings.Default.ADMIN_COUNTER.ToString()+")"
                                                ,(int)Program.LEVEL_MESSAGE.INFO);
                            return true;
                        }
                        Program.printLog("Программа работает в обычном режиме. Сервисный режим недоступен", (int)Program.LEVEL_MESSAGE.INFO);
                        return false;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // Covers file read errors and the uint.Parse failure above.
                Program.printLog("Ошибка: " + ex.Message, (int)Program.LEVEL_MESSAGE.ERROR);
                return false;
            }
        }
        /// <summary>
        /// ASCII-encodes the input, so any non-ASCII character is hashed as '?'. The 16-byte MD5
        /// digest is then written as two lowercase hex digits per byte, 32 characters in all.
        /// </summary>
        public static string ComputeMD5Checksum(string StringForMd5)
        {
            byte[] byteDataForUpdate = Encoding.ASCII.GetBytes(StringForMd5);
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] checksum = md5.ComputeHash(byteDataForUpdate);
            string result = "";

            foreach (byte b in checksum)
            {
                // The "x2" format pads to two digits, so a byte 0x0A becomes "0a" and the length
                // stays 32.
                result += b.ToString("x2");
            }
            return result;
        }
        /// <summary>
        /// Adds one service launch to the persisted ADMIN_COUNTER; checkKeyFile is what spends it.
        /// </summary>
        public static void AddServiceCounter()
        {
            Program.printLog("Добавлен 1 сервисный запуск", (int)Program.LEVEL_MESSAGE.INFO);
            Properties.Settings.Default.ADMIN_COUNTER++;
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Copies every field into the persisted settings and also updates Program.MODBUS_ADDRESS.
        /// Returns false on any exception, and fields assigned before the failure stay changed in
        /// memory.
        /// </summary>
        static public bool saveComSettings(structComSettings hComSettings)
        {
            try
            {
                Properties.Settings.Default.COM_NAME = hComSettings.sName;
                Properties.Settings.Default.COM_SPEED = hComSettings.iSpeed;
                Properties.Settings.Default.COM_PARITY = hComSettings.sParity;
                Properties.Settings.Default.COM_STOPBIT = hComSettings.sSbits;
                Properties.Settings.Default.COM_DATABIT = hComSettings.iDatabits;
                Properties.Settings.Default.COM_TIMEOUT = hComSettings.iTimeout_msec;
                Properties.Settings.Default.COM_ADDRESS = hComSettings.iAddress;
                // Keeps the in-memory Modbus address equal to the saved one without a later
                // loadComSettings.
                Program.MODBUS_ADDRESS = hComSettings.iAddress;
                Properties.Settings.Default.Save();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Starts from the structComSettings defaults, then overwrites every field from the
        /// persisted settings. As a side effect it sets Program.MODBUS_ADDRESS. Exceptions reach
        /// the caller.
        /// </summary>
        static public structComSettings loadComSettings()
        {
            structComSettings hResult = new structComSettings(1);
            try
            {
                hResult.sName = Properties.Settings.Default.COM_NAME;
                hResult.iSpeed = Properties.Settings.Default.COM_SPEED;
                hResult.sParity = Properties.Settings.Default.COM_PARITY;
                hResult.sSbits = Properties.Settings.Default.COM_STOPBIT;
                hResult.iDatabits = Properties.Settings.Default.COM_DATABIT;
                // The cast keeps only the low 16 bits, so a stored timeout of 70000 would read
                // back as 4464.
                hResult.iTimeout_msec = (ushort)Properties.Settings.Default.COM_TIMEOUT;
                hResult.iAddress = Properties.Settings.Default.COM_ADDRESS;
                Program.MODBUS_ADDRESS = hResult.iAddress;
            }
            catch (Exception)
            {
                throw;
            }
            return hResult;
        }
        /// <summary>
        /// Builds, but does not open, a SerialPort from the settings and installs it in a new
        /// Connection as Program.hConnection. Program.hConnection is replaced only when
        /// construction succeeds. On failure the error is logged and false is returned.
        /// </summary>
        static public bool createConnection(structComSettings hComSettings)
        {
            int stopBits = 0;
            switch (hComSettings.sSbits)
            {
                case "1":
                    stopBits = (int)StopBits.One;
                    break;
                case "1.5":
                    stopBits = (int)StopBits.OnePointFive;
                    break;
                case "2":
                    stopBits = (int)StopBits.Two;
                    break;
                // Any text other than "1", "1.5" or "2" falls through to StopBits.None.
                default:
                    stopBits = (int)StopBits.None;
                    break;
            }

            try
            {
                Connection hConnectionTemp = new Connection();
                // Enum.Parse is case-sensitive here, so sParity must be exactly a Parity member
                // name such as "None", "Odd" or "Even"; anything else throws and is caught below.
                hConnectionTemp.Port = new SerialPort
                {
                    PortName = hComSettings.sName,
                    BaudRate = (int)hComSettings.iSpeed,
                    DataBits = hComSettings.iDatabits,
                    Parity = (Parity)Enum.Parse(typeof(Parity), hComSettings.sParity),
                    StopBits = (StopBits)stopBits,
                    ReadTimeout = hComSettings.iTimeout_msec,
                    WriteTimeout = hComSettings.iTimeout_msec
                };
                // Assigned only after the whole initializer has succeeded, so a failed attempt
                // leaves the earlier connection in place.
                Program.hConnection = hConnectionTemp;
            }
            catch (Exception e)
            {
                Program.printLog("Ошибка создания соединения: " + e.Message, (int)Program.LEVEL_MESSAGE.ERROR);
                return false;
            }
            return true;

        }
    }
}
