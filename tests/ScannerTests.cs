/*
 * Checks the scanner control against a barcode file named by the RALVENIX_SCAN_FILE environment
 * variable; each line of the file holds a type, a space and the data. Each test gets a fresh
 * instance that writes the file and attaches a handler collecting data, type pairs, and Dispose
 * closes the scanner after the test. Results arrive as events, so the tests pump messages until
 * the expected count is reached or the time runs out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ZalmeDor;
using Xunit;

namespace Tests
{
    public class ScannerTests : IDisposable
    {
        private readonly HScanCtrlNet scanner = new HScanCtrlNet();
        private readonly List<string[]> scans = new List<string[]>();

        public ScannerTests()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "EAN13 4006381333931\nQRCODE hello world\n");
            // The variable is process-wide. Messages.cs turns off parallel test runs, so no other
            // test sees it change mid-run.
            Environment.SetEnvironmentVariable("RALVENIX_SCAN_FILE", file);
            scanner.RALVENIXScannerDataEvent += (sender, e) => scans.Add(new[] { e.ScanData, e.ScanType });
        }

        public void Dispose()
        {
            scanner.RALVENIX_CloseScanner_net();
        }

        [Fact]
        public void OpenNeedsTheBarcodeFile()
        {
            string file = Environment.GetEnvironmentVariable("RALVENIX_SCAN_FILE");
            Environment.SetEnvironmentVariable("RALVENIX_SCAN_FILE", null);
            Assert.Equal(HScanCtrlNet.PORT_OPEN_ERROR, scanner.RALVENIX_InitScanner_net());
            Environment.SetEnvironmentVariable("RALVENIX_SCAN_FILE", file);
            Assert.Equal(HScanCtrlNet.ERROR_NONE, scanner.RALVENIX_InitScanner_net());
        }

        [Fact]
        public void ReadsGiveTheBarcodesInFileOrder()
        {
            Assert.Equal(0, scanner.RALVENIX_InitScanner_net());
            Assert.Equal(0, scanner.RALVENIX_Read_net());
            Messages.Pump(() => scans.Count == 1);
            Assert.Equal(0, scanner.RALVENIX_Read_net());
            Messages.Pump(() => scans.Count == 2);

            // Each line splits at its first space only, so "hello world" keeps its space as data.
            Assert.Equal(new[] { "4006381333931", "EAN13" }, scans[0]);
            Assert.Equal(new[] { "hello world", "QRCODE" }, scans[1]);
            byte[] type = new byte[32];
            // The call fills the buffer with the last read's type and returns its length, here 6
            // for QRCODE.
            int length = scanner.RALVENIX_GetBarcodeType_net(type);
            Assert.Equal("QRCODE", System.Text.Encoding.Default.GetString(type, 0, length));
            // With both lines read, a third read returns -1.
            Assert.Equal(-1, scanner.RALVENIX_Read_net());
        }

        [Fact]
        public void CancelledReadGivesNoScan()
        {
            scanner.RALVENIX_InitScanner_net();
            scanner.RALVENIX_Read_net();
            scanner.RALVENIX_ReadCancel_net();
            // The pump is cut to 1000 ms because the scan it waits for should never come.
            Messages.Pump(() => scans.Count > 0, 1000);
            Assert.Empty(scans);
        }

        [Fact]
        public void TriggerReleaseCancelsUnlessSyncMode()
        {
            scanner.RALVENIX_InitScanner_net();
            PressTrigger();
            Messages.Pump(() => scans.Count > 0, 1000);
            Assert.Empty(scans);

            // The test expects sync mode to keep the read going after the trigger is released, so
            // this press yields the file's first barcode.
            scanner.bSyncMode = true;
            PressTrigger();
            Messages.Pump(() => scans.Count > 0);
            Assert.Equal(new[] { "4006381333931", "EAN13" }, scans[0]);
        }

        private static void PressTrigger()
        {
            // Sends an F12 press and release through the xdotool program and waits for it to exit
            // before the test pumps messages.
            Process.Start("xdotool", "keydown F12 keyup F12").WaitForExit();
        }

        [Fact]
        public void SettingsReadBack()
        {
            scanner.RALVENIX_InitScanner_net();
            scanner.RALVENIX_SetSymValue_net(ID_SYM.ID_EAN13, ID_SYM_OPTION.ID_SYM_CHECK_DIGIT, 1);
            scanner.RALVENIX_SetSymValue_net(ID_NL_SYM.ID_NL_ALL, ID_NL_SYM_OPTION.ID_NL_SYM_MAX, 48);
            scanner.RALVENIX_SetOptValue_net(ID_MODULE.ID_MO_TIMEOUT, ID_MODULE_OPTION.ID_MO_OPT_TIMEOUT, 5000);

            Assert.Equal(1, scanner.RALVENIX_GetSymValue_net(ID_SYM.ID_EAN13, ID_SYM_OPTION.ID_SYM_CHECK_DIGIT));
            Assert.Equal(48, scanner.RALVENIX_GetSymValue_net(ID_NL_SYM.ID_NL_ALL, ID_NL_SYM_OPTION.ID_NL_SYM_MAX));
            Assert.Equal(5000, scanner.RALVENIX_GetOptValue_net(ID_MODULE.ID_MO_TIMEOUT, ID_MODULE_OPTION.ID_MO_OPT_TIMEOUT));
            byte[] version = new byte[64];
            scanner.RALVENIX_GetVersionInfo_net(version);
            Assert.NotEqual(0, version[0]);
        }
    }
}
