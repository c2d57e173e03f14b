/*
 * Dialog for three device flags held in CConfig: when shown it reloads the config into the check
 * boxes, and Update writes the boxes back, saves and closes.
 */
using HJDeviceController.Classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HJDeviceController;

public class fSetting : Form
{
    private IContainer components;
    private CheckBox cbPrinterPOS;
    private CheckBox cbPrinterBarcode;
    private CheckBox cbSerialPort;
    private Button btnUpdate;

    public fSetting()
    {
        InitializeComponent();
    }

    private void fSetting_Shown(object sender, EventArgs e)
    {
        // Load runs before the flags are read, so the boxes show the stored values.
        CConfig.Load();

        cbPrinterPOS.Checked = CConfig.PrinterPOSEnable;
        cbPrinterBarcode.Checked = CConfig.PrinterBarcodeEnable;
        cbSerialPort.Checked = CConfig.COMPortEnable;
    }

    private void btnUpdate_Click(object sender, EventArgs e)
    {
        // The POS box is created disabled, so this writes back the value loaded when the form was
        // shown.
        CConfig.PrinterPOSEnable = cbPrinterPOS.Checked;
        CConfig.PrinterBarcodeEnable = cbPrinterBarcode.Checked;
        CConfig.COMPortEnable = cbSerialPort.Checked;

        // Closing without Update skips Save.
        CConfig.Save();
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(fSetting));
        cbPrinterPOS = new CheckBox();
        cbPrinterBarcode = new CheckBox();
        cbSerialPort = new CheckBox();
        btnUpdate = new Button();
        SuspendLayout();

        cbPrinterPOS.AutoSize = true;
        cbPrinterPOS.Enabled = false;
        cbPrinterPOS.Location = new Point(12, 12);
        cbPrinterPOS.Name = "cbPrinterPOS";
        cbPrinterPOS.Size = new Size(81, 17);
        cbPrinterPOS.TabIndex = 1;
        cbPrinterPOS.Text = "Printer POS";
        cbPrinterPOS.UseVisualStyleBackColor = true;

        cbPrinterBarcode.AutoSize = true;
        cbPrinterBarcode.Location = new Point(12, 32);
        cbPrinterBarcode.Name = "cbPrinterBarcode";
        cbPrinterBarcode.Size = new Size(99, 17);
        cbPrinterBarcode.TabIndex = 2;
        cbPrinterBarcode.Text = "Printer Barcode";
        cbPrinterBarcode.UseVisualStyleBackColor = true;

        cbSerialPort.AutoSize = true;
        cbSerialPort.Location = new Point(12, 53);
        cbSerialPort.Name = "cbSerialPort";
        cbSerialPort.Size = new Size(74, 17);
        cbSerialPort.TabIndex = 3;
        cbSerialPort.Text = "Serial Port";
        cbSerialPort.UseVisualStyleBackColor = true;

        btnUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnUpdate.Location = new Point(12, 71);
        btnUpdate.Name = "btnUpdate";
        btnUpdate.Size = new Size(77, 26);
        btnUpdate.TabIndex = 4;
        btnUpdate.Text = "&Update";
        btnUpdate.UseVisualStyleBackColor = true;
        btnUpdate.Click += new EventHandler(btnUpdate_Click);

        AutoScaleMode = AutoScaleMode.None;
        ClientSize = new Size(123, 109);
        Controls.Add(btnUpdate);
        Controls.Add(cbSerialPort);
        Controls.Add(cbPrinterBarcode);
        Controls.Add(cbPrinterPOS);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = (Icon)resources.GetObject("$this.Icon");
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "fSetting";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Setting";
        Shown += new EventHandler(fSetting_Shown);
        ResumeLayout(false);
        PerformLayout();
    }
}
