/*
 * Shapes of the JSON messages exchanged over the WebSocket: an envelope with a command name and
 * one parameter, plus the label and receipt payloads that arrive base64-encoded inside that
 * parameter.
 */
namespace HJDeviceController.Classes
{
    public class CWsCommand
    {
        /// <summary>
        /// Replies reuse the received object, so the client gets its own command name back with
        /// param1 replaced.
        /// </summary>
        public string command { get; set; }
        public string param1 { get; set; }
    }
    public class CDataCetakBarcode
    {
        public System.Collections.Generic.IList<CItemCetakBarcode> data { get; set; }
    }
    public class CItemCetakBarcode
    {
        public string barcode { get; set; }   
        public string nmbarang { get; set; }   
        /// <summary>
        /// Number of copies of this label; zero or a negative count prints none.
        /// </summary>
        public int jumlah { get; set; }   
    }
    /// <summary>
    /// Each receipt item carries the header and totals fields as well as its own line fields; the
    /// printing code takes store, customer, totals and notes from the first item only.
    /// </summary>
    public class CItemNotaJual
    {
        public string nmtoko { get; set; }
        public string alamattoko { get; set; }
        public string nmrtelepontoko { get; set; }
        public string kotatoko { get; set; }
        public System.DateTime tanggal { get; set; }
        public string nmcustomer { get; set; }
        public string npwp { get; set; }
        public string alamat { get; set; }
        public string telepon { get; set; }
        public string keterangan { get; set; }
        public string nobukti { get; set; }
        public string nmsales { get; set; }
        public decimal total { get; set; }
        public float discountpglb { get; set; }
        public decimal discounthglb { get; set; }
        public decimal totalakhir { get; set; }
        public string kode { get; set; }
        public string nama { get; set; }
        public float jumlah { get; set; }
        public string nmsatuan { get; set; }
        public decimal harga { get; set; }
        public float discountp1 { get; set; }
        public decimal discounth { get; set; }
        public decimal hargaakhir { get; set; }
        public decimal harganormal { get; set; }
        public decimal totaljual { get; set; }
        public decimal hemat { get; set; }
        public decimal bayar { get; set; }
        public decimal kembali { get; set; }
        public string notanote { get; set; }
        public string notanote1 { get; set; }
    }
    public class CListNotaJual
    {
        public System.Collections.Generic.IList<CItemNotaJual> data { get; set; }
    }
}
