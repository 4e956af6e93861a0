/*
 * Runs all device I/O on the backWork background worker, while the UI only sets requests. UI
 * handlers set CURRENT_ACTION and the data it needs (_config_ForSave, VALUE_CALIB, HWver, the mod2
 * fields, broadcast flags). backWork_DoWork polls CURRENT_ACTION in a loop, runs the matching
 * Modbus reads or writes, and usually sets the next action itself, e.g. READ_HOLDS → READ_HW →
 * READ_INPUT. Results go back through ReportProgress codes, which backWork_ProgressChanged turns
 * into status text, log lines, calibration-window updates and the interface unlock. Shared state
 * is Program.hDgsConfig, hSensor, MODBUS_ADDRESS, ERROR_COUNT and IS_RUNNING. TestVersion and
 * make_reg_mod2_old probe the port through mb, separately from the worker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Globalization;
using System.Threading;
using System.ComponentModel;

using ConfiguratorDGSLight.Properties;
using static ConfiguratorDGSLight.Utils;

namespace ConfiguratorDGSLight
{
    public partial class FormMainView : Form
    {
        /// <summary>
        /// Locks the interface, then snapshots the form's values into _config_ForSave before
        /// changing the action, because the WRITE_SERIAL case reads _config_ForSave only after it
        /// picks up the new action. The lock stays until the worker's READ_HOLDS pass reports
        /// ReadHolds, the only place in this form that calls lockInterface(false).
        /// </summary>
        private void btn_write_serial_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            _config_ForSave = writeConfig();
            CURRENT_ACTION = eAction.WRITE_SERIAL;
            toolStripStatusLabel_message.Text = "Идет запись заводского номера";
        }

        /// <summary>
        /// Same sequence as the serial write: lock, snapshot via writeConfig, then WRITE_PARAMS.
        /// The worker writes the snapshot, so later edits in the form do not change what is sent.
        /// </summary>
        private void btn_write_param_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            _config_ForSave = writeConfig();
            CURRENT_ACTION = eAction.WRITE_PARAMS;
            toolStripStatusLabel_message.Text = "Идет запись параметров прибора";
        }

        

        /// <summary>
        /// Sets FLAG_BROADCAST_WRITE before WRITE_PARAMS so that case switches to the broadcast
        /// address for one write. The case clears the flag after a successful write, so a later
        /// btn_write_param_Click write goes to the device's own address again.
        /// </summary>
        private void btn_ff_write_Click(object sender, EventArgs e)
        {
            lockInterface(true);
            FLAG_BROADCAST_WRITE = true;
            _config_ForSave = writeConfig();
            CURRENT_ACTION = eAction.WRITE_PARAMS;
            toolStripStatusLabel_message.Text = "Идет широковещательная запись параметров прибора";
        }

        /// <summary>
        /// Worker body. One initial read of inputs and configuration must succeed before the loop
        /// starts. A failure there reports Error and returns, which raises RunWorkerCompleted and
        /// marks the app disconnected. Each loop pass then handles exactly one CURRENT_ACTION step.
        /// The loop ends on cancellation, when IS_RUNNING is cleared (for example by FormClosing),
        /// or after too many consecutive errors.
        /// </summary>
        private void backWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ModbusOperations.readInputValues(ref Program.hDgsConfig, ref Program.hSensor, ref Program.hMipex);
                // A 20 ms pause separates the two reads on the same link.
                Thread.Sleep(20);
                ModbusOperations.readConfigValues(ref Program.hDgsConfig);

                // Connect is reported before IS_RUNNING is set. The UI switches to the connected
                // state from this report.
                backWork.ReportProgress((int)eCodeReport.Connect);
                Program.IS_RUNNING = true;
            }
            catch (Exception exp)
            {
                // The first-connection failure ends the worker at once. There are no retries here,
                // unlike failures inside the loop.
                backWork.ReportProgress((int)eCodeReport.Error,
                    "Произошла ошибка при подключении: " + exp.Message);
                Program.IS_RUNNING = false;
                return;
            }

            // IS_RUNNING is tested on every pass, so any thread clearing it stops the loop at the
            // start of the next pass, not in the middle of a step.
            while (!backWork.CancellationPending && Program.IS_RUNNING)
            {
                try
                {
                    //если количество ошибок слишком велико,  завершить работу потока
                    if (Program.ERROR_COUNT > Program.MAX_COUNT)
                    {
                        // The test is strictly greater than. With MAX_COUNT = 5, the worker stops
                        // at the start of the pass that follows the sixth consecutive failure.
                        backWork.ReportProgress((int)eCodeReport.Error, "Превышено максимальное количество допустимых ошибок...Отключение.");
                        Program.IS_RUNNING = false;
                        return;
                    }
                    // Each case either ends with break, which falls through to the ERROR_COUNT
                    // reset below, or with continue, which skips that reset and goes straight to
                    // the next pass.
                    switch (CURRENT_ACTION)
                    {

                        // Steady-state polling. The action does not change, so inputs are reread
                        // about every 100 ms plus the read time until the UI requests something
                        // else.
                        case eAction.READ_INPUT: //чтение входов
                            ModbusOperations.readInputValues(ref Program.hDgsConfig, ref Program.hSensor, ref Program.hMipex);
                            Thread.Sleep(100);
                            backWork.ReportProgress((int)eCodeReport.ReadInputs);
                            break;

                        // Full reload: configuration, the three correction tables, then inputs.
                        // The chain then goes through READ_HW to READ_INPUT, so every write that
                        // returns here also refreshes the hardware info.
                        case eAction.READ_HOLDS: //чтение хранения
                            {
                                ModbusOperations.readConfigValues(ref Program.hDgsConfig);
                                ModbusOperations.readCorrectTable_Z(ref Program.hDgsConfig);
                                ModbusOperations.readCorrectTable_C(ref Program.hDgsConfig);
                                ModbusOperations.readCorrectTable_L(ref Program.hDgsConfig);
                                ModbusOperations.readInputValues(ref Program.hDgsConfig, ref Program.hSensor, ref Program.hMipex);
                                Thread.Sleep(100);
                                // This report is what lets backWork_ProgressChanged refresh the
                                // form from hDgsConfig and unlock the interface.
                                backWork.ReportProgress((int)eCodeReport.ReadHolds);
                                CURRENT_ACTION = eAction.READ_HW;
                                nfirst_run = true;
                                break;
                            }

                        case eAction.WRITE_CONNECTION: //запись настроек интерфейсов
                            {
                                // Bit 7 of Config_State, as of the last configuration read, marks
                                // service mode. (x & 0x80) >> 7 gives 0 or 1. When it is 0, the
                                // code 0x80 is written to 3, the same write CHANGE_MODE reports as
                                // entering service mode, followed by a 300 ms wait before the
                                // protected writes.
                                if ((Program.hDgsConfig.Config_State & 0x80) >> 7 != 1)
                                {
                                    ModbusOperations.writeCodeToDevice(3, 0x80);
                                    Thread.Sleep(300);
                                }
                                // Writes the interface settings from the snapshot, then writes
                                // BLE_reg_switch to 4, with 100 ms between the steps.
                                ModbusOperations.writeConnectValues(_config_ForSave);
                                Thread.Sleep(100);
                                ModbusOperations.writeCodeToDevice(4, BLE_reg_switch);
                                Thread.Sleep(100);
                                backWork.ReportProgress((int)eCodeReport.Message, "Конфигурация портов успешно записана");
                                // The next pass rereads everything, so the form shows what the
                                // device actually stored.
                                CURRENT_ACTION = eAction.READ_HOLDS;
                                break;
                            }


                        case eAction.WRITE_SERIAL: //запись серийного номера
                            
                            // The serial number is written only for FLAG_ZENTARIA_USER. Either way
                            // the loop goes to READ_HOLDS, whose report unlocks the interface.
                            if (FLAG_ZENTARIA_USER)
                            {
                                if ((Program.hDgsConfig.Config_State & 0x80) >> 7 != 1)
                                {
                                    ModbusOperations.writeCodeToDevice(3, 0x80);
                                    Thread.Sleep(300);
                                }
                                // Writes the serial number held in the _config_ForSave snapshot
                                // taken by btn_write_serial_Click.
                                ModbusOperations.writeSerialValues(_config_ForSave);
                                Thread.Sleep(200);
                                backWork.ReportProgress((int)eCodeReport.Message, "Серийный номер записан в прибор");
                            }
                            else
                            {
                                backWork.ReportProgress((int)eCodeReport.Message, "Невозможно записать серийный номер без сервисной учетной записи...");
                            }
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            
                            break;

                        case eAction.WRITE_PARAMS: //запись конфигурации прибора

                            if (FLAG_BROADCAST_WRITE)
                            {
                                // For a broadcast write the real address is kept in
                                // TMP_MODBUS_ADDR and the broadcast address 0 is used. The check
                                // keeps an address that is already 0 from overwriting the saved one.
                                if (Program.MODBUS_ADDRESS != ModbusOperations.BROADCAST_ADDRESS)
                                {
                                    TMP_MODBUS_ADDR = Program.MODBUS_ADDRESS;
                                    Program.MODBUS_ADDRESS = ModbusOperations.BROADCAST_ADDRESS;
                                }
                            }
                            //проверка доступа
                            if ((Program.hDgsConfig.Config_State & 0x80) >> 7 != 1)
                            {
                                // Same service-mode guard as WRITE_CONNECTION. In a broadcast
                                // write it uses Config_State from the device that was last read.
                                ModbusOperations.writeCodeToDevice(3, 0x80);
                                Thread.Sleep(300);
                            }
                            backWork.ReportProgress((int)eCodeReport.Message, "Запись параметров датчика");
                            // The two Message reports bracket writeHoldValues, so the log shows
                            // whether the write started and whether it returned.
                            ModbusOperations.writeHoldValues(_config_ForSave);
                            backWork.ReportProgress((int)eCodeReport.Message, "Параметры записаны");
                            if (FLAG_BROADCAST_WRITE)
                            {
                                // Restores the saved address only while it is still the broadcast
                                // one. Clearing the flag makes the broadcast a one-off for this
                                // write.
                                if (Program.MODBUS_ADDRESS == ModbusOperations.BROADCAST_ADDRESS) Program.MODBUS_ADDRESS = TMP_MODBUS_ADDR;
                                FLAG_BROADCAST_WRITE = false;
                            }

                            CURRENT_ACTION = eAction.READ_HOLDS;
                            break;

                        // Runs one pass per calibration-window check. The Calib_Opened report
                        // either resets the window UI or, when the window is hidden, closes it and
                        // moves the worker back to READ_HOLDS. counter_debug collects step names
                        // that label27_Click displays.
                        case eAction.CALIB_OPEN: //открытие окна калибровки
                            {
                                ModbusOperations.readInputValues(ref Program.hDgsConfig, ref Program.hSensor, ref Program.hMipex);
                                counter_debug += "open";
                                Thread.Sleep(200);
                                backWork.ReportProgress((int)eCodeReport.Calib_Opened);
                                break;
                            }

                        // Idle state of the calibration dialog: inputs are read and reported every
                        // 200 ms, so live readings keep updating until a dialog button sets
                        // another action. Because it ends with continue, these passes do not reset
                        // ERROR_COUNT.
                        case eAction.CALIB_WAIT: //диалог калибровки (ожидание)
                            {
                                ModbusOperations.readInputValues(ref Program.hDgsConfig, ref Program.hSensor, ref Program.hMipex);
                                backWork.ReportProgress((int)eCodeReport.Calib_Wait);
                                counter_debug += "wait";
                                Thread.Sleep(200);
                                continue;
                            }

                        case eAction.CALIB_START_4mA: //диалог калибровки (калибровка 4 мА)
                            {
                                // Writes the service-mode code without checking Config_State
                                // first, then waits 200 ms before starting 4 mA output
                                // calibration. The 20 mA case below does the same.
                                ModbusOperations.writeCodeToDevice(3, 0x80);
                                Thread.Sleep(200);
                                ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_Iout_4mA);
                                CURRENT_ACTION = eAction.CALIB_WAIT;

                                backWork.ReportProgress((int)eCodeReport.Calib_4mA_Start);
                                continue;
                            }

                        case eAction.CALIB_START_20mA: //диалог калибровки (калибровка 20 мА)
                            {
                                ModbusOperations.writeCodeToDevice(3, 0x80);
                                Thread.Sleep(200);
                                ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_Iout_20mA);
                                CURRENT_ACTION = eAction.CALIB_WAIT;

                                backWork.ReportProgress((int)eCodeReport.Calib_20mA_Start);
                                continue;
                            }


                        // VALUE_CALIB is rounded to 2 decimals and sent in hundredths: 4.017 →
                        // 4.02 → 402. The save code, then 0 on 12, follow with pauses. VALUE_CALIB
                        // is reset to 4 and the next pass runs CALIB_TEST_4mA, which drives the
                        // output at 4 mA.
                        case eAction.CALIB_STOP_4mA: //сохранить калибровку 4 мА
                            {
                                ModbusOperations.writeCodeToDevice(17, (UInt16)Math.Round(Math.Round(VALUE_CALIB, 2) * 100));
                                Thread.Sleep(300);
                                ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_SAVE);
                                Thread.Sleep(500);
                                ModbusOperations.writeCodeToDevice(12, 0);
                                Thread.Sleep(500);
                                VALUE_CALIB = 4;
                                CURRENT_ACTION = eAction.CALIB_TEST_4mA;
                                backWork.ReportProgress((int)eCodeReport.Calib_4mA_Stop);
                                Thread.Sleep(500);
                                continue;
                            }

                        // Same save sequence as 4 mA: 19.996 → 20.00 → 2000. It then moves to
                        // CALIB_TEST_20mA with VALUE_CALIB set to 20.
                        case eAction.CALIB_STOP_20mA: //сохранить калибровку 20 мА
                            {
                                ModbusOperations.writeCodeToDevice(17, (UInt16)Math.Round(Math.Round(VALUE_CALIB, 2) * 100));
                                Thread.Sleep(300);
                                ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_SAVE);
                                Thread.Sleep(500);
                                ModbusOperations.writeCodeToDevice(12, 0);
                                Thread.Sleep(500);
                                VALUE_CALIB = 20;
                                CURRENT_ACTION = eAction.CALIB_TEST_20mA;
                                backWork.ReportProgress((int)eCodeReport.Calib_20mA_Stop);

                                Thread.Sleep(500);
                                continue;
                            }

                        case eAction.CALIB_CONC_START: //начать 1ю калибровку 
                            {
                                // For a broadcast calibration the current address is stored in
                                // TMP_MODBUS_ADDR and replaced by the broadcast address until
                                // CALIB_CONC_STOP or CALIB_ZERO_STOP restores it. The inner check
                                // keeps a second start from overwriting the saved address with the
                                // broadcast one.
                                if (FLAG_BROADCAST_CALIB)
                                {
                                    if (Program.MODBUS_ADDRESS != ModbusOperations.BROADCAST_ADDRESS)
                                    {
                                        TMP_MODBUS_ADDR = Program.MODBUS_ADDRESS;
                                        Program.MODBUS_ADDRESS = ModbusOperations.BROADCAST_ADDRESS;
                                    }
                                }
                                // Unlike the zero start below, no pause separates the service-mode
                                // write from the calibration code here.
                                ModbusOperations.writeCodeToDevice(3, 0x80);
                                counter_debug += "concstart";
                                ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_GAS_CONC);
                                CURRENT_ACTION = eAction.CALIB_WAIT;
                                backWork.ReportProgress((int)eCodeReport.Calib_Conc_Start);
                                continue;
                            }

                        // Same broadcast handling as CALIB_CONC_START, with a 1000 ms pause after
                        // entering service mode before the zero-calibration code is sent.
                        case eAction.CALIB_ZERO_START: //начать калибровку ноля концентрации
                            {
                                if (FLAG_BROADCAST_CALIB)
                                {
                                    if (Program.MODBUS_ADDRESS != ModbusOperations.BROADCAST_ADDRESS)
                                    {
                                        TMP_MODBUS_ADDR = Program.MODBUS_ADDRESS;
                                        Program.MODBUS_ADDRESS = ModbusOperations.BROADCAST_ADDRESS;
                                    }
                                }
                                ModbusOperations.writeCodeToDevice(3, 0x80);
                                Thread.Sleep(1000);

                                ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_GAS_ZERO);
                                CURRENT_ACTION = eAction.CALIB_WAIT;
                                backWork.ReportProgress((int)eCodeReport.Calib_Zero_Start);
                                continue;
                            }


                        case eAction.CALIB_CONC_STOP: //записать величину газа не которой производилась калибровка
                            {
                                UInt16 k=0;
                                counter_debug += "stop";

                                // Bits 8–9 of hSensor.Diskret select the scale factor k: 0 → 1, 1
                                // → 10, 2 → 100, 3 → 1000. Two bits cannot exceed 3, so the
                                // default branch is never taken.
                                switch (((Program.hSensor.Diskret) & 0x300) >> 8)
                                {
                                    case 0: k = 1; break;
                                    case 1: k = 10; break;
                                    case 2: k = 100; break;
                                    case 3: k = 1000; break;
                                    default: k = 0; break;
                                }

                                //чтобы не было проблем с округлением
                                if (mod2)
                                {
                                    // mod2 takes its exponent from bits 8–9 of Config_Settings
                                    // instead of the sensor: VALUE_CALIB 2.5 with exponent 1 gives
                                    // 2.5 × 10 = 25. The cast to UInt16 truncates toward zero
                                    // rather than rounding.
                                    Program.hDgsConfig.Config_Calib_Conc = (UInt16)(VALUE_CALIB * (UInt16)Math.Pow(10, (Program.hDgsConfig.Config_Settings & 0x300) >> 8));
                                }
                                else Program.hDgsConfig.Config_Calib_Conc = (UInt16)Math.Round(Math.Round(VALUE_CALIB, (Program.hDgsConfig.Config_Settings & 0x300) >> 8) * k);
                                // Each of the three writes swallows its exception only when
                                // MODBUS_ADDRESS is 0xFF. For any other address the exception goes
                                // to the outer catch, CURRENT_ACTION stays CALIB_CONC_STOP, and
                                // the whole stop sequence reruns on the next pass.
                                try
                                {
                                    ModbusOperations.writeCodeToDevice(13, Program.hDgsConfig.Config_Calib_Conc);
                                }
                                catch (Exception)
                                {
                                    if (Program.MODBUS_ADDRESS != 0xFF) throw;
                                }
                                Thread.Sleep(1000);
                                try
                                {
                                    ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_SAVE);
                                }
                                catch (Exception)
                                {
                                    if (Program.MODBUS_ADDRESS != 0xFF) throw;
                                }
                                // Writes the save code, waits 3 s, then writes 0 to 12. The 3 s
                                // wait is the longest pause in this worker.
                                Thread.Sleep(3000);
                                try
                                {
                                    ModbusOperations.writeCodeToDevice(12, 0);
                                }
                                catch (Exception)
                                {
                                    if (Program.MODBUS_ADDRESS != 0xFF) throw;
                                }

                                // Restores the address saved at calibration start.
                                // FLAG_BROADCAST_CALIB is not cleared here, so the next start uses
                                // broadcast again.
                                if (FLAG_BROADCAST_CALIB)
                                {
                                    Program.MODBUS_ADDRESS = TMP_MODBUS_ADDR;
                                }

                                // Returning to CALIB_OPEN lets the UI reset the dialog or, if it
                                // is hidden, end calibration through READ_HOLDS.
                                backWork.ReportProgress((int)eCodeReport.Calib_Conc_Stop);
                                CURRENT_ACTION = eAction.CALIB_OPEN;
                                continue;
                            }

                        case eAction.CALIB_ZERO_STOP: //завершить калибровку ноля концентрации
                            {
                                // The zero-calibration finish is done entirely by
                                // executeCalibrateZero. The address restore and the move to
                                // CALIB_OPEN follow the same pattern as the concentration stop.
                                ModbusOperations.executeCalibrateZero();

                                if (FLAG_BROADCAST_CALIB)
                                {
                                    Program.MODBUS_ADDRESS = TMP_MODBUS_ADDR;
                                }
                                CURRENT_ACTION = eAction.CALIB_OPEN;
                                backWork.ReportProgress((int)eCodeReport.Calib_Zero_Stop);
                                continue;
                            }


                        case eAction.CALIB_TEST_4mA: //тестировать выходной ток 4 мА
                            {
                                if ((Program.hDgsConfig.Config_State & 0x80) >> 7 != 1)
                                {
                                    ModbusOperations.writeCodeToDevice(3, 0x80);
                                    Thread.Sleep(200);
                                }

                                // 400 uses the same hundredths scale as CALIB_TEST_XmA, so it
                                // matches VALUE_CALIB = 4, i.e. a 4 mA test current.
                                ModbusOperations.writeCodeToDevice(17, 400);
                                Thread.Sleep(100);
                                ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_Iout_Test);
                                CURRENT_ACTION = eAction.CALIB_WAIT;
                                backWork.ReportProgress((int)eCodeReport.Test_4mA);

                                continue;
                            }

                        case eAction.CALIB_TEST_20mA: //тестировать выходной ток 20 мА
                            {
                                if ((Program.hDgsConfig.Config_State & 0x80) >> 7 != 1)
                                {
                                    ModbusOperations.writeCodeToDevice(3, 0x80);
                                    Thread.Sleep(200);
                                }
                                // 2000 is the hundredths value for 20 mA, matching the scale used
                                // when the calibration was saved.
                                ModbusOperations.writeCodeToDevice(17, 2000);
                                Thread.Sleep(100);

                                ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_Iout_Test);
                                CURRENT_ACTION = eAction.CALIB_WAIT;
                                backWork.ReportProgress((int)eCodeReport.Test_20mA);
                                continue;
                            }

                        case eAction.CALIB_TEST_XmA: //тестировать выходной ток x-мА
                            {
                                if ((Program.hDgsConfig.Config_State & 0x80) >> 7 != 1)
                                {
                                    ModbusOperations.writeCodeToDevice(3, 0x80);
                                    Thread.Sleep(200);
                                }
                                // Arbitrary test current in hundredths, rounded: VALUE_CALIB 12.5
                                // → 1250.
                                ModbusOperations.writeCodeToDevice(17, (UInt16)Math.Round(VALUE_CALIB*100));
                                Thread.Sleep(100);
                                ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_Iout_Test);
                                CURRENT_ACTION = eAction.CALIB_WAIT;
                                backWork.ReportProgress((int)eCodeReport.Test_XmA);
                                continue;
                            }

                        case eAction.CALIB_TEST_CANCEL: //отменить тестирование
                            {
                                // Clears the code on 12 first, then writes 0 to 3, the write
                                // CHANGE_MODE reports as returning to user mode, before going back
                                // to CALIB_OPEN.
                                ModbusOperations.writeCodeToDevice(12, 0);
                                Thread.Sleep(200);
                                ModbusOperations.writeCodeToDevice(3, 0);

                                Thread.Sleep(100);
                                CURRENT_ACTION = eAction.CALIB_OPEN;
                                backWork.ReportProgress((int)eCodeReport.Test_Cancel);

                                continue;
                            }

                        case eAction.RESET_MOTOHOURS: //сбросить наработку
                            {
                                // Only a FLAG_ZENTARIA_USER session sends the reset code. The if
                                // below has no braces, so only the service-mode write is
                                // conditional and the 200 ms sleep runs either way. Config is
                                // reread right after the code so Config_State is current.
                                if (FLAG_ZENTARIA_USER)
                                {
                                    if ((Program.hDgsConfig.Config_State & 0x80) >> 7 != 1)
                                        ModbusOperations.writeCodeToDevice(3, 0x80);
                                    Thread.Sleep(200);
                                    ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_MOTOHOURS_RESET);
                                    ModbusOperations.readConfigValues(ref Program.hDgsConfig);
                                    Thread.Sleep(200);

                                }
                                else
                                    backWork.ReportProgress((int)eCodeReport.Message, "Недостаточно полномочий для сброса наработки");
                                backWork.ReportProgress((int)eCodeReport.Message, "Наработка была сброшена");
                                CURRENT_ACTION = eAction.READ_HOLDS;
                                continue;
                            }

                        case eAction.RESET_UID: //сбросить UID
                            {
                                // Same structure as RESET_MOTOHOURS, sending CODE_CALIB_SAVE_UID_A
                                // instead. Both cases return to READ_HOLDS, which unlocks the
                                // interface.
                                if (FLAG_ZENTARIA_USER)
                                {
                                    if ((Program.hDgsConfig.Config_State & 0x80) >> 7 != 1)
                                        ModbusOperations.writeCodeToDevice(3, 0x80);
                                    Thread.Sleep(200);
                                    ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_CALIB_SAVE_UID_A);
                                    ModbusOperations.readConfigValues(ref Program.hDgsConfig);
                                    Thread.Sleep(200);
                                }
                                else
                                    backWork.ReportProgress((int)eCodeReport.Message, "Недостаточно полномочий для сохранения UID");
                                backWork.ReportProgress((int)eCodeReport.Message, "Новый UID был сохранен");
                                CURRENT_ACTION = eAction.READ_HOLDS;
                                continue;
                            }


                        case eAction.CHANGE_MODE: //смена режима work/<сервис>
                            {
                                // Toggles the device mode from the last read Config_State. Bit 7
                                // clear → write 0x80 (service), set → write 0x00 (user).
                                // READ_HOLDS then rereads the state so the next toggle sees the
                                // new mode.
                                if ((Program.hDgsConfig.Config_State & 0x80) >> 7 != 1)
                                {
                                    ModbusOperations.writeCodeToDevice(3, 0x80);
                                    Thread.Sleep(200);
                                    backWork.ReportProgress((int)eCodeReport.Message, "Прибор переведен в сервисный режим");
                                }
                                else
                                {
                                    ModbusOperations.writeCodeToDevice(3, 0x00);
                                    Thread.Sleep(200);
                                    backWork.ReportProgress((int)eCodeReport.Message, "Прибор переведен в пользовательский режим");
                                }
                                CURRENT_ACTION = eAction.READ_HOLDS;
                                continue;
                            }
                        case eAction.READ_HW:
                            // Reads hardware info into HW_info, then resumes input polling. This
                            // is the last link of the READ_HOLDS chain.
                            ModbusOperations.readHWInfo(ref HW_info);
                            CURRENT_ACTION = eAction.READ_INPUT;
                            continue;

                        case eAction.SET_DEFAULT:
                            // Sends the code 43982 to 12. The menu handler sets this action
                            // without checking service mode.
                            ModbusOperations.writeCodeToDevice(12, 43982);
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            continue;
                        case eAction.GET_DEFAULT:
                            // Same target with the code 52811, using writeCodeToDeviceWithDelays
                            // with 12000 as its extra argument. The menu handler only allows it
                            // when Config_State bit 7 is set.
                            ModbusOperations.writeCodeToDeviceWithDelays(12, 52811,12000);
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            continue;

                        case eAction.WRITE_HW:
                            // HWver is the text from tbHWdat with commas removed, which
                            // button1_Click_1 lets through only as a number up to 65535.
                            ModbusOperations.writeCodeToDevice(17, UInt16.Parse(HWver));
                            // After the value, the code 44030 is sent to 12 following a 400 ms
                            // pause. READ_HW then rereads the hardware info so the new version
                            // appears.
                            Thread.Sleep(400);
                            ModbusOperations.writeCodeToDevice(12, 44030);
                            backWork.ReportProgress((int)eCodeReport.Message, "Запись аппаратной версии датчика завершена");
                            CURRENT_ACTION = eAction.READ_HW;
                            continue;

                        case eAction.UNIT_MOD2:
                            ModbusOperations.writeCodeToDevice(3, 0x80);
                            Thread.Sleep(400);
                            // Packs discret_mod2 from bit 8 and the unit number from bit 4. For
                            // example, discret_mod2 = 2 and number_mod2_unit = 1 give 0x200 | 0x10
                            // = 0x210 (528).
                            UInt16 value = (UInt16)((discret_mod2 << 8) | (number_mod2_unit << 4));
                            // Order: service mode, packed unit/discreteness to 4, the sensor
                            // option code to 12, then top_range_mod2 to 6, with 400–800 ms pauses
                            // between writes. Ending with break resets ERROR_COUNT, and READ_HOLDS
                            // unlocks the interface that button2_Click locked.
                            ModbusOperations.writeCodeToDevice(4, value);
                            Thread.Sleep(800);
                            ModbusOperations.writeCodeToDevice(12, (ushort)Utils.SecureCode.CODE_OPTION_SENSOR);
                            Thread.Sleep(400);
                            ModbusOperations.writeCodeToDevice(6, top_range_mod2);
                            CURRENT_ACTION = eAction.READ_HOLDS;
                            break;

                        case eAction.WAIT: //ожидание
                            {
                                // Idle state used while another window owns the link, such as the
                                // correction-tables dialog. The worker only sleeps until the
                                // action is changed back.
                                Thread.Sleep(300);
                                continue;
                            }
                    }
                    // Reached only by cases that end with break, or by an action no case matches.
                    // A clean pass of those clears the consecutive-error count.
                    Program.ERROR_COUNT = 0;
                }
                catch (Exception exp)
                {
                    // CURRENT_ACTION is left unchanged, so the step that failed is retried on the
                    // next pass, until the ERROR_COUNT limit stops the loop.
                    Program.ERROR_COUNT++;
                    backWork.ReportProgress((int)eCodeReport.Error,
                        "Произошла ошибка: " + exp.Message);
                }
            }

        }


        /// <summary>
        /// Runs on the UI thread for every ReportProgress call, so it may touch controls and forms.
        /// The LED icon flips on each report, so a live link shows a blinking LED. The Error case
        /// overrides it with the alarm icon.
        /// </summary>
        private void backWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            LED_TOGGLE = !LED_TOGGLE;

            if (LED_TOGGLE == true)
            {
                toolStripStatusLabel_led.Image = Resources.icon_led_ok;
            }
            else
            {
                toolStripStatusLabel_led.Image = Resources.icon_led_off;
            }

            switch ((eCodeReport)e.ProgressPercentage)
            {
                case eCodeReport.Disconnect: //отключился потом
                    {
                        // No code in this worker reports Disconnect. The disconnected state is
                        // also set by backWork_RunWorkerCompleted.
                        changeServerStatus(eAppState.Disconnected);
                        break;
                    }

                case eCodeReport.Connect: //подключился 
                    {
                        changeServerStatus(eAppState.Connected);
                        toolStripStatusLabel_message.Text = "Соединение установлено";
                        break;
                    }

                case eCodeReport.ReadInputs: //считал входные 
                    {
                        UpdateOperDeviceValues();
                        toolStripStatusLabel_message.Text = "Соединено";
                        break;
                    }

                case eCodeReport.ReadHolds: //считал конфигурацию
                    {
                        toolStripStatusLabel_message.Text = "Конфигурация обновлена";
                        UpdateOperDeviceValues();
                        // After the form is refreshed from hDgsConfig, this unlocks the interface
                        // that the write and mode handlers locked.
                        UpdateConfigVals();
                        lockInterface(false);
                        break;
                    }

                case eCodeReport.Wrote_Connection:
                    {
                        Program.printLog("Параметры портов успешно записаны в прибор", (int)Program.eLogMessageType.NORMAL);
                        break;
                    }

                case eCodeReport.Calib_Opened:
                    {
                        toolStripStatusLabel_message.Text = "Открыто окно калибровки";
                        // This is how calibration ends: once the calibration window is hidden, the
                        // next CALIB_OPEN report closes it and sends the worker back to
                        // READ_HOLDS. While it stays visible, its UI is reset for the next step.
                        if(Program.fWindow_Calibrate.Visible)
                        {
                            Program.fWindow_Calibrate.ui_Reset();
                        }
                        else
                        {
                            Program.fWindow_Calibrate.Close();
                            CURRENT_ACTION = eAction.READ_HOLDS;
                        }
                        break;
                    }

                case eCodeReport.Calib_Wait:
                    {
                        toolStripStatusLabel_message.Text = "Ожидание в окне калибровки";

                        break;
                    }

                case eCodeReport.Calib_4mA_Start:
                    {
                        toolStripStatusLabel_message.Text = "Калибровка 4мА началась";
                        if (Program.fWindow_Calibrate.Visible)
                        {
                            Program.fWindow_Calibrate.label_status.Text = "Калибровка 4мА началась";
                            Program.fWindow_Calibrate.ui_StartCalib_4mA();
                        }
                        break;
                    }

                case eCodeReport.Calib_4mA_Stop:
                    {
                        toolStripStatusLabel_message.Text = "Калибровка 4мА завершена";
                        if (Program.fWindow_Calibrate.Visible)
                        {
                            Program.fWindow_Calibrate.label_status.Text = "Калибровка 4мА завершена";
                        }
                        break;
                    }

                case eCodeReport.Calib_20mA_Start:
                    {
                        toolStripStatusLabel_message.Text = "Калибровка 20мА началась";
                        if (Program.fWindow_Calibrate.Visible)
                        {
                            Program.fWindow_Calibrate.label_status.Text = "Калибровка 20мА началась";
                            Program.fWindow_Calibrate.ui_StartCalib_20mA();
                        }
                        break;
                    }

                case eCodeReport.Calib_20mA_Stop:
                    {
                        // Unlike the 4 mA stop, the status bar text here changes only while the
                        // calibration window is visible.
                        if (Program.fWindow_Calibrate.Visible)
                        {
                            toolStripStatusLabel_message.Text = "Калибровка 20мА завершена";
                            Program.fWindow_Calibrate.label_status.Text = "Калибровка 20мА завершена";
                        }
                        break;
                    }

                case eCodeReport.Calib_Conc_Start:
                    {
                        toolStripStatusLabel_message.Text = "Калибровка концентрации началась";
                        // The concentration and zero cases call the calibration window without
                        // checking Visible, unlike the current-output cases above.
                        Program.fWindow_Calibrate.ui_StartCalib_C();
                        break;
                    }

                case eCodeReport.Calib_Conc_Stop:
                    {
                        toolStripStatusLabel_message.Text = "Калибровка концентрации завершена";
                        Program.fWindow_Calibrate.ui_FinishCalib_C();
                        break;
                    }

                case eCodeReport.Calib_Zero_Start:
                    {
                        toolStripStatusLabel_message.Text = "Калибровка нуля концентрации началась";
                        Program.fWindow_Calibrate.ui_StartCalib_Zero();
                        break;
                    }

                case eCodeReport.Calib_Zero_Stop:
                    {
                        toolStripStatusLabel_message.Text = "Калибровка нуля завершена";
                        Program.fWindow_Calibrate.ui_StopCalib_Zero();
                        break;
                    }

                case eCodeReport.Calib_Error:
                    {
                        break;
                    }

                case eCodeReport.Test_4mA:
                    {
                        toolStripStatusLabel_message.Text = "Тестирование токового выхода";
                        Program.fWindow_Calibrate.ui_StartTest_4mA();
                        break;
                    }

                case eCodeReport.Test_20mA:
                    {
                        toolStripStatusLabel_message.Text = "Тестирование токового выхода";
                        Program.fWindow_Calibrate.ui_StartTest_20mA();
                        break;
                    }

                case eCodeReport.Test_XmA:
                    {
                        toolStripStatusLabel_message.Text = "Тестирование токового выхода";
                        Program.fWindow_Calibrate.ui_StartTest_XmA();
                        break;
                    }

                case eCodeReport.Test_Cancel:
                    {
                        break;
                    }

                case eCodeReport.Message:
                    {
                        // Every Message report in this worker passes a string as UserState, so
                        // ToString yields the text to log.
                        Program.printLog(e.UserState.ToString(), (int)Program.eLogMessageType.NORMAL);
                        break;
                    }

                case eCodeReport.Error: //ошибка
                    {
                        toolStripStatusLabel_message.Text = "Произошла ошибка!";
                        // Replaces the image set by the LED toggle above, so an error leaves the
                        // alarm icon until the next report flips it.
                        toolStripStatusLabel_led.Image = Resources.icon_led_alarm;
                        Program.printLog(e.UserState.ToString(), (int)Program.eLogMessageType.ERROR);
                        break;
                    }
                    
            }
        }

        private void backWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork returns, whether it was stopped by an error, the
            // error limit or IS_RUNNING. Counters are reset so the next connection starts clean.
            // Any exception from closing the calibration window is ignored so the disconnected
            // state is still applied.
            Program.ERROR_COUNT = 0;
            Program.IS_RUNNING = false;
            try
            {
                if (Program.fWindow_Calibrate.Visible)
                {
                    Program.fWindow_Calibrate.Close();
                }
            }
            catch (Exception exp) { }

            changeServerStatus(eAppState.Disconnected);

        }

        private void FormMainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only asks for confirmation while the worker is running. Clearing IS_RUNNING makes
            // the loop stop at its next check. The 500 ms sleep gives the current pass that long
            // to finish before the form closes.
            if (Program.IS_RUNNING)
            {
                DialogResult result = MessageBox.Show("Идет обмен данными с прибором. Вы уверены, что хотите прервать работу программы?",
                            "Подтверждение выхода", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    Program.IS_RUNNING = false;
                    Thread.Sleep(500);
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void ctx_menu_clear_Click(object sender, EventArgs e)
        {
            textBox_logs.Clear();
        }

        private void tb_mode_Click(object sender, EventArgs e)
        {
            // Locks the interface until the READ_HOLDS pass after CHANGE_MODE reports ReadHolds.
            lockInterface(true);
            toolStripStatusLabel_message.Text = "Выполняется смена режима";
            CURRENT_ACTION = eAction.CHANGE_MODE;
        }

        private void tbm_correct_table_Click(object sender, EventArgs e)
        {
            // Parks the worker in WAIT while the modal correction-tables dialog is open.
            // ShowDialog blocks until that dialog closes. After a 300 ms pause, READ_HOLDS reloads
            // everything, including the correction tables.
            Program.fWindow_Main.CURRENT_ACTION = FormMainView.eAction.WAIT;
            FormCorrectTables ct = new FormCorrectTables();
            ct.ShowDialog();
            Thread.Sleep(300);
            Program.fWindow_Main.CURRENT_ACTION = FormMainView.eAction.READ_HOLDS;
           
        }

        private void Lite_textBox_serial_KeyPress(object sender, KeyPressEventArgs e)
        {
            //цифры, клавиши BackSpace и Enter - их обрабатываем
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void FormMainView_Load(object sender, EventArgs e)
        {
            // Only warns when the decimal separator is not a comma; loading continues either way.
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ",")
                MessageBox.Show("Неверные региональные стандарты отображения вещественных чисел.  Измените разделитель на ','(Панель инструментов - Региональные  стандарты - Дополнительные параметры",
                    "Ошибка разделителя", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void tool_textbox_modbus_id_KeyDown(object sender, KeyEventArgs e)
        {
            // Return in the Modbus id box acts like pressing its save button.
            if (e.KeyCode == Keys.Return)
                tb_modbus_id_save_Click(sender, e);
        }

        private void загрузитьЗаводскиеНастройкиToolStripMenuItem_Click(object sender, EventArgs e)
        {
          // Loading factory settings is only queued when the last read Config_State has bit 7 set,
          // i.e. service mode. Otherwise it only logs a warning.
          if ((((Program.hDgsConfig.Config_State & 0x80) >> 7) == 1))  
          {
              Program.printLog("Применение заводских настроек", (int)Program.eLogMessageType.NORMAL);
              CURRENT_ACTION = eAction.GET_DEFAULT;
          }
            else
              Program.printLog("Необходимо активировать сервисный режим", (int)Program.eLogMessageType.WARNING);
        }

        private void сохранитьЗаводскиеНастройкиToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Queues SET_DEFAULT directly, with no service-mode check here.
            Program.printLog("Сохранение текущих параметров в заводские настройки", (int)Program.eLogMessageType.NORMAL);
            CURRENT_ACTION = eAction.SET_DEFAULT;
        }

        private void button1_Click_1(object sender, EventArgs e)
        {

            if (((Program.hDgsConfig.Config_State & 0x80) >> 7) == 1)
                {
                Program.printLog("Запись аппаратной версии датчика", (int)Program.eLogMessageType.NORMAL);
                // Commas are removed before parsing, so "1,05" becomes "105" and is sent as 105.
                // "70000" or "1.05" fail TryParse and nothing is queued. The WRITE_HW case parses
                // the same HWver string again.
                HWver = tbHWdat.Text.Replace(",", "");
                ushort hw;
                if (!UInt16.TryParse(HWver, out hw))
                {
                    Program.printLog("Некорректная аппаратная версия: " + tbHWdat.Text, (int)Program.eLogMessageType.ERROR);
                    return;
                }
                CURRENT_ACTION = eAction.WRITE_HW;
                // The editor controls are hidden after a valid entry; label_hwdat_DoubleClick
                // shows them again.
                tbHWdat.Visible = false;
                button1.Visible = false;
            }
            else
              Program.printLog("Необходимо активировать сервисный режим", (int)Program.eLogMessageType.WARNING);
            
        }

        private void label_hwdat_DoubleClick(object sender, EventArgs e)
        {
            tbHWdat.Visible = true;
            button1.Visible = true;
        }

        private void обДToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void нКПРToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void help_button_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "help.chm");
        }

        private void groupBox_Unit_Enter(object sender, EventArgs e)
        {

        }

        private void label27_Click(object sender, EventArgs e)
        {
            // Shows the step names that the calibration cases have appended to counter_debug.
            label27.Text = counter_debug;
        }

        private void label26_Click(object sender, EventArgs e)
        {
            label27.Text = "Тестирование и отладка";
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }


        private void button2_Click(object sender, EventArgs e)
        {
            // The unit and range values are read from the controls here. For example, nudDiscret =
            // 1 and nudRange = 25.5 give top_range_mod2 = 10¹ × 25.5 = 255. The double-to-UInt16
            // cast truncates any remaining fraction.
            numUD_Range_mass_unit.DecimalPlaces = (int)num_DiskretMG.Value;
            lockInterface(true);
            if (rbVol.Checked == true)
            {
                // rbVol selects the volume-fraction unit; anything else selects %НКПР.
                number_mod2_unit = (byte)Utils.eUnitsDGS.Об_Д;
                Program.printLog("Применение ед. измерения: объемные доли", (int)Program.eLogMessageType.NORMAL);
                CURRENT_ACTION = eAction.UNIT_MOD2;
            }
            else
            {
                number_mod2_unit = (byte)Utils.eUnitsDGS.НКПР;
                Program.printLog("Применение ед. измерения: %НКПР", (int)Program.eLogMessageType.NORMAL);
                CURRENT_ACTION = eAction.UNIT_MOD2;
            }
                discret_mod2 = (byte)nudDiscret.Value;
                top_range_mod2 = (UInt16)(Math.Pow(10, (double)nudDiscret.Value) * (double)nudRange.Value);
            
        }

        private void rbLel_CheckedChanged(object sender, EventArgs e)
        { 
            l_mod2_unit.Text = "%НКПР";
        }

        private void rbVol_CheckedChanged(object sender, EventArgs e)
        {
            l_mod2_unit.Text = "%Об. д.";
        }

        private void nudDiscret_ValueChanged(object sender, EventArgs e)
        {
            // nudRange allows as many decimals as the chosen discreteness, so with 2 a range of
            // 1.25 becomes top_range_mod2 = 125 in button2_Click.
            nudRange.DecimalPlaces = (int)nudDiscret.Value;
        }

        private void TestVersion()
        {
            short[] data1 = new short[2];
            short reg1;
            short byte1;
            // Oldmode is cleared first, so it ends true only if one of the checks below matches.
            // Nothing is probed when the saved port name is "NONE" or the port fails to open.
            Oldmode = false;
            if (Properties.Settings.Default.COM_NAME != "NONE")
            if (openOldModePort())
            {
                 reg1=make_reg_mod2_old();
                 // Reads one value at 0 from the saved device address. The low byte is compared
                 // with the packed port settings from make_reg_mod2_old.
                 mb.SendFc3(Properties.Settings.Default.COM_ADDRESS, 0, 1,ref data1, 3, "Baud");
                                          byte1=(short)(data1[0] & 0x00FF);

                 if (byte1 == reg1)
                   { 
                       Program.TypeDGS = Program.typesDGS.DGS_mod2_old;
                       Oldmode = true;  
                   }
               // Checked after the mod2 test, so a reply of exactly 2101 selects DGS_mod1_old even
               // if the low byte also matched. The port is closed only on the branch that opened
               // it.
               if (data1[0]==2101)
                    { Program.TypeDGS = Program.typesDGS.DGS_mod1_old;
                    Oldmode = true;}           
                     mb.Close();
            }
        }
        /// <summary>
        /// Opens mb with the saved port settings, for TestVersion and OldMode.
        /// </summary>
        public bool openOldModePort()
        {
            // Port settings come from the saved application settings. Enum.Parse throws
            // ArgumentException if the stored parity or stop-bit text is not a member name of the
            // enum.
            return mb.Open(Properties.Settings.Default.COM_NAME, (int)Properties.Settings.Default.COM_SPEED, Properties.Settings.Default.COM_DATABIT,
            (System.IO.Ports.Parity)(Enum.Parse(typeof(System.IO.Ports.Parity), Properties.Settings.Default.COM_PARITY)),
            (System.IO.Ports.StopBits)(Enum.Parse(typeof(System.IO.Ports.StopBits), Properties.Settings.Default.COM_STOPBIT)), 500, 500);
        }

        /// <summary>
        /// Packs the open port's settings into one value: baud index from bit 0, parity index
        /// shifted left by 4, bit 6 for one stop bit, bit 7 for two. For example, baud index 3,
        /// parity index 2 and StopBits.One give 3 | 0x20 | 0x40 = 0x63. TestVersion compares the
        /// result with the low byte of the device reply.
        /// </summary>
        private short make_reg_mod2_old()
        {
        short temp = 0;
                // A baud rate missing from velvemex_array_baud leaves bits 0–3 at 0, the same as
                // index 0.
                for (int i = 0; i < velvemex_array_baud.Length; i++)
                {
                    if (velvemex_array_baud[i] == mb.sp.BaudRate)
                    {
                        temp |= (short)i;
                        break;
                    }
                }
                for (int j=0;j<velvemex_array_parity.Length;j++)
                   {
                        if (velvemex_array_parity[j]==mb.sp.Parity)
                        {
                            temp |= (short)(j<<4);
                            break;
                        }
                    }
                // Other stop-bit settings (None, OnePointFive) leave bits 6 and 7 clear.
                if (mb.sp.StopBits == System.IO.Ports.StopBits.One) temp|=1 << 6;
                if (mb.sp.StopBits == System.IO.Ports.StopBits.Two) temp|=1 << 7;
         return temp;
        
        }
        
        private void numUD_Range_mass_unit_Click(object sender, EventArgs e)
        {

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
