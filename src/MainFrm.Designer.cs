namespace TransSymbolList {
    partial class MainFrm {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.btnTrans = new System.Windows.Forms.Button();
            this.fbDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.listUnTrans = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gInstall = new System.Windows.Forms.GroupBox();
            this.radioCoverSys = new System.Windows.Forms.RadioButton();
            this.radGroupCopy = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.comboUser = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnMVPPath = new System.Windows.Forms.Button();
            this.lbMVPPath = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnHTSPath = new System.Windows.Forms.Button();
            this.lbHTSPath = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.gInstall.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTrans
            // 
            this.btnTrans.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTrans.Location = new System.Drawing.Point(398, 313);
            this.btnTrans.Name = "btnTrans";
            this.btnTrans.Size = new System.Drawing.Size(167, 46);
            this.btnTrans.TabIndex = 2;
            this.btnTrans.Text = "同步";
            this.btnTrans.UseVisualStyleBackColor = true;
            this.btnTrans.Click += new System.EventHandler(this.btnTrans_Click);
            // 
            // fbDialog
            // 
            this.fbDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.fbDialog.SelectedPath = "C:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.listUnTrans);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Font = new System.Drawing.Font("新細明體", 12F);
            this.groupBox3.Location = new System.Drawing.Point(0, 365);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(577, 143);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "未移轉商品：";
            // 
            // listUnTrans
            // 
            this.listUnTrans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listUnTrans.FormattingEnabled = true;
            this.listUnTrans.ItemHeight = 16;
            this.listUnTrans.Location = new System.Drawing.Point(3, 23);
            this.listUnTrans.Name = "listUnTrans";
            this.listUnTrans.Size = new System.Drawing.Size(571, 117);
            this.listUnTrans.TabIndex = 0;
            // 
            // gInstall
            // 
            this.gInstall.Controls.Add(this.btnTrans);
            this.gInstall.Controls.Add(this.radioCoverSys);
            this.gInstall.Controls.Add(this.radGroupCopy);
            this.gInstall.Controls.Add(this.label5);
            this.gInstall.Controls.Add(this.comboUser);
            this.gInstall.Controls.Add(this.label4);
            this.gInstall.Controls.Add(this.btnMVPPath);
            this.gInstall.Controls.Add(this.lbMVPPath);
            this.gInstall.Controls.Add(this.label3);
            this.gInstall.Controls.Add(this.label2);
            this.gInstall.Controls.Add(this.label1);
            this.gInstall.Controls.Add(this.btnHTSPath);
            this.gInstall.Controls.Add(this.lbHTSPath);
            this.gInstall.Dock = System.Windows.Forms.DockStyle.Top;
            this.gInstall.Font = new System.Drawing.Font("新細明體", 12F);
            this.gInstall.Location = new System.Drawing.Point(0, 0);
            this.gInstall.Name = "gInstall";
            this.gInstall.Size = new System.Drawing.Size(577, 365);
            this.gInstall.TabIndex = 8;
            this.gInstall.TabStop = false;
            this.gInstall.Text = "透過此工具，可將A+網路下單的自選股，同步至玉山MVP";
            // 
            // radioCoverSys
            // 
            this.radioCoverSys.AutoSize = true;
            this.radioCoverSys.Checked = true;
            this.radioCoverSys.Location = new System.Drawing.Point(301, 251);
            this.radioCoverSys.Name = "radioCoverSys";
            this.radioCoverSys.Size = new System.Drawing.Size(138, 20);
            this.radioCoverSys.TabIndex = 15;
            this.radioCoverSys.TabStop = true;
            this.radioCoverSys.Text = "覆蓋MVP自選股";
            this.radioCoverSys.UseVisualStyleBackColor = true;
            // 
            // radGroupCopy
            // 
            this.radGroupCopy.AutoSize = true;
            this.radGroupCopy.Location = new System.Drawing.Point(301, 280);
            this.radGroupCopy.Name = "radGroupCopy";
            this.radGroupCopy.Size = new System.Drawing.Size(250, 20);
            this.radGroupCopy.TabIndex = 14;
            this.radGroupCopy.Text = "保留MVP自選股，另外新增群組";
            this.radGroupCopy.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 255);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(251, 16);
            this.label5.TabIndex = 13;
            this.label5.Text = "選擇A+網路下單自選股的同步方式";
            // 
            // comboUser
            // 
            this.comboUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUser.FormattingEnabled = true;
            this.comboUser.Location = new System.Drawing.Point(301, 200);
            this.comboUser.Name = "comboUser";
            this.comboUser.Size = new System.Drawing.Size(183, 24);
            this.comboUser.TabIndex = 12;
            this.comboUser.SelectedIndexChanged += new System.EventHandler(this.comboUser_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 200);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "選擇欲同步自選股的使用者";
            // 
            // btnMVPPath
            // 
            this.btnMVPPath.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnMVPPath.Location = new System.Drawing.Point(490, 64);
            this.btnMVPPath.Name = "btnMVPPath";
            this.btnMVPPath.Size = new System.Drawing.Size(75, 43);
            this.btnMVPPath.TabIndex = 10;
            this.btnMVPPath.Text = "變更";
            this.btnMVPPath.UseVisualStyleBackColor = true;
            this.btnMVPPath.Click += new System.EventHandler(this.btnMVPPath_Click);
            // 
            // lbMVPPath
            // 
            this.lbMVPPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbMVPPath.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lbMVPPath.Location = new System.Drawing.Point(301, 64);
            this.lbMVPPath.Name = "lbMVPPath";
            this.lbMVPPath.Size = new System.Drawing.Size(183, 43);
            this.lbMVPPath.TabIndex = 9;
            this.lbMVPPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(28, 138);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(267, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "選擇A+網路下單於此電腦的安裝路徑";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(248, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "選擇玉山MVP於此電腦的安裝路徑";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("新細明體", 14F);
            this.label1.Location = new System.Drawing.Point(6, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 19);
            this.label1.TabIndex = 6;
            this.label1.Text = "同步設定：";
            // 
            // btnHTSPath
            // 
            this.btnHTSPath.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnHTSPath.Location = new System.Drawing.Point(490, 125);
            this.btnHTSPath.Name = "btnHTSPath";
            this.btnHTSPath.Size = new System.Drawing.Size(75, 43);
            this.btnHTSPath.TabIndex = 5;
            this.btnHTSPath.Text = "變更";
            this.btnHTSPath.UseVisualStyleBackColor = true;
            this.btnHTSPath.Click += new System.EventHandler(this.btnHTSPath_Click);
            // 
            // lbHTSPath
            // 
            this.lbHTSPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbHTSPath.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lbHTSPath.Location = new System.Drawing.Point(301, 125);
            this.lbHTSPath.Name = "lbHTSPath";
            this.lbHTSPath.Size = new System.Drawing.Size(183, 43);
            this.lbHTSPath.TabIndex = 4;
            this.lbHTSPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 508);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gInstall);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainFrm";
            this.Text = "自選股同步工具";
            this.Load += new System.EventHandler(this.MainFrm_Load);
            this.groupBox3.ResumeLayout(false);
            this.gInstall.ResumeLayout(false);
            this.gInstall.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnTrans;
        private System.Windows.Forms.FolderBrowserDialog fbDialog;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListBox listUnTrans;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox gInstall;
        private System.Windows.Forms.ComboBox comboUser;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnMVPPath;
        private System.Windows.Forms.Label lbMVPPath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnHTSPath;
        private System.Windows.Forms.Label lbHTSPath;
        private System.Windows.Forms.RadioButton radioCoverSys;
        private System.Windows.Forms.RadioButton radGroupCopy;
        private System.Windows.Forms.Label label5;
    }
}
