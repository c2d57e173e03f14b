/*
 * Drives the CWssp WebSocket service end to end. A class fixture hosts it on a local port, and
 * each test sends one JSON envelope whose param1 is Base64 of UTF-8 JSON. The tests then assert on
 * the JSON reply and on the raw bytes that land in per-printer folders under a spool directory.
 * Settings come from CConfig properties set in memory, not from the file, and the expected output
 * follows from them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using HJDeviceController.Classes;
using WebSocketSharp.Server;
using Xunit;

namespace HJDeviceController.Tests
{
    /// <summary>
    /// IClassFixture makes xUnit create this once for all CWsspTests, so the server starts on port
    /// 13072 once and stops after the class.
    /// </summary>
    public sealed class CWsspServer : IDisposable
    {
        public const string Url = "ws://127.0.0.1:13072/hjdc";
        private readonly WebSocketServer server = new WebSocketServer(13072);

        public CWsspServer()
        {
            // Sets the invariant culture as the default for new threads, so grouped amounts like
            // 5,000 do not vary with the machine locale.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            // The path must match the one in Url.
            server.AddWebSocketService<CWssp>("/hjdc");
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }
    }

    public class CWsspTests : IClassFixture<CWsspServer>
    {
        /// <summary>
        /// Print output is read from here; WINSPOOL_DIR overrides the default folder.
        /// </summary>
        private static readonly string Spool = Environment.GetEnvironmentVariable("WINSPOOL_DIR") ?? "/tmp/winspool";

        public CWsspTests()
        {
            // Stores default settings, then empties the spool and recreates one folder for each of
            // the three printer names, so each test counts only its own files.
            TestSupport.StoredSettings(() => { });
            if (Directory.Exists(Spool))
            {
                Directory.Delete(Spool, true);
            }
            foreach (string printer in new[] { "Label", "POS-58", "EPSON Receipt" })
            {
                Directory.CreateDirectory(Path.Combine(Spool, printer));
            }
        }

        private static string Command(string command, string json)
        {
            // command is spliced in without escaping, so callers pass plain identifiers; for
            // example, json "{}" becomes param1 "e30=".
            return TestSupport.Send(CWsspServer.Url, "{\"command\":\"" + command + "\",\"param1\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes(json)) + "\"}");
        }

        private static string[] Printed(string printer)
        {
            // Sorting by path length, then by path, orders files with numeric names as numbers (9
            // before 10); each byte becomes one char, matching RawPrinter's cast the other way.
            return Directory.GetFiles(Path.Combine(Spool, printer)).OrderBy(f => f.Length).ThenBy(f => f)
                .Select(f => new string(File.ReadAllBytes(f).Select(b => (char)b).ToArray())).ToArray();
        }

        [Fact]
        public void PingIsAnsweredPong()
        {
            // ping takes an empty param1 and gets its answer in the same envelope shape.
            Assert.Equal("{\"command\":\"ping\",\"param1\":\"PONG\"}", TestSupport.Send(CWsspServer.Url, "{\"command\":\"ping\",\"param1\":\"\"}"));
        }

        [Fact]
        public void CetakBarcodePrintsLabelsInPairsWithTheSettings()
        {
            CConfig.PrinterBarcode = "Label";
            CConfig.Darkness = 12;
            CConfig.ArahCetak = "Bawah";

            // Three copies of Kopi plus one Teh make four labels printed two per job, so two jobs
            // are expected; the second pairs the third Kopi with Teh.
            string reply = Command("cetakbarcode", "{\"data\":[{\"barcode\":\"8991\",\"nmbarang\":\"Kopi \\\"Api\\\"\",\"jumlah\":3},{\"barcode\":\"8992\",\"nmbarang\":\"Teh\\tHijau\",\"jumlah\":1}]}");

            Assert.Equal("{\"command\":\"cetakbarcode\",\"param1\":\"OK\"}", reply);
            string[] jobs = Printed("Label");
            Assert.Equal(2, jobs.Length);
            // D carries Darkness 12 and ZB comes from "Bawah"; an embedded quote is sent escaped
            // as \", and the right label sits at x 456, that is 424 dots past 32.
            Assert.StartsWith("N\nR0,0\nD12\nZB\nA32,16,0,4,1,1,N,\"Kopi \\\"Api\\\"\"\nB32,50,0,1,2,2,32,N,\"8991\"\n", jobs[0]);
            Assert.Contains("\nA456,16,0,4,1,1,N,\"Kopi \\\"Api\\\"\"\nB456,50,0,1,2,2,32,N,\"8991\"\n", jobs[0]);
            Assert.Contains("\nA32,16,0,4,1,1,N,\"Kopi \\\"Api\\\"\"\n", jobs[1]);
            // The tab in "Teh\tHijau" comes out as a space.
            Assert.Contains("\nA456,16,0,4,1,1,N,\"Teh Hijau\"\nB456,50,0,1,2,2,32,N,\"8992\"\n", jobs[1]);
            // Every job that holds two labels ends with the same X line and one P1.
            Assert.All(jobs, job => Assert.EndsWith("X424,157,3,419,160\nP1\n", job));

            CConfig.ArahCetak = "Atas";
            Command("cetakbarcode", "{\"data\":[{\"barcode\":\"8992\",\"nmbarang\":\"Teh\",\"jumlah\":1}]}");
            // "Atas" gives ZT, and a single label leaves the right half empty, so this third job
            // has its own ending lines and an extra text line under the barcode.
            Assert.Equal("N\nR0,0\nD12\nZT\nA32,16,0,4,1,1,N,\"Teh\"\nB32,50,0,1,2,2,32,N,\"8992\"\nA48,90,0,2,1,1,N,\"8992\"\nX16,0,3,19,3\nX16,157,3,19,160\nP1\n", Printed("Label")[2]);
        }

        /// <summary>
        /// The first row carries the header, the totals and the first item, and the second row
        /// holds only an item; jumlah and harga appear both as strings and as numbers, and both
        /// must be accepted.
        /// </summary>
        private const string Nota = "{\"data\":[" +
            "{\"nmtoko\":\"Toko Maju\",\"alamattoko\":\"Jl. Merdeka 1\",\"nmrtelepontoko\":\"021-555\",\"kotatoko\":\"\",\"tanggal\":\"2026-12-13T10:30:00\"," +
            "\"nmcustomer\":\"Umum\",\"nobukti\":\"NJ0001-26\",\"nmsales\":\"Ani\",\"total\":\"19000\",\"discountpglb\":0,\"discounthglb\":1000,\"totalakhir\":18000," +
            "\"nama\":\"Gula 1kg\",\"jumlah\":\"2\",\"nmsatuan\":\"PCS\",\"harga\":\"5000\",\"harganormal\":10000,\"hemat\":1000,\"bayar\":20000,\"kembali\":2000," +
            "\"notanote\":\"Terima kasih\",\"notanote1\":\"\"}," +
            "{\"nama\":\"Teh\",\"jumlah\":1,\"nmsatuan\":\"BKS\",\"harga\":9000,\"harganormal\":9000,\"hemat\":0}]}";

        [Fact]
        public void CetakNotaPrintsOneReceiptForTheColumns()
        {
            CConfig.PrinterPOS = "POS-58";
            CConfig.Kolom = 32;

            Assert.Equal("{\"command\":\"cetaknota\",\"param1\":\"OK\"}", Command("cetaknota", Nota));

            string nota = Assert.Single(Printed("POS-58"));
            // The receipt starts with ESC @, centres the shop header with ESC a 1, and goes back
            // to left alignment with ESC a 0 before a rule of 32 '=' for Kolom 32.
            Assert.StartsWith("\x1B@\x1B" + "e\x04\x1B" + "a\x01\x1B! Toko Maju\n\x1B!\x01Jl. Merdeka 1\n021-555\n\x1B" + "a\x00================================\n", nota);
            // nobukti NJ0001-26 prints only up to the dash, and the ISO time becomes dd-MM-yyyy
            // HH:mm; 12 + 4 spaces + 16 characters fill 32 columns.
            Assert.Contains("\nNo. : NJ0001    13-12-2026 10:30\nSales : Ani\nCustomer : Umum\n", nota);
            // A hemat of 1000 adds a discount line under Gula and a hemat of 0 adds none under
            // Teh; the line "     2 PCS     5,000      10,000" is exactly 32 wide.
            Assert.Contains("\nGula 1kg\n     2 PCS     5,000      10,000\n         discount         -1,000\nTeh\n     1 BKS     9,000       9,000\n--------------------------------\n", nota);
            // Labels are right-aligned to 15 characters and values to the right edge; the Rp line
            // appears because discounthglb is 1000.
            Assert.Contains("\n        Total :           19,000\nDiscount (Rp) :            1,000\n  Total Akhir :           18,000\n        Bayar :           20,000\n      Kembali :            2,000\n \n\x1B" + "a\x01Terima kasih\n\x1B" + "2\x1B" + "d\x02", nota);
            // discountpglb 0 leaves out the percent line.
            Assert.DoesNotContain("Discount (%)", nota);
            // With TinggiLabel at its default 0, no ESC 3 is sent.
            Assert.DoesNotContain("\x1B" + "3", nota);

            CConfig.PrinterPOS = "EPSON Receipt";
            CConfig.Kolom = 40;
            CConfig.TinggiLabel = 30;
            Command("cetaknota", Nota);

            nota = Assert.Single(Printed("EPSON Receipt"));
            // TinggiLabel 30 puts ESC 3 and the byte 30 (0x1E) before the shop name.
            Assert.Contains("\x1B" + "3\x1EToko Maju\n", nota);
            // With 40 columns the gap grows to 12 spaces: 12 + 12 + 16 = 40.
            Assert.Contains("\nNo. : NJ0001            13-12-2026 10:30\n", nota);
            // The 8 extra columns go 5 to the quantity indent and 3 before the line total.
            Assert.Contains("\nGula 1kg\n          2 PCS     5,000         10,000\n                 discount         -1,000\n", nota);
            Assert.Contains("\n        Total :                   19,000\n", nota);
            Assert.EndsWith("\x1B" + "2\x1B" + "d\x08", nota);
        }

        [Fact]
        public void UninstalledPrinterStillRepliesAndPrintsNothing()
        {
            // No spool folder exists for this name; the reply is still OK, so it does not reflect
            // whether anything printed.
            CConfig.PrinterBarcode = "Tidak Ada";

            Assert.Equal("{\"command\":\"cetakbarcode\",\"param1\":\"OK\"}", Command("cetakbarcode", "{\"data\":[{\"barcode\":\"1\",\"nmbarang\":\"A\",\"jumlah\":1}]}"));
            Assert.Empty(Directory.GetFiles(Spool, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void BadParamIsLoggedToTheEventLog()
        {
            // MONO_EVENTLOG_TYPE is expected as "local:" followed by a folder; each entry for the
            // source is read back as a numbered file in its subfolder.
            string logDir = Path.Combine(Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring("local:".Length), "HJDeviceController");
            int before = Directory.Exists(logDir) ? Directory.GetFiles(logDir).Length : 0;

            // Invalid Base64 leads to no reply at all, so Send waits its three seconds and returns
            // null.
            Assert.Null(TestSupport.Send(CWsspServer.Url, "{\"command\":\"cetaknota\",\"param1\":\"bukan base64!\"}"));

            // The new entry is expected as the next number after those already present.
            string entry = File.ReadAllText(Path.Combine(logDir, (before + 1) + ".log"));
            Assert.Contains("Source: HJDeviceController", entry);
            Assert.Contains("OnMessage", entry);
        }
    }
}
