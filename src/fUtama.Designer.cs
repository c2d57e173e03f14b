namespace HJDeviceController
{
    partial class fUtama
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fUtama));
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.niTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.pnlPrinterPOS = new System.Windows.Forms.Panel();
            this.cbKolom = new System.Windows.Forms.ComboBox();
            this.lbLabel3 = new System.Windows.Forms.Label();
            this.nudTinggiLabel = new System.Windows.Forms.NumericUpDown();
            this.lbLabel4 = new System.Windows.Forms.Label();
            this.cbPrinter1 = new System.Windows.Forms.ComboBox();
            this.lbLabel2 = new System.Windows.Forms.Label();
            this.lbJudul2 = new System.Windows.Forms.Label();
            this.pnlPrinterBarcode = new System.Windows.Forms.Panel();
            this.nudDarkness = new System.Windows.Forms.NumericUpDown();
            this.cbArahCetak = new System.Windows.Forms.ComboBox();
            this.lbLabel8 = new System.Windows.Forms.Label();
            this.lbLabel7 = new System.Windows.Forms.Label();
            this.cbPrinter2 = new System.Windows.Forms.ComboBox();
            this.lbLabel5 = new System.Windows.Forms.Label();
            this.lbJudul3 = new System.Windows.Forms.Label();
            this.pnlSerialPort = new System.Windows.Forms.Panel();
            this.cbBaudrate = new System.Windows.Forms.ComboBox();
            this.lbLabel11 = new System.Windows.Forms.Label();
            this.cbCOMPort = new System.Windows.Forms.ComboBox();
            this.lbLabel10 = new System.Windows.Forms.Label();
            this.lbJudul4 = new System.Windows.Forms.Label();
            this.spMT = new System.IO.Ports.SerialPort(this.components);
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.cmsMenu.SuspendLayout();
            this.pnlPrinterPOS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTinggiLabel)).BeginInit();
            this.pnlPrinterBarcode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDarkness)).BeginInit();
            this.pnlSerialPort.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSetting,
            this.toolStripSeparator1,
            this.tsmiExit});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(144, 54);
            // 
            // tsmiSetting
            // 
            this.tsmiSetting.Name = "tsmiSetting";
            this.tsmiSetting.Size = new System.Drawing.Size(143, 22);
            this.tsmiSetting.Text = "&Konfigurasi...";
            this.tsmiSetting.Click += new System.EventHandler(this.tsmiSetting_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(140, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(143, 22);
            this.tsmiExit.Text = "&Exit...";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // niTray
            // 
            this.niTray.ContextMenuStrip = this.cmsMenu;
            this.niTray.Text = "EvreZa Device Controller";
            this.niTray.Visible = true;
            // 
            // pnlPrinterPOS
            // 
            this.pnlPrinterPOS.Controls.Add(this.cbKolom);
            this.pnlPrinterPOS.Controls.Add(this.lbLabel3);
            this.pnlPrinterPOS.Controls.Add(this.nudTinggiLabel);
            this.pnlPrinterPOS.Controls.Add(this.lbLabel4);
            this.pnlPrinterPOS.Controls.Add(this.cbPrinter1);
            this.pnlPrinterPOS.Controls.Add(this.lbLabel2);
            this.pnlPrinterPOS.Controls.Add(this.lbJudul2);
            this.pnlPrinterPOS.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrinterPOS.Location = new System.Drawing.Point(0, 0);
            this.pnlPrinterPOS.Name = "pnlPrinterPOS";
            this.pnlPrinterPOS.Size = new System.Drawing.Size(241, 92);
            this.pnlPrinterPOS.TabIndex = 1;
            // 
            // cbKolom
            // 
            this.cbKolom.DisplayMember = "keterangan";
            this.cbKolom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKolom.FormattingEnabled = true;
            this.cbKolom.Location = new System.Drawing.Point(99, 45);
            this.cbKolom.Name = "cbKolom";
            this.cbKolom.Size = new System.Drawing.Size(130, 21);
            this.cbKolom.TabIndex = 6;
            this.cbKolom.ValueMember = "ukuran";
            // 
            // lbLabel3
            // 
            this.lbLabel3.AutoSize = true;
            this.lbLabel3.Location = new System.Drawing.Point(12, 48);
            this.lbLabel3.Name = "lbLabel3";
            this.lbLabel3.Size = new System.Drawing.Size(42, 13);
            this.lbLabel3.TabIndex = 5;
            this.lbLabel3.Text = "Kolom :";
            // 
            // nudTinggiLabel
            // 
            this.nudTinggiLabel.Location = new System.Drawing.Point(99, 67);
            this.nudTinggiLabel.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudTinggiLabel.Name = "nudTinggiLabel";
            this.nudTinggiLabel.Size = new System.Drawing.Size(60, 20);
            this.nudTinggiLabel.TabIndex = 8;
            // 
            // lbLabel4
            // 
            this.lbLabel4.AutoSize = true;
            this.lbLabel4.Location = new System.Drawing.Point(12, 69);
            this.lbLabel4.Name = "lbLabel4";
            this.lbLabel4.Size = new System.Drawing.Size(71, 13);
            this.lbLabel4.TabIndex = 7;
            this.lbLabel4.Text = "Tinggi Label :";
            // 
            // cbPrinter1
            // 
            this.cbPrinter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinter1.FormattingEnabled = true;
            this.cbPrinter1.Location = new System.Drawing.Point(99, 23);
            this.cbPrinter1.Name = "cbPrinter1";
            this.cbPrinter1.Size = new System.Drawing.Size(130, 21);
            this.cbPrinter1.TabIndex = 4;
            // 
            // lbLabel2
            // 
            this.lbLabel2.AutoSize = true;
            this.lbLabel2.Location = new System.Drawing.Point(12, 26);
            this.lbLabel2.Name = "lbLabel2";
            this.lbLabel2.Size = new System.Drawing.Size(43, 13);
            this.lbLabel2.TabIndex = 3;
            this.lbLabel2.Text = "Printer :";
            // 
            // lbJudul2
            // 
            this.lbJudul2.AutoSize = true;
            this.lbJudul2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbJudul2.Location = new System.Drawing.Point(12, 3);
            this.lbJudul2.Name = "lbJudul2";
            this.lbJudul2.Size = new System.Drawing.Size(87, 17);
            this.lbJudul2.TabIndex = 2;
            this.lbJudul2.Text = "Printer POS :";
            // 
            // pnlPrinterBarcode
            // 
            this.pnlPrinterBarcode.Controls.Add(this.nudDarkness);
            this.pnlPrinterBarcode.Controls.Add(this.cbArahCetak);
            this.pnlPrinterBarcode.Controls.Add(this.lbLabel8);
            this.pnlPrinterBarcode.Controls.Add(this.lbLabel7);
            this.pnlPrinterBarcode.Controls.Add(this.cbPrinter2);
            this.pnlPrinterBarcode.Controls.Add(this.lbLabel5);
            this.pnlPrinterBarcode.Controls.Add(this.lbJudul3);
            this.pnlPrinterBarcode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrinterBarcode.Location = new System.Drawing.Point(0, 92);
            this.pnlPrinterBarcode.Name = "pnlPrinterBarcode";
            this.pnlPrinterBarcode.Size = new System.Drawing.Size(241, 92);
            this.pnlPrinterBarcode.TabIndex = 9;
            // 
            // nudDarkness
            // 
            this.nudDarkness.Location = new System.Drawing.Point(99, 67);
            this.nudDarkness.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudDarkness.Name = "nudDarkness";
            this.nudDarkness.Size = new System.Drawing.Size(60, 20);
            this.nudDarkness.TabIndex = 16;
            this.nudDarkness.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // cbArahCetak
            // 
            this.cbArahCetak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbArahCetak.FormattingEnabled = true;
            this.cbArahCetak.Items.AddRange(new object[] {
            "Atas",
            "Bawah"});
            this.cbArahCetak.Location = new System.Drawing.Point(99, 45);
            this.cbArahCetak.Name = "cbArahCetak";
            this.cbArahCetak.Size = new System.Drawing.Size(130, 21);
            this.cbArahCetak.TabIndex = 14;
            // 
            // lbLabel8
            // 
            this.lbLabel8.AutoSize = true;
            this.lbLabel8.Location = new System.Drawing.Point(12, 69);
            this.lbLabel8.Name = "lbLabel8";
            this.lbLabel8.Size = new System.Drawing.Size(58, 13);
            this.lbLabel8.TabIndex = 15;
            this.lbLabel8.Text = "Darkness :";
            // 
            // lbLabel7
            // 
            this.lbLabel7.AutoSize = true;
            this.lbLabel7.Location = new System.Drawing.Point(12, 48);
            this.lbLabel7.Name = "lbLabel7";
            this.lbLabel7.Size = new System.Drawing.Size(66, 13);
            this.lbLabel7.TabIndex = 13;
            this.lbLabel7.Text = "Arah Cetak :";
            // 
            // cbPrinter2
            // 
            this.cbPrinter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinter2.FormattingEnabled = true;
            this.cbPrinter2.Location = new System.Drawing.Point(99, 23);
            this.cbPrinter2.Name = "cbPrinter2";
            this.cbPrinter2.Size = new System.Drawing.Size(130, 21);
            this.cbPrinter2.TabIndex = 12;
            // 
            // lbLabel5
            // 
            this.lbLabel5.AutoSize = true;
            this.lbLabel5.Location = new System.Drawing.Point(12, 26);
            this.lbLabel5.Name = "lbLabel5";
            this.lbLabel5.Size = new System.Drawing.Size(43, 13);
            this.lbLabel5.TabIndex = 11;
            this.lbLabel5.Text = "Printer :";
            // 
            // lbJudul3
            // 
            this.lbJudul3.AutoSize = true;
            this.lbJudul3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbJudul3.Location = new System.Drawing.Point(12, 3);
            this.lbJudul3.Name = "lbJudul3";
            this.lbJudul3.Size = new System.Drawing.Size(111, 17);
            this.lbJudul3.TabIndex = 10;
            this.lbJudul3.Text = "Printer Barcode :";
            // 
            // pnlSerialPort
            // 
            this.pnlSerialPort.Controls.Add(this.cbBaudrate);
            this.pnlSerialPort.Controls.Add(this.lbLabel11);
            this.pnlSerialPort.Controls.Add(this.cbCOMPort);
            this.pnlSerialPort.Controls.Add(this.lbLabel10);
            this.pnlSerialPort.Controls.Add(this.lbJudul4);
            this.pnlSerialPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSerialPort.Location = new System.Drawing.Point(0, 184);
            this.pnlSerialPort.Name = "pnlSerialPort";
            this.pnlSerialPort.Size = new System.Drawing.Size(241, 71);
            this.pnlSerialPort.TabIndex = 17;
            // 
            // cbBaudrate
            // 
            this.cbBaudrate.DisplayMember = "baud";
            this.cbBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudrate.FormattingEnabled = true;
            this.cbBaudrate.Items.AddRange(new object[] {
            "9.600 bps",
            "19.200 bps",
            "32.000 bps"});
            this.cbBaudrate.Location = new System.Drawing.Point(99, 45);
            this.cbBaudrate.Name = "cbBaudrate";
            this.cbBaudrate.Size = new System.Drawing.Size(130, 21);
            this.cbBaudrate.TabIndex = 22;
            this.cbBaudrate.ValueMember = "id";
            // 
            // lbLabel11
            // 
            this.lbLabel11.AutoSize = true;
            this.lbLabel11.Location = new System.Drawing.Point(12, 48);
            this.lbLabel11.Name = "lbLabel11";
            this.lbLabel11.Size = new System.Drawing.Size(56, 13);
            this.lbLabel11.TabIndex = 21;
            this.lbLabel11.Text = "Baudrate :";
            // 
            // cbCOMPort
            // 
            this.cbCOMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMPort.FormattingEnabled = true;
            this.cbCOMPort.Location = new System.Drawing.Point(99, 23);
            this.cbCOMPort.Name = "cbCOMPort";
            this.cbCOMPort.Size = new System.Drawing.Size(130, 21);
            this.cbCOMPort.TabIndex = 20;
            // 
            // lbLabel10
            // 
            this.lbLabel10.AutoSize = true;
            this.lbLabel10.Location = new System.Drawing.Point(12, 26);
            this.lbLabel10.Name = "lbLabel10";
            this.lbLabel10.Size = new System.Drawing.Size(59, 13);
            this.lbLabel10.TabIndex = 19;
            this.lbLabel10.Text = "COM Port :";
            // 
            // lbJudul4
            // 
            this.lbJudul4.AutoSize = true;
            this.lbJudul4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbJudul4.Location = new System.Drawing.Point(12, 3);
            this.lbJudul4.Name = "lbJudul4";
            this.lbJudul4.Size = new System.Drawing.Size(80, 17);
            this.lbJudul4.TabIndex = 18;
            this.lbJudul4.Text = "Serial Port :";
            // 
            // spMT
            // 
            this.spMT.Handshake = System.IO.Ports.Handshake.XOnXOff;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnStop);
            this.pnlButton.Controls.Add(this.btnStart);
            this.pnlButton.Controls.Add(this.btnUpdate);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 255);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(241, 55);
            this.pnlButton.TabIndex = 23;
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(148, 26);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(50, 26);
            this.btnStop.TabIndex = 26;
            this.btnStop.Text = "&Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(99, 26);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(50, 26);
            this.btnStart.TabIndex = 25;
            this.btnStart.Text = "&Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(99, 0);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(99, 26);
            this.btnUpdate.TabIndex = 24;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // fUtama
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(241, 310);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlSerialPort);
            this.Controls.Add(this.pnlPrinterBarcode);
            this.Controls.Add(this.pnlPrinterPOS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fUtama";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EvreZa Device Controller";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fUtama_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fUtama_FormClosed);
            this.Load += new System.EventHandler(this.fUtama_Load);
            this.Shown += new System.EventHandler(this.fUtama_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.fUtama_KeyUp);
            this.cmsMenu.ResumeLayout(false);
            this.pnlPrinterPOS.ResumeLayout(false);
            this.pnlPrinterPOS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTinggiLabel)).EndInit();
            this.pnlPrinterBarcode.ResumeLayout(false);
            this.pnlPrinterBarcode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDarkness)).EndInit();
            this.pnlSerialPort.ResumeLayout(false);
            this.pnlSerialPort.PerformLayout();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.NotifyIcon niTray;
        private System.Windows.Forms.Panel pnlPrinterPOS;
        private System.Windows.Forms.Label lbJudul2;
        private System.Windows.Forms.ComboBox cbKolom;
        private System.Windows.Forms.Label lbLabel3;
        private System.Windows.Forms.NumericUpDown nudTinggiLabel;
        private System.Windows.Forms.Label lbLabel4;
        private System.Windows.Forms.ComboBox cbPrinter1;
        private System.Windows.Forms.Label lbLabel2;
        private System.Windows.Forms.Panel pnlPrinterBarcode;
        private System.Windows.Forms.Label lbJudul3;
        private System.Windows.Forms.NumericUpDown nudDarkness;
        private System.Windows.Forms.ComboBox cbArahCetak;
        private System.Windows.Forms.Label lbLabel8;
        private System.Windows.Forms.Label lbLabel7;
        private System.Windows.Forms.ComboBox cbPrinter2;
        private System.Windows.Forms.Label lbLabel5;
        private System.Windows.Forms.Panel pnlSerialPort;
        private System.Windows.Forms.Label lbJudul4;
        private System.Windows.Forms.ComboBox cbBaudrate;
        private System.Windows.Forms.Label lbLabel11;
        private System.Windows.Forms.ComboBox cbCOMPort;
        private System.Windows.Forms.Label lbLabel10;
        private System.IO.Ports.SerialPort spMT;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnUpdate;
    }
}
