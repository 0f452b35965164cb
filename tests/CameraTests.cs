/*
 * Drives the camera control and pumps window messages until the expected event arrives. Each event
 * is stored in the events list as a ScanData, ScanType pair, and the tests check these pairs along
 * with the files written. xUnit builds a new instance for each test, so each test gets its own
 * camera, event list and temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObraVik;
using Xunit;

namespace Tests
{
    public class CameraTests
    {
        private readonly CameraCtrlNet camera = new CameraCtrlNet();
        private readonly List<long[]> events = new List<long[]>();
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public CameraTests()
        {
            Directory.CreateDirectory(folder);
            camera.RALVENIXCameraDataEvent += (sender, e) => events.Add(new[] { e.ScanData, e.ScanType });
            // Reading Handle on a new Form that is never shown creates its window, which gives
            // Init a valid handle.
            camera.RALVENIX_Camera_Ctrl_Init_Net(new Form().Handle, (int)CameraCtrlNet._CAM_FRONT_REAR.CAM_REAR);
        }

        [Fact]
        public void PictureIsSavedAtTheSetSizeAndReported()
        {
            string path = Path.Combine(folder, "picture.bmp");
            camera.RALVENIX_Camera_Ctrl_SetResolution_Net(CameraCtrlNet._CAM_RESOLUTION_BACK.CAM_320_240);
            camera.RALVENIX_Camera_Ctrl_Flash_OnNoff_Net(true);
            camera.RALVENIX_Camera_Ctrl_TakePicture_Net(path);
            Messages.Pump(() => events.Count > 0);

            Assert.Equal(new long[] { 2, 1 }, events.Single());
            byte[] bmp = File.ReadAllBytes(path);
            // Width and height sit at offsets 18 and 22 of the bitmap header. The 54 header bytes
            // plus 320*240*3 = 230400 pixel bytes make 230454, with no row padding, since a
            // 960-byte row is a multiple of 4.
            Assert.Equal(320, BitConverter.ToInt32(bmp, 18));
            Assert.Equal(240, BitConverter.ToInt32(bmp, 22));
            Assert.Equal(54 + 320 * 240 * 3, bmp.Length);
            Assert.All(bmp.Skip(54), b => Assert.Equal(0xff, b));
            byte[] name = new byte[1024];
            camera.RALVENIX_Camera_Ctrl_GetFilename_Net(name);
            Assert.Equal(path, System.Text.Encoding.Default.GetString(name).TrimEnd('\0'));

            // A folder that does not exist still yields an event, with ScanType 0 in place of 1.
            camera.RALVENIX_Camera_Ctrl_TakePicture_Net(Path.Combine(folder, "missing", "picture.bmp"));
            Messages.Pump(() => events.Count > 1);
            Assert.Equal(new long[] { 2, 0 }, events[1]);
        }

        [Fact]
        public void RecordReportsProgressThenDone()
        {
            string path = Path.Combine(folder, "video.avi");
            camera.RALVENIX_Camera_Ctrl_StartRecord_Net(path);
            camera.RALVENIX_Camera_Ctrl_StopRecord_Net();
            Messages.Pump(() => events.Any(e => e[0] == 3));

            Assert.Equal(new long[] { 3, 1 }, events.Last());
            // Every event before the last must have ScanData 1, and its ScanType values must never
            // decrease and must end at 100.
            long[] ratios = events.Take(events.Count - 1).Select(e => { Assert.Equal(1, e[0]); return e[1]; }).ToArray();
            Assert.Equal(ratios.OrderBy(r => r), ratios);
            Assert.Equal(100, ratios.Last());
            Assert.True(File.Exists(path));
        }

        [Fact]
        public void StatusKnowsRearAndFrontOnly()
        {
            Assert.Equal(1, camera.fnRALVENIX_test());
            Assert.True(camera.RALVENIX_Camera_Ctrl_CameraStatus_Net((int)CameraCtrlNet._CAM_FRONT_REAR.CAM_REAR));
            Assert.True(camera.RALVENIX_Camera_Ctrl_CameraStatus_Net((int)CameraCtrlNet._CAM_FRONT_REAR.CAM_FRONT));
            Assert.False(camera.RALVENIX_Camera_Ctrl_CameraStatus_Net(2));
        }
    }
}
