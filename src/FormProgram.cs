/*
 * Runs a read or write session with a device over a serial port inside a dialog, using one worker
 * thread for the transfer and a second thread that turns the transfer's current step into progress
 * updates. The dialog's title picks the mode: the read title, the write title, or any other title,
 * which uses the Display-based ProgramTools path. Start opens the port, copies the UI inputs into
 * fields and then starts both threads. The worker hands its result back through Invoke to
 * HandleWFResult, which reports it, aborts both threads and closes the port. The progress thread
 * waits until the worker has assigned programs, then polls its flagProgramming and step fields.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace MELLATIA
{
    /// <summary>
    /// 写频弹框类
    /// </summary>
    public partial class FormProgram : Form
    {
        #region 变量
        /// <summary>
        /// Loaded from the saved settings at construction; HandleWFResult writes it back to the
        /// settings only after a successful run and only if it differs.
        /// </summary>
        public string portName = "";
        /// <summary>
        /// Passed to ProgramTools for a write; after a successful read it is replaced with the data
        /// ProgramTools read.
        /// </summary>
        public AppDatas data;
        /// <summary>
        /// Set only by the Display constructor and used only when the title is neither the read nor
        /// the write title.
        /// </summary>
        private Display disData;
        /// <summary>
        /// One SerialPort reused for every Start; ConfigComPort sets it up and opens it, and
        /// HandleWFResult or FormProgram_FormClosing closes it.
        /// </summary>
        private SerialPort port;
        /// <summary>
        /// New threads are created on each Start.
        /// </summary>
        private Thread taskProgram, taskUpdateProgress;
        /// <summary>
        /// Assigned on the worker thread, read on the progress thread and on the UI thread after a
        /// successful read.
        /// </summary>
        private ProgramTools programs;
        /// <summary>
        /// The title and the password boxes as they stand at Start, for Task_Program.
        /// </summary>
        private string title, pwd, newPwd;
        /// <summary>
        /// Copied from the check box at Start and passed to ProgramTools with both passwords.
        /// </summary>
        private bool flagModifyPwd;

        /// <summary>
        /// Delegate types for Invoke, so progress and result updates from the worker threads run on
        /// the UI thread.
        /// </summary>
        private delegate void getWFProgress(int value);
        private delegate void getWFProgressText(string text);
        private delegate void getWriteFreqResult(PROGRAM_RESULT result);
        #endregion
        /// <summary>
        /// Constructor for read and write runs; disData stays null.
        /// </summary>
        public FormProgram(AppDatas dat)
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;       //弹框启始位置设为在父窗口中央
            this.data = dat;
            port = new SerialPort();
            portName = Properties.Settings.Default.PortName;
        }
        /// <summary>
        /// Constructor for the Display-based run; data stays null.
        /// </summary>
        public FormProgram(Display disData)
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;       //弹框启始位置设为在父窗口中央
            this.disData = disData;
            port = new SerialPort();
            portName = Properties.Settings.Default.PortName;
        }
        private void FormProgram_Load(object sender, EventArgs e)
        {
            // In read mode the new-password controls are hidden; otherwise the new password box
            // stays disabled until Modify Pwd is checked.
            if (this.Text == "读频" || this.Text == "Read")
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
            // Both buttons stay disabled for the whole run; they are re-enabled only by
            // HandleWFResult or when the port fails to open.
            this.btn_Start.Enabled = false;
            this.btn_Cancel.Enabled = false;
            progressBar.Value = 0;
            // On failure ConfigComPort has already shown its message, so only the buttons need
            // restoring.
            if(ConfigComPort(port) == true)
            {
                // Read here on the UI thread; Task_Program must not touch the controls.
                title = this.Text;
                pwd = tB_Pwd.Text;
                newPwd = tB_NewPwd.Text;
                flagModifyPwd = cB_ModifyPwd.Checked;
                taskProgram = new Thread(Task_Program);
                taskProgram.Start();
                // The progress thread starts second but does not depend on order, since it spins
                // until programs is set.
                taskUpdateProgress = new Thread(Task_GetProgress);
                taskUpdateProgress.Start();              
            }
            else
            {
                this.btn_Start.Enabled = true;
                this.btn_Cancel.Enabled = true;
            }
        }
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormProgram_FormClosing, which aborts a run still in progress.
            this.Close();
        }

        #region 线程
        private void Task_Program()
        {
            // Read passes null for the data, write passes the form's data; any other title uses
            // the Display constructor.
            if(title == "读频" || title == "Read")
            {
                programs = new ProgramTools(port, PROGRAM_TYPE.READ, null, pwd, newPwd, flagModifyPwd);
            }
            else if(title == "写频" || title == "Write")
            {
                programs = new ProgramTools(port, PROGRAM_TYPE.WRITE, data, pwd, newPwd, flagModifyPwd);
            }
            else
            {
                programs = new ProgramTools(port, disData);
            }
            // DoIt blocks this worker thread for the whole exchange and returns a single result.
            PROGRAM_RESULT result = programs.DoIt();
            this.Invoke(new getWriteFreqResult(this.HandleWFResult), result);
        }
        private void Task_GetProgress()
        {
            // Makes each block update the bar once: set when an update is sent, cleared when a new
            // block or handshake starts.
            bool flagProgress = false;
            // Percentage carried across blocks; it is not reset by the handshake steps, which only
            // set the bar to 0.
            int index = 0;
            while (programs == null) ;
            while (!programs.flagProgramming) ;
            while (programs.flagProgramming)
            {
                switch (programs.step)
                {
                    // Handshake steps 1 to 3 reset the bar to 0 on every poll while they last.
                    case PROGRAM_STEP.HANDSHAKE_1:
                    case PROGRAM_STEP.HANDSHAKE_2:
                    case PROGRAM_STEP.HANDSHAKE_3:
                        flagProgress = false;
                        this.Invoke(new getWFProgressText(this.UpdataWFProgressText), "Handshake...");
                        this.Invoke(new getWFProgress(this.UpdataWFProgress), 0);
                        break;
                    // Handshake step 4 shows the current index once, restoring the bar after the
                    // handshake reset.
                    case PROGRAM_STEP.HANDSHAKE_4:
                        if (flagProgress == false)
                        {
                            flagProgress = true;
                            this.Invoke(new getWFProgress(this.UpdataWFProgress), index);
                            this.Invoke(new getWFProgressText(this.UpdataWFProgressText), "Progress..." + index.ToString() + "%");
                        }
                        break;
                    case PROGRAM_STEP.HANDSHAKE_5:
                    case PROGRAM_STEP.HANDSHAKE_6:
                        
                        break;
                    // The start of a block clears the flag so the following READ_3 or WRITE_2
                    // advances the bar exactly once.
                    case PROGRAM_STEP.READ_1:
                    case PROGRAM_STEP.WRITE_1:
                        flagProgress = false;
                        break;
                    case PROGRAM_STEP.READ_3:
                    case PROGRAM_STEP.WRITE_2:
                        if (flagProgress == false)
                        {
                            flagProgress = true;
                            // Adds 5 per block and caps at 100, the bar's maximum: 90 becomes 95,
                            // 95 becomes 100, and 100 stays 100.
                            if (index <= 95)
                                index += 5;
                            else
                                index = 100;
                            this.Invoke(new getWFProgress(this.UpdataWFProgress), index);
                            this.Invoke(new getWFProgressText(this.UpdataWFProgressText), "Progress..." + index.ToString() + "%");
                        }
                        break;
                }
            }
        }
        #endregion
        #region 功能函数
        private void UpdataWFProgress(int value)
        {
            this.progressBar.Value = value;
        }
        private void UpdataWFProgressText(string text)
        {
            this.label_Progress.Text = text;
        }
        /// <summary>
        /// Runs on the UI thread through Invoke from Task_Program.
        /// </summary>
        private void HandleWFResult(PROGRAM_RESULT result)
        {
            if(result == PROGRAM_RESULT.SUCCESS)
            {
                // A successful read keeps the read data and sets DialogResult to OK, which closes
                // the form when it was shown with ShowDialog.
                if (this.Text == "读频" || this.Text == "Read")
                {                  
                    data = programs.data;
                    MessageBox.Show("Finish", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.label_Progress.Text = "Success!";
                    this.progressBar.Value = 100;
                }
                // The port name is saved only after success, so a failed port choice is not
                // remembered.
                if(portName != Properties.Settings.Default.PortName)
                {
                    Properties.Settings.Default.PortName = portName;
                    Properties.Settings.Default.Save();
                }
            }
            else if (result == PROGRAM_RESULT.PWD_ERROR)
            {
                MessageBox.Show("Password mismatch", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                this.label_Progress.Text = "Failure!";
                MessageBox.Show("Failure", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // For every result both threads are stopped and the port closed, so Start can open the
            // port again for another run.
            taskProgram.Abort();
            taskUpdateProgress.Abort();
            CloseComPort(port);
            this.btn_Start.Enabled = true;
            this.btn_Cancel.Enabled = true;
        }
        /// <summary>
        /// Sets 9600 baud, 8 data bits, no parity, one stop bit, 1024-byte buffers and raises DTR
        /// and RTS, then returns false after a message if Open throws.
        /// </summary>
        private bool ConfigComPort(SerialPort sP)
        {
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
                MessageBox.Show("Port can't open!");
                return false;
            }
        }
        private void CloseComPort(SerialPort sP)
        {
            // Close is called only on an open port.
            if (sP.IsOpen == true)
            {
                sP.Close();
            }
        }
        #endregion

        private void FormProgram_FormClosing(object sender, FormClosingEventArgs e)
        {
            // taskProgram is null until the first Start, and only a worker still running is
            // aborted along with the progress thread and the port.
            if(taskProgram != null)
            {
                if(taskProgram.IsAlive == true)
                {
                    taskProgram.Abort();
                    taskUpdateProgress.Abort();
                    this.port.Close();
                }
            }
        }

        /// <summary>
        /// The new password box is enabled only while Modify Pwd is checked.
        /// </summary>
        private void cB_ModifyPwd_CheckedChanged(object sender, EventArgs e)
        {
            if(cB_ModifyPwd.Checked)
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
