using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using MELLATIA.Stubs;

namespace MELLATIA.Tests
{
    /// <summary>
    /// A cable made with socat as a pseudo-terminal pair. The program's end is opened as
    /// FormProgram.ConfigComPort opens it; the stand-in radio, when wanted, serves the other end.
    /// </summary>
    internal sealed class RadioLine : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly Process socat;
        private readonly SerialPort radioPort;
        public readonly SerialPort Port;
        public readonly RadioStandIn Radio;
        /// <summary>What the last READ through Do brought back.</summary>
        public AppDatas LastRead;

        public RadioLine(bool withRadio)
        {
            Directory.CreateDirectory(dir);
            string programEnd = Path.Combine(dir, "port");
            string radioEnd = Path.Combine(dir, "radio");
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + programEnd + " pty,raw,echo=0,link=" + radioEnd) { UseShellExecute = false });
            while (!File.Exists(programEnd) || !File.Exists(radioEnd))
                Thread.Sleep(20);

            Port = new SerialPort(programEnd, 9600, Parity.None, 8, StopBits.One) { DtrEnable = true, RtsEnable = true };
            Port.Open();
            if (withRadio)
            {
                radioPort = new SerialPort(radioEnd, 9600, Parity.None, 8, StopBits.One);
                radioPort.Open();
                Radio = new RadioStandIn(radioPort);
                // Run ends in an exception when the line goes away.
                new Thread(() => { try { Radio.Run(); } catch (Exception) { } }) { IsBackground = true }.Start();
            }
        }

        public PROGRAM_RESULT Do(PROGRAM_TYPE type, AppDatas data, string pwd, string newPwd = "", bool modifyPwd = false)
        {
            ProgramTools tools = new ProgramTools(Port, type, data, pwd, newPwd, modifyPwd);
            PROGRAM_RESULT result = tools.DoIt();
            if (type == PROGRAM_TYPE.READ)
                LastRead = tools.data;
            return result;
        }

        public void Dispose()
        {
            Port.Close();
            if (radioPort != null)
                radioPort.Close();
            socat.Kill();
            socat.WaitForExit();
            Directory.Delete(dir, true);
        }
    }
}
