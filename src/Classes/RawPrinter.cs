/*
 * Sends a string to a named Windows printer as one RAW spooler job through the winspool API, so
 * the bytes reach the device unchanged. The public method turns the string into bytes, then opens
 * the printer, starts a document and a page, and writes. It unwinds each step it started in
 * reverse order. It returns true only when the write succeeds and every byte was accepted.
 */
using System;
using System.Runtime.InteropServices;

namespace HJDeviceController.Classes
{
    public class RawPrinter
    {
        /// <summary>
        /// Sequential ANSI layout makes the three strings marshal as the level 1 document info that
        /// StartDocPrinterA reads, so the field order must stay as is.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class DOCINFOA
        {
            public string pDocName;
            public string pOutputFile;
            public string pDataType;
        }

        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool OpenPrinter(string szPrinter, out IntPtr hPrinter, IntPtr pd);

        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFOA di);

        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        /// <summary>
        /// Sends pzData as one RAW document; each character goes out as one byte.
        /// </summary>
        public static bool SendStringToPrinter(string pzPrinterName, string pzData)
        {
            byte[] bytes = new byte[pzData.Length];
            // The cast keeps only each char's low 8 bits, so control bytes such as 0x1B pass
            // through exactly and characters above U+00FF are truncated; a null pzData throws
            // here, before any printer is opened.
            for (int i = 0; i < pzData.Length; i++)
            {
                bytes[i] = (byte)pzData[i];
            }

            IntPtr hPrinter;
            // An unknown printer name makes the open fail, and the method returns false without
            // any other spooler call.
            if (!OpenPrinter(pzPrinterName, out hPrinter, IntPtr.Zero))
            {
                return false;
            }
            bool zStatus = false;
            // Level 1 matches DOCINFOA, and a zero return means no job was created, so only the
            // close runs; the null pOutputFile sends the job to the printer, not to a file.
            if (StartDocPrinter(hPrinter, 1, new DOCINFOA { pDocName = "HJDeviceController", pDataType = "RAW" }) != 0)
            {
                if (StartPagePrinter(hPrinter))
                {
                    int written;
                    // A partial write also counts as failure, because the byte count written must
                    // equal the length.
                    zStatus = WritePrinter(hPrinter, bytes, bytes.Length, out written) && written == bytes.Length;
                    // The page and the document are ended even after a failed write; the results
                    // of these end calls are ignored.
                    EndPagePrinter(hPrinter);
                }
                EndDocPrinter(hPrinter);
            }
            ClosePrinter(hPrinter);
            return zStatus;
        }
    }
}
