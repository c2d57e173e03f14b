/*
 * Runs a WebSocket server (port 13071, path "/hjdc", served by CWssp) and can also open a serial
 * port, with the main form acting as a tray-hidden settings panel for printer and serial options
 * held in CConfig. Load reads the config, registers the program to start at logon and starts the
 * service; Shown then hides the form and sizes it to the enabled sections. Start and Stop lock or
 * unlock the section controls, and Update is enabled only while stopped, so CConfig is written
 * back only then. A user close just hides the form to the tray; only the tray Exit item sets
 * IsExit, which lets the close go through.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using HJDeviceController.Classes;
using HJDeviceController.Properties;
using Microsoft.Win32;
using WebSocketSharp.Server;
// ReSharper disable InconsistentNaming

namespace HJDeviceController
{
    public partial class fUtama : Form
    {
        /// <summary>
        /// Created on the first start and kept afterwards, so a later start restarts the same
        /// server instance.
        /// </summary>
        private WebSocketServer vws;
        private bool IsExit = false;

        public fUtama()
        {
            InitializeComponent();
        }

        #region Event

        #region fUtama

        private void fUtama_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Unless IsExit is set, a close by the user only hides the form to the tray and the service
        /// keeps running; a logoff or shutdown closes it.
        /// </summary>
        private void fUtama_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!IsExit && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                
                SuspendLayout();
                Visible = false;
                WindowState = FormWindowState.Minimized;
                ResumeLayout(false);
            }
        }

        private void fUtama_Load(object sender, EventArgs e)
        {
            // Must run before ProsesStart, which reads the enable flags, port name and baud rate
            // from CConfig.
            CConfig.Load();

            SetAutoRun();
            ProsesStart();
        }

        private void fUtama_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so the form starts hidden with the service already running.
            Visible = false;
            SetKontrol();
        }

        #endregion

        #region vUtama

        private void fUtama_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+Alt+Enter opens fSetting only while stopped, since btnStart is enabled
            // only then. Afterwards the lists are rebound and the panels resized from CConfig.
            if (e.Shift && e.Alt && e.Control && e.KeyCode == Keys.Enter && btnStart.Enabled)
            {
                var vSetting = new fSetting();
                vSetting.ShowDialog();
                vSetting.Close();

                CetakSetting();
                SetKontrol();
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            ProsesStart();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            ProsesEnd();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Only enabled sections are written. A list with nothing selected (before CetakSetting
            // binds it, or when the saved value is not one of its items) keeps the saved value.
            if (CConfig.PrinterPOSEnable)
            {
                CConfig.PrinterPOS = cbPrinter1.Text;
                CConfig.Kolom = (int?)cbKolom.SelectedValue ?? CConfig.Kolom;
                CConfig.TinggiLabel = (int)nudTinggiLabel.Value;
            }

            if (CConfig.PrinterBarcodeEnable)
            {
                CConfig.PrinterBarcode = cbPrinter2.Text;
                CConfig.ArahCetak = cbArahCetak.Text;
                CConfig.Darkness = (int)nudDarkness.Value;
            }

            if (CConfig.COMPortEnable)
            {
                CConfig.COMPort = cbCOMPort.Text;
                CConfig.Baudrate = (int?)cbBaudrate.SelectedValue ?? CConfig.Baudrate;
            }

            CConfig.Save();
        }

        #endregion

        #region tray

        private void tsmiSetting_Click(object sender, EventArgs e)
        {
            Visible = true;
            WindowState = FormWindowState.Normal;

            CetakSetting();
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            IsExit = true;

            ProsesEnd();
            Close();
        }
        
        #endregion

        #endregion

        #region Private Function

        private void CetakSetting()
        {
            IList<string> vsPrinter1 = new List<string>();
            IList<string> vsPrinter2 = new List<string>();
            IList<string> vsCOMPort = new List<string>();

            // Each printer combo box gets its own list. Two combo boxes bound to one list share a
            // currency position, so choosing a printer in one would change the other.
            foreach (var vPrinter in PrinterSettings.InstalledPrinters)
            {
                vsPrinter1.Add(vPrinter.ToString());
                vsPrinter2.Add(vPrinter.ToString());
            }
            foreach (var vComPort in SerialPort.GetPortNames())
            {
                vsCOMPort.Add(vComPort);
            }

            cbPrinter1.DataSource = vsPrinter1;
            cbPrinter1.Text = CConfig.PrinterPOS;
            cbKolom.DataSource = new List<CKolomPOS> {new CKolomPOS(32, "32 kolom"), new CKolomPOS(40, "40 kolom")};
            // Matched through the designer's ValueMember "ukuran", e.g. Kolom 40 selects the "40
            // kolom" item.
            cbKolom.SelectedValue = CConfig.Kolom;
            // NumericUpDown rejects values outside its range, so a saved height outside 0 to 90
            // (or a darkness outside 0 to 15 below) throws here.
            nudTinggiLabel.Value = CConfig.TinggiLabel;

            cbPrinter2.DataSource = vsPrinter2;
            cbPrinter2.Text = CConfig.PrinterBarcode;
            cbArahCetak.Text = CConfig.ArahCetak;
            nudDarkness.Value = CConfig.Darkness;

            cbCOMPort.DataSource = vsCOMPort;
            cbCOMPort.Text = CConfig.COMPort;
            // Replaces the designer's fixed items. The designer's DisplayMember and ValueMember
            // pick the CBaudrate fields, so a saved Baudrate of 19200 selects "19.200 bps".
            cbBaudrate.DataSource = new List<CBaudrate> { new CBaudrate(9600, "9.600 bps"), new CBaudrate(19200, "19.200 bps"), new CBaudrate(38400, "38.400 bps") };
            cbBaudrate.SelectedValue = CConfig.Baudrate;
        }

        private void ProsesStart()
        {
            if (vws == null)
            {
                vws = new WebSocketServer(13071);
                // websocket-sharp creates a separate CWssp instance for each client session on
                // this path.
                vws.AddWebSocketService<CWssp>("/hjdc");
            }
            vws.Start();
            
            // Controls of enabled sections are locked while the service runs, so the values shown
            // match the ones in use.
            niTray.Icon = Resources.statusconnect;

            if (CConfig.PrinterPOSEnable)
            {
                cbPrinter1.Enabled = false;
                cbKolom.Enabled = false;
                nudTinggiLabel.Enabled = false;
            }
            if (CConfig.PrinterBarcodeEnable)
            {
                cbPrinter2.Enabled = false;
                cbArahCetak.Enabled = false;
                nudDarkness.Enabled = false;
            }
            if (CConfig.COMPortEnable)
            {
                cbCOMPort.Enabled = false;
                cbBaudrate.Enabled = false;

                // If the port fails to open, the error is shown and the rest keeps running.
                try
                {
                    spMT.PortName = CConfig.COMPort;
                    spMT.BaudRate = CConfig.Baudrate;
                    // Sets the line ending used by ReadLine and WriteLine on this port.
                    spMT.NewLine = "\r\n";
                    spMT.Open();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Update is off while running, so settings can only be saved after a stop.
            btnUpdate.Enabled = false;
            btnStart.Enabled = false;
            btnStop.Enabled = true;
        }

        private void ProsesEnd()
        {
            try
            {
                // If either call throws, the whole block is skipped and the icon and the control
                // states stay as they were.
                vws.Stop();
                spMT.Close();

                niTray.Icon = Resources.statusdisconnect;

                cbPrinter1.Enabled = true;
                cbKolom.Enabled = true;
                nudTinggiLabel.Enabled = true;

                cbPrinter2.Enabled = true;
                cbArahCetak.Enabled = true;
                nudDarkness.Enabled = true;

                cbCOMPort.Enabled = true;
                cbBaudrate.Enabled = true;

                btnUpdate.Enabled = true;
                btnStart.Enabled = true;
                btnStop.Enabled = false;
            }
            catch (Exception)
            {
            }
        }

        private void SetKontrol()
        {
            pnlPrinterPOS.Visible = CConfig.PrinterPOSEnable;
            pnlPrinterBarcode.Visible = CConfig.PrinterBarcodeEnable;
            pnlSerialPort.Visible = CConfig.COMPortEnable;

            // The height is 39 plus the panels that are shown. With all sections enabled it is 39
            // + 55 + 92 + 92 + 71 = 349. With only the serial port enabled it is 39 + 55 + 71 =
            // 165.
            var vHeight = 39 + pnlButton.Height;
            if (CConfig.PrinterPOSEnable)
            {
                vHeight = vHeight + pnlPrinterPOS.Height;
            }
            if (CConfig.PrinterBarcodeEnable)
            {
                vHeight = vHeight + pnlPrinterBarcode.Height;
            }
            if (CConfig.COMPortEnable)
            {
                vHeight = vHeight + pnlSerialPort.Height;
            }
            Height = vHeight;
        }

        private void SetAutoRun()
        {
            // The value sits in the current user's Run key, named after the form's Text and
            // pointing at the entry executable, so the program starts at that user's logon. If the
            // key cannot be opened, nothing is written.
            var rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
            if (rk != null)
            {
                rk.SetValue(Text, Assembly.GetEntryAssembly().Location);
                rk.Close();
            }
        }
        #endregion
    }
}
