/*
 * Builds an ESC/POS command string in memory through chained calls, where each call appends one
 * printer command or some text and returns the same instance. GoPrint then sends the whole buffer
 * as one raw job through RawPrinter. Init must come first, because it replaces the buffer with ESC
 * @ and discards anything appended before it.
 */
namespace HJDeviceController.Classes
{
    public class EscPos
    {
        private string tBuffer;
        public EscPos Init()
        {
            tBuffer = "\x1B@";
            return this;
        }
        public EscPos LineSpacing(int pzSpace)
        {
            // Numeric arguments here and in the other commands are written as one character with
            // that code, which is the command's n byte.
            tBuffer += string.Format("\u001B3{0}", (char)pzSpace);
            return this;
        }

        public EscPos ResetLineSpacing()
        {
            tBuffer += "\u001B2";
            return this;
        }
        public EscPos Justify(int pzJustify)
        {
            tBuffer += string.Format("\u001Ba{0}", (char)pzJustify); //ESC a n
            return this;
        }
        public EscPos Font(int pzFont)
        {
            tBuffer += string.Format("\x1BM{0}", (char)pzFont); //ESC M n
            return this;
        }
        public EscPos Size(int pzWidth, int pzHeight)
        {
            // Width goes in the high nibble and height in the low nibble, so Size(1, 1) gives 17.
            tBuffer += string.Format("\x1D!{0}", (char)((pzWidth * 16) + pzHeight)); //GS ! n
            return this;
        }
        public EscPos Mode(byte pzFont, bool pzEmphas, bool pzDoubleHeight, bool pzDoubleWidth, bool pzUnderline)
        {
            // The bits follow ESC !: font in the low bits, emphasis 8, double height 16, double
            // width 32, underline 128. For example, emphasised double height with font 0 gives 24.
            byte n = (byte)((pzUnderline ? 128 : 0) + (pzDoubleWidth ? 32 : 0) + (pzDoubleHeight ? 16 : 0) + (pzEmphas ? 8 : 0) + pzFont);
            tBuffer += string.Format("\x1B!{0}", (char)n); //ESC ! n
            return this;

        }
        public EscPos PrintFeed(int pzFeed)
        {
            tBuffer += string.Format("\x1BJ{0}", (char)pzFeed); //ESC J n
            return this;
        }

        public EscPos PrintFeedLine(int pzLine)
        {
            tBuffer += string.Format("\u001Bd{0}", (char)pzLine); //ESC d n
            return this;
        }
        public EscPos PrintFeedRevLine(int pzLine)
        {
            tBuffer += string.Format("\u001Be{0}", (char)pzLine); //ESC  e n
            return this;
        }
        public EscPos Underline(bool pzOnOff)
        {
            tBuffer += string.Format("\x1B-{0}", (char)(pzOnOff ? 1 : 0)); //ESC - n
            return this;
        }
        public EscPos Emphasized(bool pzOnOff)
        {
            tBuffer += string.Format("\u001BE{0}", (char)(pzOnOff ? 1 : 0)); //ESC E n
            return this;
        }
        public EscPos DoubleStrike(bool pzOnOff)
        {
            tBuffer += string.Format("\x1BG{0}", (char)(pzOnOff ? 1 : 0)); //ESC G n
            return this;
        }
        public EscPos Write(string pzData)
        {
            tBuffer += pzData;
            return this;
        }
        public EscPos WriteLine(string pzData)
        {
            tBuffer += pzData + "\n";
            return this;
        }
        public EscPos PaperCut(bool pzFullCut)
        {
            // m is 0 for a full cut and 1 for a partial cut.
            tBuffer += string.Format("\x1DV{0}", (char)((pzFullCut) ? 0 : 1));
            return this;
        }
        public EscPos FeedPaperCut(bool pzFullCut, int pzFeed)
        {
            // Uses the GS V forms that feed by pzFeed before cutting: 0x41 for a full cut and 0x42
            // for a partial cut.
            tBuffer += string.Format("\x1DV{0}{1}", (char)((pzFullCut) ? 0x41 : 0x42), (char)pzFeed);
            return this;
        }

        public bool GoPrint(string pzPrinterName)
        {
            bool zStatus = false;
            // Returns false without printing when the buffer is empty, and otherwise returns
            // RawPrinter's result. It throws if Init was never called, since the buffer is still
            // null.
            if (tBuffer.Length>0)
            {
                zStatus = RawPrinter.SendStringToPrinter(pzPrinterName, tBuffer);
            }
            return zStatus;
        }
    }
}
