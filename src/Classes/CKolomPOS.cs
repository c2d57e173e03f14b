/*
 * Pairs a size with a description; the constructor sets both, and they are read-only afterwards.
 */
namespace HJDeviceController.Classes
{
    class CKolomPOS
    {
        public int ukuran { get; }
        public string keterangan { get; }
        public CKolomPOS(int pzUkuran, string pzKeterangan)
        {
            ukuran = pzUkuran;
            keterangan = pzKeterangan;
        }
    }
}
