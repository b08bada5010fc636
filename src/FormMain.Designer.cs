namespace MELLATIA
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tSMI_File = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.label_Port = new System.Windows.Forms.Label();
            this.comboBox_Port = new System.Windows.Forms.ComboBox();
            this.btn_Read = new System.Windows.Forms.Button();
            this.btn_Write = new System.Windows.Forms.Button();
            this.dGV_Channels = new System.Windows.Forms.DataGridView();
            this.dGV_Settings = new System.Windows.Forms.DataGridView();
            this.col_Sql = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Tot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Voice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Beep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_SaveMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Compand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Channels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Settings)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_File});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1000, 28);
            this.menuStrip.TabIndex = 0;
            // 
            // tSMI_File
            // 
            this.tSMI_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_Open,
            this.tSMI_Save});
            this.tSMI_File.Name = "tSMI_File";
            this.tSMI_File.Size = new System.Drawing.Size(46, 24);
            this.tSMI_File.Text = "File";
            // 
            // tSMI_Open
            // 
            this.tSMI_Open.Name = "tSMI_Open";
            this.tSMI_Open.Size = new System.Drawing.Size(128, 26);
            this.tSMI_Open.Text = "Open";
            this.tSMI_Open.Click += new System.EventHandler(this.tSMI_Open_Click);
            // 
            // tSMI_Save
            // 
            this.tSMI_Save.Name = "tSMI_Save";
            this.tSMI_Save.Size = new System.Drawing.Size(128, 26);
            this.tSMI_Save.Text = "Save";
            this.tSMI_Save.Click += new System.EventHandler(this.tSMI_Save_Click);
            // 
            // label_Port
            // 
            this.label_Port.Location = new System.Drawing.Point(12, 38);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new System.Drawing.Size(45, 22);
            this.label_Port.TabIndex = 1;
            this.label_Port.Text = "Port";
            this.label_Port.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox_Port
            // 
            this.comboBox_Port.Location = new System.Drawing.Point(63, 38);
            this.comboBox_Port.Name = "comboBox_Port";
            this.comboBox_Port.Size = new System.Drawing.Size(220, 23);
            this.comboBox_Port.TabIndex = 2;
            // 
            // btn_Read
            // 
            this.btn_Read.Location = new System.Drawing.Point(300, 33);
            this.btn_Read.Name = "btn_Read";
            this.btn_Read.Size = new System.Drawing.Size(90, 34);
            this.btn_Read.TabIndex = 3;
            this.btn_Read.Text = "Read";
            this.btn_Read.UseVisualStyleBackColor = true;
            this.btn_Read.Click += new System.EventHandler(this.btn_Read_Click);
            // 
            // btn_Write
            // 
            this.btn_Write.Location = new System.Drawing.Point(400, 33);
            this.btn_Write.Name = "btn_Write";
            this.btn_Write.Size = new System.Drawing.Size(90, 34);
            this.btn_Write.TabIndex = 4;
            this.btn_Write.Text = "Write";
            this.btn_Write.UseVisualStyleBackColor = true;
            this.btn_Write.Click += new System.EventHandler(this.btn_Write_Click);
            // 
            // dGV_Channels
            // 
            this.dGV_Channels.AllowUserToAddRows = false;
            this.dGV_Channels.AllowUserToDeleteRows = false;
            this.dGV_Channels.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dGV_Channels.Location = new System.Drawing.Point(12, 75);
            this.dGV_Channels.Name = "dGV_Channels";
            this.dGV_Channels.RowHeadersWidth = 50;
            this.dGV_Channels.Size = new System.Drawing.Size(976, 430);
            this.dGV_Channels.TabIndex = 5;
            this.dGV_Channels.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dGV_Channels_DataBindingComplete);
            // 
            // dGV_Settings
            // 
            this.dGV_Settings.AllowUserToAddRows = false;
            this.dGV_Settings.AllowUserToDeleteRows = false;
            this.dGV_Settings.AutoGenerateColumns = false;
            this.dGV_Settings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dGV_Settings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_Sql,
            this.col_Tot,
            this.col_Voice,
            this.col_Beep,
            this.col_SaveMode,
            this.col_Compand});
            this.dGV_Settings.Location = new System.Drawing.Point(12, 515);
            this.dGV_Settings.Name = "dGV_Settings";
            this.dGV_Settings.RowHeadersVisible = false;
            this.dGV_Settings.Size = new System.Drawing.Size(976, 60);
            this.dGV_Settings.TabIndex = 6;
            // 
            // col_Sql
            // 
            this.col_Sql.DataPropertyName = "Sql";
            this.col_Sql.HeaderText = "Sql";
            this.col_Sql.Name = "col_Sql";
            // 
            // col_Tot
            // 
            this.col_Tot.DataPropertyName = "Tot";
            this.col_Tot.HeaderText = "Tot";
            this.col_Tot.Name = "col_Tot";
            // 
            // col_Voice
            // 
            this.col_Voice.DataPropertyName = "Voice";
            this.col_Voice.HeaderText = "Voice";
            this.col_Voice.Name = "col_Voice";
            // 
            // col_Beep
            // 
            this.col_Beep.DataPropertyName = "Beep";
            this.col_Beep.HeaderText = "Beep";
            this.col_Beep.Name = "col_Beep";
            // 
            // col_SaveMode
            // 
            this.col_SaveMode.DataPropertyName = "SaveMode";
            this.col_SaveMode.HeaderText = "SaveMode";
            this.col_SaveMode.Name = "col_SaveMode";
            // 
            // col_Compand
            // 
            this.col_Compand.DataPropertyName = "Compand";
            this.col_Compand.HeaderText = "Compand";
            this.col_Compand.Name = "col_Compand";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "All files|*.*";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "All files|*.*";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 590);
            this.Controls.Add(this.dGV_Settings);
            this.Controls.Add(this.dGV_Channels);
            this.Controls.Add(this.btn_Write);
            this.Controls.Add(this.btn_Read);
            this.Controls.Add(this.comboBox_Port);
            this.Controls.Add(this.label_Port);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MELLATIA";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Channels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Settings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem tSMI_File;
        private System.Windows.Forms.ToolStripMenuItem tSMI_Open;
        private System.Windows.Forms.ToolStripMenuItem tSMI_Save;
        private System.Windows.Forms.Label label_Port;
        private System.Windows.Forms.ComboBox comboBox_Port;
        private System.Windows.Forms.Button btn_Read;
        private System.Windows.Forms.Button btn_Write;
        private System.Windows.Forms.DataGridView dGV_Channels;
        private System.Windows.Forms.DataGridView dGV_Settings;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Sql;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Tot;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Voice;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Beep;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_SaveMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Compand;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
