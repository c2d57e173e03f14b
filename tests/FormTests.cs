/*
 * GUI tests for the main form fUtama. Each test runs it on its own STA thread through
 * TestSupport.WithMainForm, with a real tray icon, a WebSocket server on port 13071, the user
 * registry and pseudo-terminal serial ports. Private controls are reached by reflection through
 * Field, and protected handlers such as OnKeyUp and OnFormClosing are invoked the same way.
 * Settings the form must start with are saved first with StoredSettings. Values changed while the
 * server is stopped are set on CConfig in memory, and btnStart or btnUpdate then acts on them.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HJDeviceController.Classes;
using Microsoft.Win32;
using Xunit;
using static HJDeviceController.Tests.TestSupport;

namespace HJDeviceController.Tests
{
    public class FormTests
    {
        private const string Url = "ws://127.0.0.1:13071/hjdc";
        private const string Ping = "{\"command\":\"ping\",\"param1\":\"\"}";
        private const string Pong = "{\"command\":\"ping\",\"param1\":\"PONG\"}";

        /// <summary>
        /// Button.PerformClick does nothing unless the button can be selected, that is, enabled and
        /// visible, so tests open the settings window with ShowSettings before clicking.
        /// </summary>
        private static void Click(fUtama form, string name)
        {
            Field<Button>(form, name).PerformClick();
        }

        /// <summary>Tray "Konfigurasi...".</summary>
        private static void ShowSettings(fUtama form)
        {
            Field<ToolStripMenuItem>(form, "tsmiSetting").PerformClick();
            // Pumps messages for up to five seconds until the window appears.
            Assert.True(Until(() => form.Visible));
        }

        private static string Run(string file, string args)
        {
            var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading all output before WaitForExit keeps a full pipe from blocking the child.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        [Fact]
        public void StartServesFromTheTrayAndWritesAutorun()
        {
            StoredSettings(() => { });
            const string run = @"Software\Microsoft\Windows\CurrentVersion\Run";
            // Creating the Run key first means OpenSubKey below returns a key rather than null.
            Registry.CurrentUser.CreateSubKey(run).Close();

            WithMainForm(form =>
            {
                // After start the form is hidden and shows only as a tray icon, yet the server
                // already answers ping.
                Assert.False(form.Visible);
                Assert.NotNull(Field<NotifyIcon>(form, "niTray").Icon);
                Assert.Equal(Pong, Send(Url, Ping));
                // btnUpdate stays disabled while the server runs.
                Assert.False(Field<Button>(form, "btnUpdate").Enabled);
                // The autorun value is named after the form's Text and holds the path of the
                // running executable.
                Assert.Equal(Assembly.GetEntryAssembly().Location, Registry.CurrentUser.OpenSubKey(run).GetValue(form.Text));
            });
        }

        [Fact]
        public void SettingsWindowShowsTheStoredSettings()
        {
            // Written to the file before the form starts, because the window is expected to show
            // what is stored.
            StoredSettings(() =>
            {
                CConfig.Kolom = 40;
                CConfig.TinggiLabel = 20;
                CConfig.ArahCetak = "Bawah";
                CConfig.Darkness = 3;
                CConfig.Baudrate = 38400;
            });

            WithMainForm(form =>
            {
                ShowSettings(form);

                Assert.Equal(PrinterSettings.InstalledPrinters.Count, Field<ComboBox>(form, "cbPrinter1").Items.Count);
                Assert.Equal(PrinterSettings.InstalledPrinters.Count, Field<ComboBox>(form, "cbPrinter2").Items.Count);
                // The Kolom and baud boxes are bound by value: SelectedValue holds the int, while
                // the baud box's Text shows the formatted rate, 38400 as "38.400 bps".
                Assert.Equal(40, Field<ComboBox>(form, "cbKolom").SelectedValue);
                Assert.Equal(20, Field<NumericUpDown>(form, "nudTinggiLabel").Value);
                Assert.Equal("Bawah", Field<ComboBox>(form, "cbArahCetak").Text);
                Assert.Equal(3, Field<NumericUpDown>(form, "nudDarkness").Value);
                Assert.Equal(38400, Field<ComboBox>(form, "cbBaudrate").SelectedValue);
                Assert.Equal("38.400 bps", Field<ComboBox>(form, "cbBaudrate").Text);
            });
        }

        [Fact]
        public void StopThenStartServesAgainOnTheSamePort()
        {
            StoredSettings(() => { });

            WithMainForm(form =>
            {
                ShowSettings(form);
                Click(form, "btnStop");
                // Stopping closes the port, so Send gets no connection and returns null, and the
                // settings controls become editable.
                Assert.Null(Send(Url, Ping));
                Assert.True(Field<Button>(form, "btnUpdate").Enabled);
                Assert.True(Field<ComboBox>(form, "cbPrinter1").Enabled);

                Click(form, "btnStart");
                // Start binds port 13071 again, so the stop must have released it.
                Assert.Equal(Pong, Send(Url, Ping));
                Assert.False(Field<ComboBox>(form, "cbPrinter1").Enabled);
            });
        }

        [Fact]
        public void UpdateWritesTheShownValues()
        {
            StoredSettings(() => CConfig.Baudrate = 115200);

            WithMainForm(form =>
            {
                ShowSettings(form);
                Click(form, "btnStop");
                Field<ComboBox>(form, "cbKolom").SelectedValue = 40;
                Field<NumericUpDown>(form, "nudTinggiLabel").Value = 24;
                Field<ComboBox>(form, "cbArahCetak").Text = "Bawah";
                Field<NumericUpDown>(form, "nudDarkness").Value = 5;
                // The sections dialog has turned the serial port on; the saved rate is not in its list.
                CConfig.COMPortEnable = true;
                Click(form, "btnUpdate");
            });

            // Kolom is reset in memory, so the assert for 40 proves that Load read what Update
            // saved.
            CConfig.Kolom = 32;
            CConfig.Load();
            Assert.Equal(40, CConfig.Kolom);
            Assert.Equal(24, CConfig.TinggiLabel);
            Assert.Equal("Bawah", CConfig.ArahCetak);
            Assert.Equal(5, CConfig.Darkness);
            Assert.Equal(115200, CConfig.Baudrate);
        }

        [Fact]
        public void SectionsDialogSavesTheFlagsAndTheWindowFollows()
        {
            StoredSettings(() => { });

            WithMainForm(form =>
            {
                ShowSettings(form);
                Click(form, "btnStop");
                var dialogSeen = false;
                // This WinForms timer ticks on this thread's message loop, which keeps running
                // while the dialog is open; the asserts right after OnKeyUp show that the call
                // returns only once the dialog has closed.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    fSetting dialog = Application.OpenForms.OfType<fSetting>().FirstOrDefault();
                    // fSetting_Shown has run once the POS box shows its stored flag.
                    if (dialog != null && Field<CheckBox>(dialog, "cbPrinterPOS").Checked)
                    {
                        timer.Stop();
                        // Records the dialog's starting state for the defaults, barcode on and
                        // serial off, before it flips both and saves.
                        dialogSeen = Field<CheckBox>(dialog, "cbPrinterBarcode").Checked && !Field<CheckBox>(dialog, "cbSerialPort").Checked;
                        Field<CheckBox>(dialog, "cbPrinterBarcode").Checked = false;
                        Field<CheckBox>(dialog, "cbSerialPort").Checked = true;
                        Field<Button>(dialog, "btnUpdate").PerformClick();
                    }
                };
                timer.Start();

                // Ctrl+Shift+Alt+Enter on key-up opens the sections dialog.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { new KeyEventArgs(Keys.Control | Keys.Shift | Keys.Alt | Keys.Enter) });

                Assert.True(dialogSeen);
                // The panels follow the saved flags as soon as the dialog closes.
                Assert.False(Field<Panel>(form, "pnlPrinterBarcode").Visible);
                Assert.True(Field<Panel>(form, "pnlSerialPort").Visible);
                Assert.Equal(39 + 55 + 92 + 71, form.Height);
            });

            // The flags also reach the file.
            CConfig.Load();
            Assert.False(CConfig.PrinterBarcodeEnable);
            Assert.True(CConfig.COMPortEnable);
        }

        [Fact]
        public void StartOpensTheSerialPortAndAChangedPortAfterStop()
        {
            string dir = Path.GetDirectoryName(CfgFile);
            // socat makes a linked pair of pseudo-terminals with symlinks in the settings folder;
            // readlink gives their real device paths, which show up in the fd listing.
            Process socat = Process.Start("socat", $"pty,raw,echo=0,link={dir}/ttyS-a pty,raw,echo=0,link={dir}/ttyS-b");
            try
            {
                Assert.True(Until(() => File.Exists($"{dir}/ttyS-a") && File.Exists($"{dir}/ttyS-b")));
                string ptyA = Run("readlink", $"{dir}/ttyS-a"), ptyB = Run("readlink", $"{dir}/ttyS-b");
                // ls -l on /proc/<pid>/fd shows link targets, so an open device path appears in
                // this text.
                string openFiles() => Run("ls", $"-l /proc/{Process.GetCurrentProcess().Id}/fd");
                StoredSettings(() =>
                {
                    CConfig.COMPortEnable = true;
                    CConfig.COMPort = $"{dir}/ttyS-a";
                    CConfig.Baudrate = 19200;
                });

                WithMainForm(form =>
                {
                    Assert.Contains(ptyA, openFiles());
                    // The stored port is opened at start with the stored 19200 baud.
                    Assert.Contains("speed 19200 baud", Run("stty", $"-F {ptyA}"));

                    ShowSettings(form);
                    Click(form, "btnStop");
                    // Stopping closes the device.
                    Assert.DoesNotContain(ptyA, openFiles());
                    CConfig.COMPort = $"{dir}/ttyS-b";
                    CConfig.Baudrate = 38400;
                    // Start uses the in-memory port and baud without an Update.
                    Click(form, "btnStart");

                    Assert.Contains(ptyB, openFiles());
                    Assert.DoesNotContain(ptyA, openFiles());
                    Assert.Contains("speed 38400 baud", Run("stty", $"-F {ptyB}"));

                    Click(form, "btnStop");
                    // For a missing device the timer catches and closes another open form, whose
                    // caption must be the main form's Text; the server still starts.
                    CConfig.COMPort = $"{dir}/ttyS-missing";
                    Form shown = null;
                    var timer = new Timer { Interval = 50 };
                    timer.Tick += (s, e) =>
                    {
                        shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                        if (shown != null)
                        {
                            timer.Stop();
                            shown.Close();
                        }
                    };
                    timer.Start();
                    Click(form, "btnStart");
                    // If no other form appeared, shown stays null and the assert fails.
                    Assert.Equal(form.Text, shown?.Text);
                    Assert.Equal(Pong, Send(Url, Ping));
                });
            }
            finally
            {
                socat.Kill();
            }
        }

        [Fact]
        public void ClosingHidesAndExitEnds()
        {
            StoredSettings(() => { });

            WithMainForm(form =>
            {
                ShowSettings(form);
                var logoff = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
                // A shutdown close must not be cancelled.
                typeof(Form).GetMethod("OnFormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { logoff });
                Assert.False(logoff.Cancel);
                // A plain close only hides the form: it is not disposed and the server keeps
                // answering.
                form.Close();
                Assert.False(form.IsDisposed);
                Assert.False(form.Visible);
                Assert.Equal(Pong, Send(Url, Ping));

                // Tray Exit disposes the form and stops the server.
                Field<ToolStripMenuItem>(form, "tsmiExit").PerformClick();
                Assert.True(form.IsDisposed);
                Assert.Null(Send(Url, Ping));
            });
        }
    }
}
