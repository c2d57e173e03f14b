/*
 * Serves WebSocket print requests: OnMessage parses each text message as a JSON command envelope
 * and dispatches on its name, and the print handlers decode a base64 UTF-8 JSON payload, build raw
 * printer data and pass it to RawPrinter, using printer names and options from CConfig. Label
 * requests become EPL text sent in jobs of up to two labels, and a receipt is assembled in an
 * EscPos buffer and sent as one job. Each handled command is answered on the same session by
 * echoing it with param1 set to OK or PONG. Unknown command names get no reply.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Text.Json;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace HJDeviceController.Classes
{
    public class CWssp : WebSocketBehavior
    {
        protected override void OnMessage(MessageEventArgs e)
        {
            CWsCommand cmd = JsonSerializer.Deserialize<CWsCommand>(e.Data);
            // Matching is exact and case-sensitive.
            switch (cmd.command)
            {
                case "cetakbarcode":
                    respCetakBarcode(cmd);
                    break;
                case "cetaknota":
                    respCetakNota(cmd);
                    break;
                case "ping":
                    respPing(cmd);
                    break;
            }
        }

        protected override void OnOpen()
        {
        }

        protected override void OnClose(CloseEventArgs e)
        {
        }

        protected override void OnError(ErrorEventArgs e)
        {
            // Errors go to the Windows event log named HJDeviceController, under a source of the
            // same name.
            using (EventLog eventLog = new EventLog("HJDeviceController"))
            {
                eventLog.Source = "HJDeviceController";
                eventLog.WriteEntry(e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Prints labels two per job. For every copy of every item, the first label of a pair
        /// starts a new EPL string with the setup commands and the left-hand fields, and the second
        /// appends the right-hand fields and sends the job. Pairs can span items: items A with
        /// jumlah 3 and B with jumlah 1 give the jobs A+A and A+B, and an unmatched last label is
        /// sent alone after the loop.
        /// </summary>
        private void respCetakBarcode(CWsCommand pzCmd)
        {
            byte[] bytep1 = Convert.FromBase64String(pzCmd.param1);
            string b64ToStr = Encoding.UTF8.GetString(bytep1);

            CDataCetakBarcode dt = JsonSerializer.Deserialize<CDataCetakBarcode>(b64ToStr);
            bool adadata = false;
            string prnstr = "";
            foreach (CItemCetakBarcode itm in dt.data)
            {
                // Cleaning happens before the copy loop so every copy uses the same text, which is
                // placed inside quoted EPL fields.
                itm.nmbarang = teksEpl(itm.nmbarang);
                itm.barcode = teksEpl(itm.barcode);
                for (int x = 0; x < itm.jumlah; x++)
                {
                    if (!adadata)
                    {
                        // Placeholder 2 takes the darkness setting and placeholder 3 is ZB when
                        // the print direction is Bawah, otherwise ZT; these setup commands appear
                        // only at the start of each job.
                        prnstr += string.Format("N\nR0,0\nD{2}\n{3}\nA32,16,0,4,1,1,N,\"{0}\"\nB32,50,0,1,2,2,32,N,\"{1}\"\nA48,90,0,2,1,1,N,\"{1}\"\nX16,0,3,19,3\nX16,157,3,19,160\n", itm.nmbarang, itm.barcode, CConfig.Darkness, CConfig.ArahCetak == "Bawah" ? "ZB" : "ZT");
                        adadata = true;
                    }
                    else
                    {
                        prnstr += string.Format("A456,16,0,4,1,1,N,\"{0}\"\nB456,50,0,1,2,2,32,N,\"{1}\"\nA472,90,0,2,1,1,N,\"{1}\"\nX424,0,3,419,3\nX424,157,3,419,160\n", itm.nmbarang, itm.barcode);
                        // P1 prints the buffered job once, and the buffer is then cleared so the
                        // next label opens a new job.
                        RawPrinter.SendStringToPrinter(CConfig.PrinterBarcode, prnstr + "P1\n");
                        prnstr = "";
                        adadata = false;
                    }
                }
            }
            if (adadata)
            {
                RawPrinter.SendStringToPrinter(CConfig.PrinterBarcode, prnstr + "P1\n");
            }
            // The reply goes out after every job has been handed to RawPrinter, whatever
            // RawPrinter returned.
            pzCmd.param1 = "OK";
            Send(JsonSerializer.Serialize<CWsCommand>(pzCmd));
        }

        /// <summary>
        /// Builds one receipt from the items in order. The first item also prints the centred store
        /// header and the receipt heading, every item prints its name line and amount line, and the
        /// footer uses the totals and notes of the first item.
        /// </summary>
        private void respCetakNota(CWsCommand pzCmd)
        {
            byte[] bytep1 = Convert.FromBase64String(pzCmd.param1);
            string b64ToStr = Encoding.UTF8.GetString(bytep1);
            bool adadata = false;

            EscPos pos = new EscPos();
            // AllowReadingFromString lets numeric fields arrive as JSON strings as well as
            // numbers.
            CListNotaJual dt = JsonSerializer.Deserialize<CListNotaJual>(b64ToStr, new JsonSerializerOptions { NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString });
            CItemNotaJual firstdata = null;
            // A width of 40 selects the wide layout strings and any other value uses the 32-column
            // ones, while the footer pads using the width value itself.
            int kolom = CConfig.Kolom;
            int tinggilabel = CConfig.TinggiLabel;
            // Case-sensitive test on the configured printer name; it only changes how far the
            // paper is fed at the end.
            bool epsonprn = CConfig.PrinterPOS.Contains("EPSON");
            pos.Init();
            pos.PrintFeedRevLine(4);
            foreach (CItemNotaJual itm in dt.data)
            {
                itm.nmtoko = teksNota(itm.nmtoko);
                itm.alamattoko = teksNota(itm.alamattoko);
                itm.nmrtelepontoko = teksNota(itm.nmrtelepontoko);
                itm.kotatoko = teksNota(itm.kotatoko);
                itm.nobukti = teksNota(itm.nobukti);
                itm.nmsales = teksNota(itm.nmsales);
                itm.nmcustomer = teksNota(itm.nmcustomer);
                itm.nama = teksNota(itm.nama);
                itm.nmsatuan = teksNota(itm.nmsatuan);
                itm.notanote = teksNota(itm.notanote);
                itm.notanote1 = teksNota(itm.notanote1);
                if (!adadata)
                {
                    adadata = true;
                    pos.Justify(1);
                    // Mode value 32 sets double width for the store name; Mode(1, ...) below gives
                    // value 1, which drops double width and selects the alternate font for the
                    // address lines.
                    pos.Mode(0, false, false, true, false);
                    if (tinggilabel > 0)
                    {
                        // This ESC 3 spacing stays in effect for the rest of the receipt until
                        // ResetLineSpacing near the end.
                        pos.LineSpacing(tinggilabel);
                    }
                    pos.WriteLine(itm.nmtoko);

                    pos.Mode(1, false, false, false, false);
                    if (itm.alamattoko.Length > 0)
                    {
                        pos.WriteLine(itm.alamattoko);
                    }
                    if (itm.nmrtelepontoko.Length > 0)
                    {
                        pos.WriteLine(itm.nmrtelepontoko);
                    }
                    if (itm.kotatoko.Length > 0)
                    {
                        pos.WriteLine(itm.kotatoko);
                    }

                    pos.Justify(0);
                    if (kolom == 40)
                    {
                        pos.WriteLine("========================================");
                        // The prefix "No. : " (6 characters), six characters of nobukti and the
                        // date padded to 28 make 40 columns, and the narrow branch pads to 20 to
                        // make 32. A nobukti shorter than six characters makes Substring throw.
                        pos.WriteLine("No. : " + itm.nobukti.Substring(0, 6) + itm.tanggal.ToString("dd-MM-yyyy HH:mm").PadLeft(28));
                        pos.WriteLine("Sales : " + itm.nmsales);
                        pos.WriteLine("Customer : " + itm.nmcustomer);
                        pos.WriteLine("----------------------------------------");
                        pos.WriteLine("Nama Barang                             ");
                        pos.WriteLine("Jumlah              Harga      Sub Harga");
                        pos.WriteLine("----------------------------------------");
                    }
                    else
                    {
                        pos.WriteLine("================================");
                        pos.WriteLine("No. : " + itm.nobukti.Substring(0, 6) + itm.tanggal.ToString("dd-MM-yyyy HH:mm").PadLeft(20));
                        pos.WriteLine("Sales : " + itm.nmsales);
                        pos.WriteLine("Customer : " + itm.nmcustomer);
                        pos.WriteLine("--------------------------------");
                        pos.WriteLine("Nama Barang                     ");
                        pos.WriteLine("Jumlah         Harga   Sub Harga");
                        pos.WriteLine("--------------------------------");
                    }
                    firstdata = itm;
                }
                // Names are cut to 32 characters in both layouts, which fills one narrow line.
                if (itm.nama.Length > 32)
                {
                    itm.nama = itm.nama.Substring(0, 32);
                }
                pos.WriteLine(itm.nama);
                if (kolom == 40)
                {
                    // Quantity with unit padded to 15, price to 10 and harganormal to 15 make 40
                    // columns. PadLeft never shortens text, so a longer quantity text pushes the
                    // line past the width, and the whole-number format rounds fractional
                    // quantities.
                    pos.WriteLine(string.Format("{0:#,##0} {1}", itm.jumlah, itm.nmsatuan).PadLeft(15) + itm.harga.ToString("#,##0").PadLeft(10) + itm.harganormal.ToString("#,##0").PadLeft(15));
                    if (itm.hemat > 0)
                    {
                        // The format puts a literal minus before the amount, so hemat 2500 prints
                        // as -2,500 (with the current culture's group separator), ending at column
                        // 40.
                        pos.WriteLine("discount".PadLeft(25) + itm.hemat.ToString("-#,##0").PadLeft(15));
                    }
                }
                else
                {
                    pos.WriteLine(string.Format("{0:#,##0} {1}", itm.jumlah, itm.nmsatuan).PadLeft(10) + itm.harga.ToString("#,##0").PadLeft(10) + itm.harganormal.ToString("#,##0").PadLeft(12));
                    if (itm.hemat > 0)
                    {
                        pos.WriteLine("discount".PadLeft(17) + itm.hemat.ToString("-#,##0").PadLeft(15));
                    }

                }
            }
            if (!adadata)
            {
                // An empty receipt prints nothing, as an empty label list does.
                pzCmd.param1 = "OK";
                Send(JsonSerializer.Serialize<CWsCommand>(pzCmd));
                return;
            }
            // kolom must not exceed 40, or Substring throws; with 32 the line has 32 dashes.
            pos.WriteLine("----------------------------------------".Substring(0, kolom));
            if ((firstdata.discountpglb > 0) || (firstdata.discounthglb > 0))
            {
                // Labels take 15 columns and values take 25 - (40 - kolom), which equals kolom -
                // 15: 25 columns for 40 and 17 for 32. The plain total appears only when a global
                // discount exists.
                pos.WriteLine("Total :".PadLeft(15) + firstdata.total.ToString("#,##0").PadLeft(25 - (40 - kolom)));
            }
            if (firstdata.discountpglb > 0)
            {
                pos.WriteLine("Discount (%) :".PadLeft(15) + firstdata.discountpglb.ToString("#,##0").PadLeft(25 - (40 - kolom)));
            }
            if (firstdata.discounthglb > 0)
            {
                pos.WriteLine("Discount (Rp) :".PadLeft(15) + firstdata.discounthglb.ToString("#,##0").PadLeft(25 - (40 - kolom)));
            }
            pos.WriteLine("Total Akhir :".PadLeft(15) + firstdata.totalakhir.ToString("#,##0").PadLeft(25 - (40 - kolom)));
            pos.WriteLine("Bayar :".PadLeft(15) + firstdata.bayar.ToString("#,##0").PadLeft(25 - (40 - kolom)));
            if (firstdata.kembali > 0)
            {
                pos.WriteLine("Kembali :".PadLeft(15) + firstdata.kembali.ToString("#,##0").PadLeft(25 - (40 - kolom)));
            }
            pos.WriteLine(" ");
            pos.Justify(1);
            if (firstdata.notanote.Length > 0)
            {
                pos.WriteLine(firstdata.notanote);
            }
            if (firstdata.notanote1.Length > 0)
            {
                pos.WriteLine(firstdata.notanote1);
            }
            // Restores the default spacing so the header's line spacing does not carry past this
            // job.
            pos.ResetLineSpacing();
            // Printers whose name contains EPSON get 8 lines of feed (ESC d) and all others get 2.
            pos.PrintFeedLine(epsonprn ? 8 : 2);
            pos.GoPrint(CConfig.PrinterPOS);
            pzCmd.param1 = "OK";
            Send(JsonSerializer.Serialize<CWsCommand>(pzCmd));
        }

        /// <summary>
        /// Replaces control characters with spaces but keeps line feed and carriage return, so a
        /// field can still break lines on the receipt. Null and empty input come back unchanged.
        /// </summary>
        private static string teksNota(string pzTeks)
        {
            if (string.IsNullOrEmpty(pzTeks))
            {
                return pzTeks;
            }
            StringBuilder sb = new StringBuilder(pzTeks.Length);
            foreach (char c in pzTeks)
            {
                sb.Append(char.IsControl(c) && c != '\n' && c != '\r' ? ' ' : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Prepares text for quoted EPL fields. Every control character, newlines included, becomes
        /// a space so a value cannot end the command line, and a backslash is put before each
        /// backslash and double quote, so 12" becomes 12\". Null and empty input come back
        /// unchanged.
        /// </summary>
        private static string teksEpl(string pzTeks)
        {
            if (string.IsNullOrEmpty(pzTeks))
            {
                return pzTeks;
            }
            StringBuilder sb = new StringBuilder(pzTeks.Length);
            foreach (char c in pzTeks)
            {
                if (char.IsControl(c))
                {
                    sb.Append(' ');
                }
                else
                {
                    if (c == '\\' || c == '"')
                    {
                        sb.Append('\\');
                    }
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private void respPing(CWsCommand pzCmd)
        {
            // Echoes the command with PONG and does not touch any printer.
            pzCmd.param1 = "PONG";
            Send(JsonSerializer.Serialize<CWsCommand>(pzCmd));
        }
    }
}
