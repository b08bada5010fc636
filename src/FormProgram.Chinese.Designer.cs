namespace MELLATIA
{
    partial class FormProgram
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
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
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btn_Start = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.label_Progress = new System.Windows.Forms.Label();
            this.tB_Pwd = new System.Windows.Forms.TextBox();
            this.label_Pwd = new System.Windows.Forms.Label();
            this.label_NewPwd = new System.Windows.Forms.Label();
            this.cB_ModifyPwd = new System.Windows.Forms.CheckBox();
            this.tB_NewPwd = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(45, 50);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(476, 36);
            this.progressBar.TabIndex = 0;
            // 
            // btn_Start
            // 
            this.btn_Start.Location = new System.Drawing.Point(105, 173);
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Size = new System.Drawing.Size(90, 34);
            this.btn_Start.TabIndex = 1;
            this.btn_Start.Text = "开始";
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(361, 173);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(90, 34);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // label_Progress
            // 
            this.label_Progress.AutoSize = true;
            this.label_Progress.Location = new System.Drawing.Point(42, 32);
            this.label_Progress.Name = "label_Progress";
            this.label_Progress.Size = new System.Drawing.Size(0, 15);
            this.label_Progress.TabIndex = 3;
            // 
            // tB_Pwd
            // 
            this.tB_Pwd.Location = new System.Drawing.Point(188, 104);
            this.tB_Pwd.MaxLength = 6;
            this.tB_Pwd.Name = "tB_Pwd";
            this.tB_Pwd.PasswordChar = '*';
            this.tB_Pwd.Size = new System.Drawing.Size(183, 25);
            this.tB_Pwd.TabIndex = 4;
            this.tB_Pwd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_Pwd
            // 
            this.label_Pwd.Location = new System.Drawing.Point(105, 106);
            this.label_Pwd.Name = "label_Pwd";
            this.label_Pwd.Size = new System.Drawing.Size(77, 22);
            this.label_Pwd.TabIndex = 6;
            this.label_Pwd.Text = "密码";
            this.label_Pwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_NewPwd
            // 
            this.label_NewPwd.Location = new System.Drawing.Point(105, 139);
            this.label_NewPwd.Name = "label_NewPwd";
            this.label_NewPwd.Size = new System.Drawing.Size(77, 22);
            this.label_NewPwd.TabIndex = 7;
            this.label_NewPwd.Text = "新密码";
            this.label_NewPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cB_ModifyPwd
            // 
            this.cB_ModifyPwd.AutoSize = true;
            this.cB_ModifyPwd.Location = new System.Drawing.Point(402, 139);
            this.cB_ModifyPwd.Name = "cB_ModifyPwd";
            this.cB_ModifyPwd.Size = new System.Drawing.Size(89, 19);
            this.cB_ModifyPwd.TabIndex = 8;
            this.cB_ModifyPwd.Text = "修改密码";
            this.cB_ModifyPwd.UseVisualStyleBackColor = true;
            this.cB_ModifyPwd.CheckedChanged += new System.EventHandler(this.cB_ModifyPwd_CheckedChanged);
            // 
            // tB_NewPwd
            // 
            this.tB_NewPwd.Location = new System.Drawing.Point(188, 136);
            this.tB_NewPwd.MaxLength = 6;
            this.tB_NewPwd.Name = "tB_NewPwd";
            this.tB_NewPwd.PasswordChar = '*';
            this.tB_NewPwd.Size = new System.Drawing.Size(183, 25);
            this.tB_NewPwd.TabIndex = 9;
            this.tB_NewPwd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FormProgram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 228);
            this.Controls.Add(this.tB_NewPwd);
            this.Controls.Add(this.cB_ModifyPwd);
            this.Controls.Add(this.label_NewPwd);
            this.Controls.Add(this.label_Pwd);
            this.Controls.Add(this.tB_Pwd);
            this.Controls.Add(this.label_Progress);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Start);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgram";
            this.Text = "进度";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProgram_FormClosing);
            this.Load += new System.EventHandler(this.FormProgram_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btn_Start;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label label_Progress;
        private System.Windows.Forms.TextBox tB_Pwd;
        private System.Windows.Forms.Label label_Pwd;
        private System.Windows.Forms.Label label_NewPwd;
        private System.Windows.Forms.CheckBox cB_ModifyPwd;
        private System.Windows.Forms.TextBox tB_NewPwd;
    }
}
