/*
 * Plain mutable property bag with no logic: three bool flags, four strings and four ints, each set
 * on its own, with no checks and only the type defaults.
 */
namespace HJDeviceController.Classes
{
    public class CItemConfig
    {
        public bool printposena { get; set; }
        public string printerpos { get; set; }
        public int kolom { get; set; }
        public int tinggilabel { get; set; }
        public bool printbcena { get; set; }
        public string printerbarcode { get; set; }
        public string arahcetak { get; set; }
        public int darkness { get; set; }
        public bool comportena { get; set; }
        public string comport { get; set; }
        public int baudrate { get; set; }
    }
}
