/*
 * Runs one serial-port programming session with a radio: it either reads the channel table and
 * radio settings into an AppDatas, or writes them from one. DoIt calls HandShake, which trades
 * fixed greetings and a password, then hands over to Read or Write. All three are polling loops
 * driven by the shared step field: each sends one packet, waits for the reply, then moves on. A
 * System.Timers.Timer counts timeForRetry down on its own thread and sets flagRetry, which every
 * loop checks to resend its last packet or give up. The helpers convert frequencies, tones and
 * channel flags between display strings and the BCD bytes of each 16-byte block.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;

namespace MELLATIA
{
    public class ProgramTools
    {
        /// <summary>
        /// Set to HANDSHAKE_1 by DoIt and moved on by HandShake, Read and Write; HandShake leaves
        /// it on the step where the transfer loop starts.
        /// </summary>
        public PROGRAM_STEP step;
        private SerialPort port;
        private PROGRAM_TYPE programType;
        private bool flagModifyPwd = false;
        /// <summary>
        /// Cleared when a loop finishes, when the handshake reply does not match, or when retries
        /// run out; a successful HandShake leaves it set so Read or Write can keep looping.
        /// </summary>
        public bool flagProgramming; // 是否正在编程
        /// <summary>
        /// Written by the timer thread and read by the polling loops; while true, a loop resends
        /// its last packet instead of running its current step.
        /// </summary>
        private bool flagRetry;    // 是否要求重新发送指令 //
        /// <summary>
        /// ResetOverTime sets 3 and each timeout takes one off before testing, so 3 becomes 2 and 1
        /// (two resends), and reaching 0 ends the session with FAILURE.
        /// </summary>
        private int timesOfRetry;  // 重传次数 //
        /// <summary>
        /// Counted in 100 ms timer ticks: ResetOverTime sets 10, about one second for a reply, and
        /// a resend sets 5, about half a second.
        /// </summary>
        private int timeForRetry;   // 重发指令时间 //
        private System.Timers.Timer timerOverTime;  //超时定时器 //
        /// <summary>
        /// Every read lands at offset 0, so byte 0 is always the first byte of the latest reply.
        /// </summary>
        private byte[] rxBuffer = new byte[1024];//接收缓存
        /// <summary>
        /// Used by Write as scratch space: SetFreqImf_StrToHex and SetChannelCFG_StrToHex each fill
        /// its first eight bytes, which are then copied into the outgoing packet.
        /// </summary>
        private byte[] txBuffer = new byte[1024];//发送缓存
        private string pwd;     // 密码 //
        /// <summary>
        /// Written to block 0x0160 only when flagModifyPwd is set.
        /// </summary>
        private string newPwd;  // 新密码 
        /// <summary>
        /// Read fills a fresh instance and Write sends the one the caller passed in.
        /// </summary>
        public AppDatas data;
        private Display disData;
        /// <summary>
        /// For WRITE the caller's AppDatas is kept; any other type gets an empty one for Read to
        /// fill. The timer starts here but stays idle until the first ResetOverTime, because ticks
        /// count down only while timeForRetry is above zero.
        /// </summary>
        public ProgramTools(SerialPort port, PROGRAM_TYPE type, AppDatas dat, string pwd, string newPwd, bool flagModifyPwd)
        {
            programType = type;
            this.port = port;
            this.flagModifyPwd = flagModifyPwd;
            this.pwd = pwd;
            this.newPwd = newPwd;
            if (type == PROGRAM_TYPE.WRITE)
            {
                data = dat;
            }
            else
            {
                data = new AppDatas();
            }

            TimerInit();
        }
        /// <summary>
        /// Sets type WRITE_IMG and keeps the Display; data is left unset.
        /// </summary>
        public ProgramTools(SerialPort port, Display dat)
        {
            programType = PROGRAM_TYPE.WRITE_IMG;
            this.port = port;
            this.disData = dat;
            TimerInit();
        }
        /// <summary>
        /// AutoReset keeps the timer firing every 100 ms for the whole session, so the countdown in
        /// the Elapsed handler advances without being re-armed.
        /// </summary>
        private void TimerInit()
        {
            timerOverTime = new System.Timers.Timer();
            timerOverTime.Interval = 100;
            timerOverTime.Elapsed += new System.Timers.ElapsedEventHandler(this.TimerOverTime_Elapsed);
            timerOverTime.AutoReset = true;
            timerOverTime.Enabled = true;
        }
        /// <summary>
        /// Runs on a thread-pool thread. Because it counts down only while the value is positive,
        /// flagRetry is set exactly once, on the tick that reaches 0, and the counter then stays at
        /// 0 until a loop refills it.
        /// </summary>
        private void TimerOverTime_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (timeForRetry > 0)
            {
                timeForRetry--;
                if (timeForRetry == 0)
                {
                    flagRetry = true;   // 连接超时 //
                }
            }
        }
        /// <summary>
        /// Called after each packet sent and each valid reply. Stopping before refilling restarts
        /// the 100 ms interval on Start, so the new window gets its full ten ticks and all three
        /// attempts.
        /// </summary>
        private void ResetOverTime()
        {
            timerOverTime.Stop();
            timeForRetry = 10;
            timesOfRetry = 3;
            flagRetry = false;
            timerOverTime.Start();
        }
        /// <summary>
        /// HandShake leaves step on READ_1 or WRITE_1, which Read and Write start from. A PWD_ERROR
        /// from the handshake is handed on to the caller.
        /// </summary>
        public PROGRAM_RESULT DoIt()
        {
            // Only READ and WRITE have a transfer branch. Any other type, a failed handshake or a
            // failed transfer falls through to the final Stop and returns FAILURE.
            flagProgramming = true;
            step = PROGRAM_STEP.HANDSHAKE_1;
            PROGRAM_RESULT result = HandShake();
            if (result == PROGRAM_RESULT.PWD_ERROR)
                return result;
            if (result == PROGRAM_RESULT.SUCCESS)
            {

                if (programType == PROGRAM_TYPE.READ)  // 读 //
                {
                    if (Read() == PROGRAM_RESULT.SUCCESS)
                    {
                        return PROGRAM_RESULT.SUCCESS;
                    }
                }
                else if (programType == PROGRAM_TYPE.WRITE)    // 写 //
                {
                    if (Write() == PROGRAM_RESULT.SUCCESS)
                    {
                        return PROGRAM_RESULT.SUCCESS;
                    }
                }
            }
            // Also stops the timer on paths that return without stopping it, such as a handshake
            // reply that does not match.
            timerOverTime.Stop();
            return PROGRAM_RESULT.FAILURE;
        }
        private PROGRAM_RESULT HandShake()
        {
            // Holds the last packet sent; the timeout branch resends it, so a step that only waits
            // (such as HANDSHAKE_5) repeats the packet written before it.
            byte[] txData = new byte[1];
            // Polls BytesToRead in a tight loop; each pass either advances one step, waits for
            // more bytes, or handles a timeout.
            while (flagProgramming)
            {
                if (!flagRetry)  // 如果不要求重传 //
                {
                    switch (step)
                    {
                        case PROGRAM_STEP.HANDSHAKE_1:
                            txData = System.Text.Encoding.ASCII.GetBytes(".Program");
                            port.Write(txData, 0, txData.Length);
                            ResetOverTime();
                            step = PROGRAM_STEP.HANDSHAKE_4;
                            break;
                        case PROGRAM_STEP.HANDSHAKE_4:
                            // A byte other than 0x06 is used up and ignored and the step stays the
                            // same, so only a timer resend moves things on.
                            if (!(port.BytesToRead < 1))
                            {
                                port.Read(rxBuffer, 0, 1);
                                if (rxBuffer[0] == 0x06)
                                {
                                    txData = new byte[1];
                                    txData[0] = 0x20;
                                    port.Write(txData, 0, txData.Length);
                                    ResetOverTime();
                                    step = PROGRAM_STEP.HANDSHAKE_5;
                                }
                            }
                            break;
                        case PROGRAM_STEP.HANDSHAKE_5:
                            // Waits until at least seven bytes, the length of "P_QY_V8", are
                            // waiting, then compares them byte by byte; any mismatch ends the
                            // session at once with no retry.
                            byte[] relText = System.Text.Encoding.ASCII.GetBytes("P_QY_V8");
                            if (!(port.BytesToRead < relText.Length))
                            {
                                port.Read(rxBuffer, 0, relText.Length);
                                for (int i = 0; i < relText.Length; i++)
                                {
                                    if (rxBuffer[i] != relText[i])
                                    {
                                        flagProgramming = false;
                                        return PROGRAM_RESULT.FAILURE;
                                    }
                                }
                                txData = new byte[1];
                                txData[0] = 0x06;
                                port.Write(txData, 0, txData.Length);
                                ResetOverTime();
                                step = PROGRAM_STEP.HANDSHAKE_6;
                            }
                            break;

                        case PROGRAM_STEP.HANDSHAKE_6:
                            if (!(port.BytesToRead < 1))
                            {
                                port.Read(rxBuffer, 0, 1);
                                if (rxBuffer[0] == 0x06)
                                {
                                    ResetOverTime();
                                    // The password goes out as six bytes padded with 0xFF: "1234"
                                    // is sent as '1','2','3','4',0xFF,0xFF, and an empty password
                                    // as six 0xFF bytes.
                                    txData = new byte[6]{ 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                                    if (pwd != "")
                                    {
                                        byte[] pwdData = System.Text.Encoding.ASCII.GetBytes(pwd);
                                        for (int i = 0; i < pwdData.Length; i++)
                                        {
                                            txData[i] = pwdData[i];
                                        }
                                    }
                                    
                                    port.Write(txData, 0, txData.Length);
                                    step = PROGRAM_STEP.CHECKPWD;
                                }
                            }
                            break;
                        case PROGRAM_STEP.CHECKPWD:
                            if (!(port.BytesToRead < 1))
                            {
                                port.Read(rxBuffer, 0, 1);
                                // 0x4F accepts the password and picks the next step from
                                // programType, so any type other than READ goes on to WRITE_1. Any
                                // other byte stops the timer and returns PWD_ERROR without
                                // retrying.
                                if (rxBuffer[0] == 0x4F)
                                {
                                    ResetOverTime();
                                    if (programType == PROGRAM_TYPE.READ)
                                    {
                                        step = PROGRAM_STEP.READ_1;
                                    }
                                    else
                                    {
                                        step = PROGRAM_STEP.WRITE_1;
                                    }
                                    return PROGRAM_RESULT.SUCCESS;
                                }
                                timerOverTime.Stop();
                                return PROGRAM_RESULT.PWD_ERROR;
                            }
                            break;
                    }
                }
                else
                {
                    // On timeout the counter drops before the test, so a session gets two resends
                    // after the first send before it fails.
                    timesOfRetry--;
                    if (timesOfRetry > 0)
                    {
                        flagRetry = false;
                        timeForRetry = 5;
                        port.Write(txData, 0, txData.Length);
                    }
                    else
                    {
                        timerOverTime.Stop();
                        flagProgramming = false;
                        return PROGRAM_RESULT.FAILURE;
                    }
                }

            }
            return PROGRAM_RESULT.FAILURE;
        }
        private PROGRAM_RESULT Read()
        {
            // Goes from 0x0000 in steps of 16: 0x0000 to 0x00F0 are the 16 channel blocks, with
            // chNum equal to chAddress / 16, and 0x0100 is the radio settings block.
            UInt16 chAddress = 0;// 频道地址
            int chNum = 0;     // 当前读取的频道号 //
            byte[] txData = new byte[1]; //发送缓存
            while (flagProgramming)
            {
                if (!flagRetry)  // 如果不要求重传 //
                {
                    switch (step)
                    {
                        case PROGRAM_STEP.READ_1:       // 读频道的频率及字参数 //
                            // The address is sent high byte first; for chAddress 0x0030 the
                            // request is {0x52, 0x00, 0x30, 0x10}.
                            txData = new byte[4] { 0x52, (byte)(chAddress >> 8), (byte)(chAddress), 0x10 };  // 读数据
                            port.Write(txData, 0, txData.Length);
                            ResetOverTime();
                            step = PROGRAM_STEP.READ_2;
                            break;
                        case PROGRAM_STEP.READ_2:       // 读频道的频率及字参数 //
                            // Waits for a 4-byte header plus 16 data bytes, then reads everything
                            // waiting. If the first byte is not 0x57 the bytes are dropped and the
                            // step stays READ_2, so the timer resends the request.
                            if (!(port.BytesToRead < 20))
                            {
                                port.Read(rxBuffer, 0, port.BytesToRead);
                                if (rxBuffer[0] == 0x57)
                                {
                                    if (chAddress >= 0x0000 && chAddress < 0x0100)
                                    {
                                        // Channel block layout: bytes 4-7 receive frequency, 8-11
                                        // transmit frequency, 12-13 receive tone, 14-15 transmit
                                        // tone, 16 flags, 17 Fhss; Write builds the same layout.
                                        GetFreqImf_HexToStr(rxBuffer, chNum);
                                        byte[] upper = new byte[] { rxBuffer[12], rxBuffer[13] };
                                        byte[] lower = new byte[] { rxBuffer[14], rxBuffer[15] };
                                        byte tmpByte;
                                        // 0xA0 in byte 12 marks a break code instead of tones:
                                        // both tones become "OFF" and bytes 13-15 form a 24-bit
                                        // value written as six hex digits, so 0x12, 0x34, 0x0A
                                        // gives "12340A".
                                        if (rxBuffer[12] == 0xA0)
                                        {
                                            data.Chanlist[chNum].RxCtsDcs = "OFF";
                                            data.Chanlist[chNum].TxCtsDcs = "OFF";
                                            int tmpInt = rxBuffer[13];
                                            tmpInt <<= 8;
                                            tmpInt |= rxBuffer[14];
                                            tmpInt <<= 8;
                                            tmpInt |= rxBuffer[15];
                                            data.Chanlist[chNum].BreakCode = tmpInt.ToString("X6").PadLeft(6,'0');

                                        }
                                        else
                                        {
                                            // The tone family comes from bit 7 of each second
                                            // byte. An unset tone (0xFF, 0xFF) has bit 7 set, goes
                                            // to CaculateCDCSS_HexToStr and comes back as "OFF".
                                            if (GetTypeOfSubaudio_HexToStr(upper[1]) == SUBAUDIO_TYPE.CTCSS)
                                            {
                                                data.Chanlist[chNum].RxCtsDcs = CaculateCTCSS_HexToStr(upper);
                                            }
                                            else
                                            {
                                                data.Chanlist[chNum].RxCtsDcs = CaculateCDCSS_HexToStr(upper);
                                            }
                                            if (GetTypeOfSubaudio_HexToStr(lower[1]) == SUBAUDIO_TYPE.CTCSS)
                                            {
                                                data.Chanlist[chNum].TxCtsDcs = CaculateCTCSS_HexToStr(lower);
                                            }
                                            else
                                            {
                                                data.Chanlist[chNum].TxCtsDcs = CaculateCDCSS_HexToStr(lower);
                                            }
                                        }
                                        tmpByte = rxBuffer[16];
                                        // Flags byte 0x0B (binary 1011) gives TxPower 2, Bandwide
                                        // 1 and BusyLock 1.
                                        data.Chanlist[chNum].TxPower = (tmpByte & 0x0C) >> 2;
                                        data.Chanlist[chNum].Bandwide = (tmpByte & 0x02) >> 1;
                                        data.Chanlist[chNum].BusyLock = (tmpByte & 0x01);

                                        // An unset Fhss byte of 0xFF is stored as 0.
                                        if (rxBuffer[17] == 0xff)
                                        {
                                            data.Chanlist[chNum].Fhss = 0;
                                        }
                                        else
                                        {
                                            data.Chanlist[chNum].Fhss = rxBuffer[17];
                                        }

                                        chNum++;
                                    }
                                    else if (chAddress == 0x0100)  // 电台的工作参数 //
                                    {
                                        // These are the same offsets Write fills for block 0x0100.
                                        data.Sql = rxBuffer[4];
                                        data.Tot = rxBuffer[5];
                                        data.Voice = rxBuffer[6];
                                        data.SaveMode = rxBuffer[9];
                                        data.Beep = rxBuffer[10];
                                        data.Compand = rxBuffer[14];
                                    }
                                    // Each block is acknowledged with 0x06, and READ_3 then waits
                                    // for the device's own 0x06 before asking for the next block.
                                    txData = new byte[1] { 0x06 }; // 应答 //
                                    port.Write(txData, 0, 1);
                                    ResetOverTime();
                                    step = PROGRAM_STEP.READ_3;
                                }
                            }
                            break;
                        case PROGRAM_STEP.READ_3:          // 读取应答 //
                            if (!(port.BytesToRead < 1))
                            {
                                port.Read(rxBuffer, 0, 1);
                                if (rxBuffer[0] == 0x06)
                                {
                                    // From 0x00F0 the address moves to 0x0100, so the settings
                                    // block is read next. After its acknowledgement the else
                                    // branch sends 0x45, stops the timer and finishes, giving 17
                                    // blocks in all.
                                    if (chAddress < 0x0100)
                                    {
                                        chAddress += 16;
                                        ResetOverTime();
                                        step = PROGRAM_STEP.READ_1;
                                    }
                                    else
                                    {
                                        txData = new byte[1] { 0x45 };  // 数据传输完毕
                                        port.Write(txData, 0, 1);
                                        timerOverTime.Stop();
                                        flagProgramming = false;
                                        return PROGRAM_RESULT.SUCCESS;
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    timesOfRetry--;
                    if (timesOfRetry > 0)
                    {
                        flagRetry = false;
                        timeForRetry = 5;
                        port.Write(txData, 0, txData.Length);
                    }
                    else
                    {
                        timerOverTime.Stop();
                        flagProgramming = false;
                        return PROGRAM_RESULT.FAILURE;
                    }
                }

            }
            return PROGRAM_RESULT.FAILURE;
        }
        private PROGRAM_RESULT Write()
        {
            // Same block scheme as Read, plus block 0x0160 for the new password.
            UInt16 chAddress = 0;// 频道地址
            int chNum = 0;     // 当前写入的频道号 //
            byte[] txData = new byte[1]; //发送缓存
            while (flagProgramming)
            {
                if (!flagRetry)  // 如果不要求重传 //
                {
                    switch (step)
                    {
                        case PROGRAM_STEP.WRITE_1:       // 写频道的频率及字参数 //
                            // Packet template: a 0x57 header, two address bytes filled in below,
                            // 0x10, then sixteen 0xFF data bytes; any byte not set by the branches
                            // below goes out as 0xFF.
                            txData = new byte[20] { 0x57, 0x00, 0x00, 0x10
                                               , 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff
                                               , 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff};
                            // 写频道数据相关 //
                            if (chAddress >= 0x0000 && chAddress < 0x0100)
                            {
                                // A channel with no receive frequency is sent as all 0xFF. When it
                                // has one, an empty TxFreq (a receive-only channel) is sent as 0xFF.
                                if (data.Chanlist[chNum].RxFreq != "" && data.Chanlist[chNum].RxFreq != null)    // 如果读取参数不为空
                                {
                                    // Packet bytes 4-11 take both frequencies and 12-19 take the
                                    // tones, flags and Fhss, the layout Read decodes.
                                    SetFreqImf_StrToHex(data.Chanlist[chNum].RxFreq, data.Chanlist[chNum].TxFreq,txBuffer);
                                    for (int i = 0; i < 8; i++)
                                    {
                                        txData[i + 4] = txBuffer[i];
                                    }
                                    SetChannelCFG_StrToHex(data.Chanlist[chNum], txBuffer);
                                    for (int i = 0; i < 8; i++)
                                    {
                                        txData[i + 4 + 8] = txBuffer[i];
                                    }
                                }
                                // Advanced for empty channels too, so chNum stays equal to chAddress
                                // / 16.
                                chNum++;
                            }
                                // 电台参数相关 //
                            else if (chAddress == 0x0100)
                            {
                                // In the settings block bytes 7, 8 and 11 are zeroed and byte 12
                                // is 0x04, while bytes 13 and 15-19 stay 0xFF.
                                txData[4] = (byte)(data.Sql);
                                txData[5] = (byte)(data.Tot);
                                txData[6] = (byte)(data.Voice);
                                txData[7] = 0x00;
                                txData[8] = 0x00;
                                txData[9] = (byte)(data.SaveMode);
                                txData[10] = (byte)data.Beep;
                                txData[11] = 0x00;
                                txData[12] = 0x04;     // 设置为语音对讲 //
                                txData[14] = (byte)(data.Compand); // 压扩 //
                            }
                                // 改密码 //
                            else if (chAddress == 0x0160)
                            {
                                // The ASCII new password is copied from byte 4 onward; an empty
                                // one leaves the data bytes at 0xFF.
                                if (newPwd != "")
                                {
                                    byte[] pwdData = System.Text.Encoding.ASCII.GetBytes(newPwd);
                                    for (int i = 0; i < pwdData.Length; i++)
                                    {
                                        txData[i + 4] = pwdData[i];
                                    }
                                }
                            }
                            // 写参数 //
                            txData[1] = (byte)(chAddress >> 8);
                            txData[2] = (byte)(chAddress);
                            // The address bytes are set after the branches so all of them share
                            // it; 0x0160 goes out as 0x01, 0x60.
                            port.Write(txData, 0, txData.Length);
                            ResetOverTime();
                            step = PROGRAM_STEP.WRITE_2;
                            break;
                        case PROGRAM_STEP.WRITE_2:
                            if (!(port.BytesToRead < 1))
                            {
                                port.Read(rxBuffer, 0, 1);
                                // Only 0x06 advances; any other byte is dropped and the timer
                                // later resends the same block from txData.
                                if (rxBuffer[0] == 0x06)
                                {
                                    if (chAddress < 0x0100)
                                    {
                                        chAddress += 16;
                                        ResetOverTime();
                                        step = PROGRAM_STEP.WRITE_1;
                                    }
                                    else
                                    {
                                        // The flag is cleared before jumping to 0x0160, so the
                                        // acknowledgement for the password block takes the else
                                        // branch and sends 0x45. The order is 16 channel blocks,
                                        // the settings block, then the optional password block.
                                        if (flagModifyPwd)
                                        {
                                            flagModifyPwd = false;
                                            chAddress = 0x0160;
                                            ResetOverTime();
                                            step = PROGRAM_STEP.WRITE_1;
                                        }
                                        else
                                        {
                                            txData = new byte[1] { 0x45 };  // 数据传输完毕
                                            port.Write(txData, 0, 1);
                                            timerOverTime.Stop();
                                            flagProgramming = false;
                                            return PROGRAM_RESULT.SUCCESS;
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    timesOfRetry--;
                    if (timesOfRetry > 0)
                    {
                        flagRetry = false;
                        timeForRetry = 5;
                        port.Write(txData, 0, txData.Length);
                    }
                    else
                    {
                        timerOverTime.Stop();
                        flagProgramming = false;
                        return PROGRAM_RESULT.FAILURE;
                    }
                }

            }
            return PROGRAM_RESULT.FAILURE;
        }
        //////////////////////////////// 功能区 //////////////////////////////// 

        /// <summary> 频道信息字符串转换成写入数据 </summary>
        private void SetFreqImf_StrToHex(string strRxFreqDat, string strTxFreqDat, byte[] data)
        {
            // Fills eight bytes: receive frequency in 0..3 and transmit frequency in 4..7, each as
            // CaculateFreq_StrToHex returns it; an empty transmit frequency stays 0xFF, as Read
            // turns 0xFF back into null.
            if (strRxFreqDat != null && strRxFreqDat != "")
            {
                byte[] rxFrequency = CaculateFreq_StrToHex(strRxFreqDat);
                byte[] txFrequency = string.IsNullOrEmpty(strTxFreqDat) ? new byte[4] { 0xff, 0xff, 0xff, 0xff } : CaculateFreq_StrToHex(strTxFreqDat);
                for (int i = 0; i < 4; i++)
                {
                    data[i] = rxFrequency[i];
                    data[i + 4] = txFrequency[i];
                }

            }
            else
            {
                // With no receive frequency, all eight bytes stay 0xFF.
                for (int i = 0; i < 8; i++)
                {
                    data[i] = 0xff;
                }
            }

        }
        /// <summary>
        /// Starts from eight 0xFF bytes. Bytes 0-3 get the tones when BreakCode is empty, otherwise
        /// 0xA0 and the code's first six characters read as hex digits from an uppercase table;
        /// byte 4 gets the flags, byte 5 Fhss, and bytes 6-7 stay 0xFF. "12340A" becomes 0x12340A
        /// and then 0xA0, 0x12, 0x34, 0x0A.
        /// </summary>
        private void SetChannelCFG_StrToHex(CHInfoData chData, byte[] data)
        {
            // 设置为默认值 //

            for (int i = 0; i < 8; i++)
            {
                data[i] = 0xff;
            }
            if (chData.BreakCode == "")
            {
                byte[] rxSubAudio = CaculateSubaudio_StrToHex(chData.RxCtsDcs);
                byte[] txSubAudio = CaculateSubaudio_StrToHex(chData.TxCtsDcs);
                data[0] = rxSubAudio[0];
                data[1] = rxSubAudio[1];
                data[2] = txSubAudio[0];
                data[3] = txSubAudio[1];
            }
            else
            {
                string str = "0123456789ABCDEF";
                int dat = 0;
                for (int i = 0; i < 6; i++)
                {
                    dat <<= 4;
                    dat |= str.IndexOf(chData.BreakCode[i]);
                }
                data[0] = 0xA0;
                data[1] = (byte)(dat >> 16);
                data[2] = (byte)(dat >> 8);
                data[3] = (byte)(dat);
            }
            data[4] = 0;
            // Each value is masked into its own bits, so one out of range is cut off: TxPower 4
            // gives (16 & 0x0C) = 0. TxPower 2, Bandwide 1 and BusyLock 1 give 0x08 | 0x02 | 0x01
            // = 0x0B.
            data[4] |= (byte)((chData.TxPower << 2) & 0x0C);
            data[4] |= (byte)((chData.Bandwide << 1) & 0x02);
            data[4] |= (byte)(chData.BusyLock & 0x01);
            data[5] = (byte)(chData.Fhss);
        }

        /// <summary> 计算频率 字符串=>十六进制</summary>
        private byte[] CaculateFreq_StrToHex(string strDat)
        {
            // Removes the character at index 3, so the string needs three digits before the dot.
            // "446.0125" becomes 4460125, which is split two decimal digits at a time from the low
            // end into BCD bytes {0x25, 0x01, 0x46, 0x04}.
            byte[] dat = new byte[4];
            int dat_int = int.Parse(strDat.Remove(3, 1));
            for (int i = 0; i < 4; i++)    // 十进制转为十六进制 //
            {
                int tmp = dat_int % 100;
                dat_int /= 100;
                dat[i] = (byte)((tmp / 10) << 4 | tmp % 10);
            }
            return dat;
        }
        /// <summary> 计算 亚音 字符串=>十六进制</summary>
        private byte[] CaculateSubaudio_StrToHex(string strDat)
        {
            byte[] subaudio = new byte[2];

            if ('D' == strDat[0])   // 亚音为数字亚音 //
            {
                if ('N' == strDat[4])  // 反码 //
                {
                    subaudio[1] = (byte)(int.Parse(strDat[1].ToString()) | 0x80);
                    subaudio[0] = (byte)((int.Parse(strDat[2].ToString()) << 4) | (int.Parse(strDat[3].ToString())));
                }
                else                  // 正码 //
                {
                    subaudio[1] = (byte)(int.Parse(strDat[1].ToString()) | 0xC0);
                    subaudio[0] = (byte)((int.Parse(strDat[2].ToString()) << 4) | (int.Parse(strDat[3].ToString())));
                }
            }
            else
            {
                if (strDat != "OFF")
                {
                    // Drops the second-to-last character, so this assumes exactly one digit after
                    // the dot.
                    int len = strDat.Length - 2;
                    strDat = strDat.Remove(len, 1);//<--- Remove period 
                    UInt16 dat = UInt16.Parse(strDat);
                    byte[] datSubaudio = new byte[4];

                    for (int i = 0; i < 4; i++)
                    {
                        datSubaudio[i] = (byte)(dat % 10);
                        dat = (UInt16)(dat / 10);
                    }
                    subaudio[0] = (byte)((datSubaudio[1] << 4) | (datSubaudio[0]));
                    subaudio[1] = (byte)((datSubaudio[3] << 4) | (datSubaudio[2]));
                }
                else
                {
                    subaudio[0] = 0xff;
                    subaudio[1] = 0xff;
                }
            }

            return subaudio;
        }
        /// <summary> 计算 信道字 字符串=>十六进制</summary>
        private byte CaculateChannelCFG_StrToHex(int[] strDatas)
        {
            // Starts at 0xFF and clears bits for zero entries: [0] clears bit 0, [1] bit 1, [2]
            // bits 2-3 (bit 2 only when it is non-zero), [3] bit 4 and [4] bit 6. All zeros give
            // 0xA0, and all non-zeros give 0xFB.
            byte CFG = 0xff;
            if (strDatas[0] == 0)
            {
                CFG &= 0xFE;
            }
            if (strDatas[1] == 0)
            {
                CFG &= 0xFD;
            }
            if (strDatas[2] == 0)
            {
                CFG &= 0xF3;
            }
            else
            {
                CFG &= 0xFB;
            }
            if (strDatas[3] == 0)
            {
                CFG &= 0xEF;
            }
            if (strDatas[4] == 0)
            {
                CFG &= 0xBF;
            }
            return CFG;
        }
        /// <summary> 从dat中获取发射接收频率，并转换为string，保存到相应回调数据中 </summary>
        private void GetFreqImf_HexToStr(byte[] dat, int chNum)
        {
            // Copies the bytes into new arrays, because CaculateFreq_HexToStr overwrites its input
            // in place and rxBuffer must stay intact for the tone bytes read after this.
            byte[] rxFrequency = new byte[] { dat[4], dat[5], dat[6], dat[7] };
            byte[] txFrequency = new byte[] { dat[8], dat[9], dat[10], dat[11] };

            data.Chanlist[chNum].RxFreq = CaculateFreq_HexToStr(rxFrequency);
            data.Chanlist[chNum].TxFreq = CaculateFreq_HexToStr(txFrequency);
        }

        /// <summary> 计算 频率 十六进制=>字符串 </summary>
        private string CaculateFreq_HexToStr(byte[] dat)
        {

            // Each BCD byte is turned into its decimal value in place, then the pairs are joined
            // from byte 3 down: {0x25, 0x01, 0x46, 0x04} gives 4, 446, 44601, 4460125, then
            // "446.0125". Only byte 0 is checked for 0xFF, and that case returns null, which Write
            // turns back into 0xFF.
            int dat_int = 0;
            if (dat[0] != 0xff)
            {
                for (int i = 0; i < 4; i++)
                {
                    dat[i] = (byte)((((dat[i] >> 4) & 0x0f) * 10) + (dat[i] & 0x0f));
                }
                for (int i = 3; i >= 0; i--)
                {
                    dat_int *= 100;
                    dat_int += dat[i];
                }
                return dat_int.ToString().Insert(3, ".");
            }
            else
            {
                return null;
            }

        }
        /// <summary> 计算 CTCSS 十六进制=>字符串 </summary>
        private string CaculateCTCSS_HexToStr(byte[] dat)
        {
            // Either byte equal to 0xFF means "OFF". Otherwise the four BCD digits form one number
            // with one decimal place: {0x85, 0x08} gives 885, then "88.5", and {0x30, 0x12} gives
            // 1230, then "123.0".
            int tmpInt = 0;
            if (dat[1] != 0xff && dat[0] != 0xff)
            {
                string strDat;
                UInt16 tmpThu = (UInt16)((dat[1] >> 4) * 1000);
                UInt16 tmpHun = (UInt16)((dat[1] & 0x0F) * 100);
                UInt16 tmpTen = (UInt16)((dat[0] >> 4) * 10);
                UInt16 tmpOne = (UInt16)(dat[0] & 0x0F);
                tmpInt = tmpThu + tmpHun + tmpTen + tmpOne;
                if (tmpInt < 1000)
                    strDat = tmpInt.ToString().Insert(2, ".");
                else
                    strDat = tmpInt.ToString().Insert(3, ".");
                return strDat;
            }
            else
            {
                return "OFF";
            }
        }
        /// <summary> 计算 CDCSS 十六进制=>字符串 </summary>
        private string CaculateCDCSS_HexToStr(byte[] dat)
        {
            // Bit 0x40 chooses "I" over "N". The low nibble of byte 1 is the hundreds and byte 0
            // is two BCD digits: {0x23, 0x80} gives 23, then "D023N", and {0x54, 0xC7} gives 754,
            // then "D754I". Only two-digit values get the "D0" prefix.
            int tmpInt = 0;
            bool flagInverPhs = false;

            if (dat[1] != 0xff && dat[0] != 0xff)
            {
                if ((dat[1] & 0x40) == 0x40)    // 调相 //
                {
                    flagInverPhs = true;
                }

                dat[1] &= 0x0F;
                dat[0] = (byte)((((dat[0] >> 4) & 0x0f) * 10) + (dat[0] & 0x0f));
                tmpInt = dat[1] * 100 + dat[0];

                string strDat = tmpInt.ToString();
                if (strDat.Length == 2)
                {
                    strDat = "D0" + strDat;
                }
                else
                {
                    strDat = "D" + strDat;
                }

                if (flagInverPhs)
                {
                    strDat += "I";
                }
                else
                {
                    strDat += "N";
                }
                return strDat;
            }
            else
            {
                return "OFF";
            }
        }

        /// <summary> 取得频道的亚音类型 十六进制=>字符串 </summary>
        private SUBAUDIO_TYPE GetTypeOfSubaudio_HexToStr(byte dat)
        {
            // A set bit 7 means CDCSS, which matches the 0x80 and 0xC0 that
            // CaculateSubaudio_StrToHex puts in the second byte of a digital tone.
            if ((dat & 0x80) == 0x80)
            {
                return SUBAUDIO_TYPE.CDCSS;
            }
            else
            {
                return SUBAUDIO_TYPE.CTCSS;
            }

        }
        /// <summary> CRC校验</summary>
        private int CrcValidation(byte[] pBuf, int offset, int len)
        {
            // Starts at 0 and XORs each byte into bits 8-15, then does eight shift steps, XORing
            // in polynomial 0x1021 whenever bit 15 was set before the shift.
            int i, j, temp;
            int wCRCin = 0;

            for (i = 0; i < len; i++)
            {
                int cur_byte = (pBuf[(offset + i)]);
                wCRCin ^= (cur_byte << 8);

                for (j = 0; j < 8; j++)
                {
                    if ((wCRCin & 0x8000) == 0x8000)
                    {
                        wCRCin = (wCRCin << 1) ^ 0x1021;
                    }
                    else
                    {
                        wCRCin <<= 1;
                    }
                }
            }
            return wCRCin;
        }
    }
}
