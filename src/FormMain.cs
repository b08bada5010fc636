using System;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace MELLATIA
{
    /// <summary>
    /// 主窗口类
    /// </summary>
    public partial class FormMain : Form
    {
        #region 变量
        /// <summary>
        /// The channels and settings shown in the window; replaced whole by Open and by a
        /// successful Read.
        /// </summary>
        private AppDatas data = new AppDatas();
        #endregion
        public FormMain()
        {
            InitializeComponent();
            comboBox_Port.Items.AddRange(SerialPort.GetPortNames());
            comboBox_Port.Text = Properties.Settings.Default.PortName;
            ShowDatas();
        }

        private void tSMI_Open_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                using (FileStream fs = File.OpenRead(openFileDialog.FileName))
                {
                    data = AppDatas.CreatObjFromFile(fs);
                }
            }
            catch (Exception ex) when (ex is SerializationException || ex is InvalidCastException)
            {
                // The binder refused a type or the root is no AppDatas; the window keeps its data.
                MessageBox.Show("Not a data file: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ShowDatas();
        }
        private void tSMI_Save_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            GetDatas();
            using (FileStream fs = File.Create(saveFileDialog.FileName))
            {
                data.SaveToFile(fs);
            }
        }
        private void btn_Read_Click(object sender, EventArgs e)
        {
            RunProgram("Read");
        }
        private void btn_Write_Click(object sender, EventArgs e)
        {
            RunProgram("Write");
        }

        #region 功能函数
        /// <summary>
        /// FormProgram takes its mode from the title, so Text is set before the dialog loads.
        /// </summary>
        private void RunProgram(string text)
        {
            GetDatas();
            using (FormProgram form = new FormProgram(data))
            {
                form.Text = text;
                form.portName = comboBox_Port.Text;
                // Only a successful read closes the dialog with OK.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    data = form.data;
                    ShowDatas();
                }
            }
        }
        /// <summary>
        /// Both grids edit data in place: the channel objects of the array and the one AppDatas.
        /// A grid bound to the bare array is read-only under Mono, so the array is wrapped.
        /// </summary>
        private void ShowDatas()
        {
            dGV_Channels.DataSource = new BindingList<CHInfoData>(data.Chanlist);
            dGV_Settings.DataSource = new BindingList<AppDatas> { data };
        }
        /// <summary>
        /// Commits an edit still open in a grid before the data are saved or sent.
        /// </summary>
        private void GetDatas()
        {
            dGV_Channels.EndEdit();
            dGV_Settings.EndEdit();
        }
        #endregion

        private void dGV_Channels_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Row headers show the channel numbers 1 to 16.
            foreach (DataGridViewRow row in dGV_Channels.Rows)
            {
                row.HeaderCell.Value = (row.Index + 1).ToString();
            }
        }
    }
}
