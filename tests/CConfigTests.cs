/*
 * xUnit tests for CConfig's static Load and Save. Loading without a settings file must give fixed
 * defaults, and a save followed by a load must bring back every property. Both tests use the
 * single file at TestSupport.CfgFile, which is why TestSupport turns test parallelization off.
 */
using System.IO;
using HJDeviceController.Classes;
using Xunit;

namespace HJDeviceController.Tests
{
    public class CConfigTests
    {
        [Fact]
        public void LoadWithoutFileGivesDefaults()
        {
            // StoredSettings leaves a file of defaults on disk, and deleting it right after makes
            // Load take the no-file path.
            TestSupport.StoredSettings(() => { });
            File.Delete(TestSupport.CfgFile);
            CConfig.Load();

            Assert.True(CConfig.PrinterPOSEnable);
            Assert.Equal("", CConfig.PrinterPOS);
            Assert.Equal(32, CConfig.Kolom);
            Assert.Equal(0, CConfig.TinggiLabel);
            Assert.True(CConfig.PrinterBarcodeEnable);
            Assert.Equal("Atas", CConfig.ArahCetak);
            Assert.Equal(8, CConfig.Darkness);
            Assert.False(CConfig.COMPortEnable);
            Assert.Equal(9600, CConfig.Baudrate);
        }

        [Fact]
        public void SaveThenLoadKeepsEveryValue()
        {
            // Load first, so that the values set below start from a known state before they are
            // saved.
            CConfig.Load();
            CConfig.PrinterPOS = "POS-58";
            CConfig.Kolom = 40;
            CConfig.TinggiLabel = 30;
            CConfig.PrinterBarcodeEnable = false;
            CConfig.PrinterBarcode = "Label";
            CConfig.ArahCetak = "Bawah";
            CConfig.Darkness = 12;
            CConfig.COMPortEnable = true;
            // A Unix device path is saved and read back unchanged, so neither Save nor Load checks
            // the port name.
            CConfig.COMPort = "/dev/ttyS0";
            CConfig.Baudrate = 19200;
            CConfig.Save();

            // Kolom is overwritten in memory before loading, so the later assert for 40 passes
            // only if Load reads the file.
            CConfig.Kolom = 32;
            CConfig.Load();

            Assert.Equal("POS-58", CConfig.PrinterPOS);
            Assert.Equal(40, CConfig.Kolom);
            Assert.Equal(30, CConfig.TinggiLabel);
            Assert.False(CConfig.PrinterBarcodeEnable);
            Assert.Equal("Label", CConfig.PrinterBarcode);
            Assert.Equal("Bawah", CConfig.ArahCetak);
            Assert.Equal(12, CConfig.Darkness);
            Assert.True(CConfig.COMPortEnable);
            Assert.Equal("/dev/ttyS0", CConfig.COMPort);
            Assert.Equal(19200, CConfig.Baudrate);
        }
    }
}
