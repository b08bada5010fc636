/*
 * Runs a read, write or display transfer with a device over a serial port while showing progress
 * and taking the device password. The caller chooses the mode by setting the form caption:
 * "读频"/"Read" reads, "写频"/"Write" writes the supplied AppDatas, and any other caption sends the
 * Display given to the second constructor. Start opens the port, copies the caption and password
 * fields on the UI thread, and then starts two threads. One runs ProgramTools.DoIt and the other
 * polls its step to move the bar; both report back through Invoke, and HandleWFResult ends the run
 * on the UI thread.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace MELLATIA
{
    public partial class FormProgram : Form
    {
        #region delegate

        /// <summary>
        /// These delegates let the worker threads pass calls through Invoke so that each one runs
        /// on the UI thread.
        /// </summary>
        private delegate void getWriteFreqResult(PROGRAM_RESULT result);

        private delegate void getWFProgress(int value);

        private delegate void getWFProgressText(string text);

        #endregion delegate

        /// <summary>
        /// Holds the data to send in write mode; after a successful read, HandleWFResult replaces
        /// it with what came back from the device.
        /// </summary>
        public AppDatas data;

        private Display disData;

        /// <summary>
        /// A single SerialPort is created per form and reconfigured on every Start, so it can be
        /// opened again after CloseComPort.
        /// </summary>
        private SerialPort port;
        /// <summary>
        /// Loaded from settings; HandleWFResult saves it back only after a successful run and only
        /// if it differs from the stored value.
        /// </summary>
        public string portName = "";

        private Thread taskProgram;
        private Thread taskUpdateProgress;

        /// <summary>
        /// Created by Task_Program; Task_GetProgress waits for it to be non-null and for
        /// flagProgramming to turn true before it starts polling.
        /// </summary>
        private ProgramTools programs;

        /// <summary>
        /// The caption and the password boxes as they stand at start, for Task_Program.
        /// </summary>
        private string title;
        private string pwd;
        private string newPwd;
        private bool flagModifyPwd;

        public FormProgram(AppDatas dat)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;

            // 初始化变量
            data = dat;
            port = new SerialPort();
            portName = Properties.Settings.Default.PortName;
        }

        public FormProgram(Display disData)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;

            // 初始化变量
            this.disData = disData;
            port = new SerialPort();
            portName = Properties.Settings.Default.PortName;
        }

        private void FormProgram_Load(object sender, EventArgs e)
        {
            // The mode comes from the caption the caller set; in read mode the new-password
            // controls are hidden, and otherwise the new-password box stays disabled until the
            // checkbox is ticked.
            if (Text == "读频" || Text == "Read")
            {
                cB_ModifyPwd.Visible = false;
                label_NewPwd.Visible = false;
                tB_NewPwd.Visible = false;
            }
            else
            {
                tB_NewPwd.Enabled = false;
            }
        }

        private void btn_Start_Click(object sender, EventArgs e)
        {
            // Both buttons stay disabled until HandleWFResult re-enables them, or until the port
            // fails to open.
            btn_Start.Enabled = false;
            btn_Cancel.Enabled = false;
            progressBar.Value = 0;

            // 配置串口
            if (ConfigComPort(port))
            {
                // Read here on the UI thread; Task_Program must not touch the controls.
                title = Text;
                // Each password box holds at most six characters (MaxLength 6).
                pwd = tB_Pwd.Text;
                newPwd = tB_NewPwd.Text;
                flagModifyPwd = cB_ModifyPwd.Checked;

                // 读写频
                taskProgram = new Thread(Task_Program);
                taskProgram.Start();

                //更新进度
                taskUpdateProgress = new Thread(Task_GetProgress);
                taskUpdateProgress.Start();
            }
            else
            {
                btn_Start.Enabled = true;
                btn_Cancel.Enabled = true;
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 读写频
        /// </summary>
        private void Task_Program()
        {
            // The caption sets the ProgramTools mode; only write mode passes data, and read mode
            // passes null because the data comes from the device.
            if (title == "读频" || title == "Read")
            {
                programs = new ProgramTools(
                        port,
                        PROGRAM_TYPE.READ,
                        null,
                        pwd,
                        newPwd,
                        flagModifyPwd);
            }
            else if (title == "写频" || title == "Write")
            {
                programs = new ProgramTools(
                        port,
                        PROGRAM_TYPE.WRITE,
                        data,
                        pwd,
                        newPwd,
                        flagModifyPwd);
            }
            else
            {
                programs = new ProgramTools(port, disData);
            }
            PROGRAM_RESULT rst = programs.DoIt();

            // Invoke blocks this thread until HandleWFResult has run on the UI thread.
            Invoke(new getWriteFreqResult(HandleWFResult), rst);
        }

        /// <summary>
        /// 读写频进度
        /// </summary>
        private void Task_GetProgress()
        {
            // flagDone makes each pass through a step update the UI once instead of on every spin
            // of the loop; count is local, so every run starts from 0.
            bool flagDone = false;
            int count = 0;

            while (programs == null) ;
            while (!programs.flagProgramming) ;
            // The loop ends when ProgramTools clears flagProgramming; between steps it spins and
            // re-reads step.
            while (programs.flagProgramming == true)
            {
                switch (programs.step)
                {
                    case PROGRAM_STEP.HANDSHAKE_1:
                    case PROGRAM_STEP.HANDSHAKE_2:
                    case PROGRAM_STEP.HANDSHAKE_3:
                        flagDone = false;
                        Invoke(new getWFProgressText(UpdataWFProgressText), "握手...");
                        Invoke(new getWFProgress(UpdataWFProgress), 0);
                        break;

                    // Shows the current count once per handshake; on the first handshake of a run
                    // this is 0%.
                    case PROGRAM_STEP.HANDSHAKE_4:
                        if (flagDone == false)
                        {
                            flagDone = true;
                            Invoke(new getWFProgress(UpdataWFProgress), count);
                            Invoke(new getWFProgressText(UpdataWFProgressText), "进度..." + count.ToString() + "%");
                        }
                        break;

                    case PROGRAM_STEP.HANDSHAKE_5:
                        break;

                    case PROGRAM_STEP.HANDSHAKE_6:
                        break;

                    // Entering READ_1 or WRITE_1 re-arms flagDone, so the next READ_3 or WRITE_2
                    // adds one 5% increment.
                    case PROGRAM_STEP.READ_1:
                    case PROGRAM_STEP.WRITE_1:
                        flagDone = false;
                        break;

                    case PROGRAM_STEP.READ_3:
                    case PROGRAM_STEP.WRITE_2:
                        if (flagDone == false)
                        {
                            flagDone = true;
                            // The count rises in steps of 5 and is held at 100: for example 90
                            // becomes 95, 95 becomes 100, and 100 stays 100, so the bar never
                            // passes its maximum.
                            if (count <= 95)
                                count += 5;
                            else
                                count = 100;
                            Invoke(new getWFProgress(UpdataWFProgress), count);
                            Invoke(new getWFProgressText(UpdataWFProgressText), "进度..." + count.ToString() + "%");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="value"></param>
        private void UpdataWFProgress(int value)
        {
            progressBar.Value = value;
        }

        /// <summary>
        /// 更新进度条提示
        /// </summary>
        /// <param name="text"></param>
        private void UpdataWFProgressText(string text)
        {
            label_Progress.Text = text;
        }

        /// <summary>
        /// 读写频结果
        /// </summary>
        /// <param name="result"></param>
        private void HandleWFResult(PROGRAM_RESULT result)
        {
            // A read that succeeds hands the data to the caller through the data field together
            // with DialogResult.OK. A write that succeeds only shows success on the label and sets
            // the bar to 100.
            if (result == PROGRAM_RESULT.SUCCESS)
            {
                if (Text == "读频" || Text == "Read")
                {
                    data = programs.data;
                    MessageBox.Show("完成", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					DialogResult = DialogResult.OK;
                }
                else
                {
					label_Progress.Text = "成功!";
                    progressBar.Value = 100;
                }
				
				if(portName != Properties.Settings.Default.PortName)
				{
                    Properties.Settings.Default.PortName = portName;
                    Properties.Settings.Default.Save();
				}
            }
            else if (result == PROGRAM_RESULT.PWD_ERROR)
            {
                MessageBox.Show("密码错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
				label_Progress.Text = "失败!";
                MessageBox.Show("失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The worker threads are stopped and the port is closed on every outcome, so Start can
            // open the port again on the next run.
            taskProgram.Abort();
            taskUpdateProgress.Abort();

            CloseComPort(port);
            btn_Start.Enabled = true;
            btn_Cancel.Enabled = true;
        }

        /// <summary>
        /// 配置串口
        /// </summary>
        /// <param name="sP"></param>
        /// <returns></returns>
        private bool ConfigComPort(SerialPort sP)
        {
            // The link is 9600 baud, 8 data bits, no parity and one stop bit, with DTR and RTS
            // asserted.
            sP.PortName = portName;
            sP.BaudRate = 9600;
            sP.DataBits = 8;
            sP.Parity = Parity.None;
            sP.StopBits = StopBits.One;
            sP.WriteBufferSize = 1024;
            sP.ReadBufferSize = 1024;
            sP.DtrEnable = true;
            sP.RtsEnable = true;

            try
            {
                sP.Open();
                return true;
            }
            catch
            {
                MessageBox.Show("串口打开失败!");
                return false;
            }
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <param name="sP"></param>
        private void CloseComPort(SerialPort sP)
        {
            if (sP.IsOpen)
            {
                sP.Close();
            }
        }

        private void FormProgram_FormClosing(object sender, FormClosingEventArgs e)
        {
            // taskProgram is null until the first Start; if a transfer is still running, both
            // threads are stopped and the port is closed so that it is released when the form
            // closes.
            if (taskProgram != null)
            {
                if (taskProgram.IsAlive)
                {
                    taskProgram.Abort();
                    taskUpdateProgress.Abort();
                    port.Close();
                }
            }
        }

        private void cB_ModifyPwd_CheckedChanged(object sender, EventArgs e)
        {
            if (cB_ModifyPwd.Checked)
            {
                tB_NewPwd.Enabled = true;
            }
            else
            {
                tB_NewPwd.Enabled = false;
            }
        }
    }
}
