/*
 * Keeps the application's settings in one shared object that is read from and written to a JSON
 * file, setting.cfg, in a folder under the local application data directory named after the
 * executing assembly. Load must run before any property or Save is used, because every property
 * reads or writes _cfg directly and _cfg stays null until Load assigns it. Setters change only the
 * in-memory copy, and nothing reaches disk until Save serializes the whole object.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Reflection;

namespace HJDeviceController.Classes
{
   public class CConfig
    {
        private static CItemConfig _cfg;
        private static string _cfgpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),Assembly.GetExecutingAssembly().GetName().Name);
        private static string _cfgfile = Path.Combine(_cfgpath, "setting.cfg");

        public static void Load()
        {
            // When no file exists yet, the defaults below live only in memory until Save is
            // called, and the folder is not created here.
            if (File.Exists(_cfgfile))
            {
                using (StreamReader reader = new StreamReader(_cfgfile))
                {
                    string json = reader.ReadToEnd();
                    _cfg = JsonSerializer.Deserialize<CItemConfig>(json);
                }
            }
            else
            {
                _cfg = new CItemConfig();
                _cfg.printposena = true;
                _cfg.printerpos = "";
                // A value of 32 selects the narrow receipt layout; the receipt code treats 40 as
                // the only other width.
                _cfg.kolom = 32;
                // Zero means the receipt code leaves the printer's line spacing unchanged.
                _cfg.tinggilabel = 0;
                _cfg.printbcena = true;
                _cfg.printerbarcode = "";
                // Only the value Bawah flips label orientation in the barcode job; Atas and any
                // other text keep the default.
                _cfg.arahcetak = "Atas";
                _cfg.darkness = 8;
                _cfg.comportena = false;
                _cfg.comport = "";
                _cfg.baudrate = 9600;
            }
        }
        public static void Save()
        {
            // The folder is created here on first save, since Load never creates it.
            if (!Directory.Exists(_cfgpath))
            {
                Directory.CreateDirectory(_cfgpath);
            }
            string json = JsonSerializer.Serialize(_cfg, new JsonSerializerOptions { WriteIndented = true });
            // FileMode.Create truncates an existing file, so each save replaces the whole file
            // with the current settings.
            using (StreamWriter writer = new StreamWriter(new FileStream(_cfgfile, FileMode.Create, FileAccess.Write)))
            {
                writer.Write(json);
            }
        }
        public static bool PrinterPOSEnable
        {
            get { return _cfg.printposena; }
            set { _cfg.printposena = value; }
        }
        public static string PrinterPOS
        {
            get { return _cfg.printerpos; }
            set { _cfg.printerpos = value; }
        }
        public static int Kolom
        {
            get { return _cfg.kolom; }
            set { _cfg.kolom = value; }
        }
        public static int TinggiLabel
        {
            get { return _cfg.tinggilabel; }
            set { _cfg.tinggilabel = value; }
        }
        public static bool PrinterBarcodeEnable
        {
            get { return _cfg.printbcena; }
            set { _cfg.printbcena = value; }
        }
        public static string PrinterBarcode
        {
            get { return _cfg.printerbarcode; }
            set { _cfg.printerbarcode = value; }
        }
        public static string ArahCetak
        {
            get { return _cfg.arahcetak; }
            set { _cfg.arahcetak = value; }
        }
        public static int Darkness
        {
            get { return _cfg.darkness; }
            set { _cfg.darkness = value; }
        }
        public static bool COMPortEnable
        {
            get { return _cfg.comportena; }
            set { _cfg.comportena = value; }
        }
        public static string COMPort
        {
            get { return _cfg.comport; }
            set { _cfg.comport = value; }
        }
        public static int Baudrate
        {
            get { return _cfg.baudrate; }
            set { _cfg.baudrate = value; }
        }
    }
}
