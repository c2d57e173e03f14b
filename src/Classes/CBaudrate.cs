/*
 * Pairs a numeric id with a baud text, both fixed at construction.
 */
namespace HJDeviceController.Classes
{
    class CBaudrate
    {
        public int id { get; }
        public string baud { get; }
        public CBaudrate(int pzId, string pzBaud)
        {
            id = pzId;
            baud = pzBaud;
        }
    }
}
