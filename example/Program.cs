/*
 * Shows a window whose panel hosts the rear camera preview, then asks for one picture and, if the
 * scanner opens, one barcode read. Results come back as events while the message loop runs. Each
 * handler sets a done flag and calls CloseWhenDone, which releases the devices and closes the form
 * once every expected result is in.
 */
using System;
using System.Windows.Forms;
using ObraVik;
using ZalmeDor;

namespace Example
{
    // A caller's own WinForms program: previews the rear camera, takes one picture, reads one barcode.
    class Program : Form
    {
        private Panel preview = new Panel();
        private CameraCtrlNet camera;
        private HScanCtrlNet scanner;
        private string picturePath;
        private bool pictureDone, scanDone;

        public Program(string picturePath)
        {
            this.picturePath = picturePath;
            preview.Dock = DockStyle.Fill;
            Controls.Add(preview);
            Shown += OnShown;
        }

        private void OnShown(object sender, EventArgs e)
        {
            camera = new CameraCtrlNet();
            scanner = new HScanCtrlNet();
            // Handlers are attached before any device call, so no result event can arrive unheard.
            camera.RALVENIXCameraDataEvent += OnCameraData;
            scanner.RALVENIXScannerDataEvent += OnScannerData;

            camera.RALVENIX_Camera_Ctrl_Init_Net(preview.Handle, (int)CameraCtrlNet._CAM_FRONT_REAR.CAM_REAR);
            camera.RALVENIX_Camera_Ctrl_StartPreview_Net();
            camera.RALVENIX_Camera_Ctrl_TakePicture_Net(picturePath);

            int nRet = scanner.RALVENIX_InitScanner_net();
            if (nRet == HScanCtrlNet.ERROR_NONE)
            {
                scanner.RALVENIX_Read_net();
            }
            else
            {
                Console.WriteLine("Scanner: InitScanner_net answered {0}, going on without it", nRet);
                // A null scanner tells CloseWhenDone to wait for the picture alone and to skip
                // closing the scanner.
                scanner = null;
            }
        }

        private void OnCameraData(object sender, RALVENIXCameraDataArgs e)
        {
            Console.WriteLine("Camera: ScanData {0}, ScanType {1}", e.ScanData, e.ScanType);
            // The tests see ScanData 2 after TakePicture, with ScanType 1 when the picture is
            // saved and 0 when its folder is missing; only ScanData is checked here.
            if (e.ScanData == 2)
            {
                byte[] filename = new byte[1024];
                camera.RALVENIX_Camera_Ctrl_GetFilename_Net(filename);
                Console.WriteLine("Camera: saved {0}", System.Text.Encoding.Default.GetString(filename).TrimEnd('\0'));
                pictureDone = true;
                CloseWhenDone();
            }
        }

        private void OnScannerData(object sender, RALVENIXScannerDataArgs e)
        {
            Console.WriteLine("Scanner: {0} ({1})", e.ScanData, e.ScanType);
            scanDone = true;
            CloseWhenDone();
        }

        private void CloseWhenDone()
        {
            // For example, with the scanner open and only the picture in, scanDone is false, so
            // the method returns and the scanner's event calls it again.
            if (!pictureDone || (scanner != null && !scanDone))
            {
                return;
            }
            camera.RALVENIX_Camera_Ctrl_StopPreveiw_Net();
            camera.RALVENIX_Camera_Ctrl_DeInit_Net();
            if (scanner != null)
            {
                scanner.RALVENIX_CloseScanner_net();
            }
            Close();
        }

        [STAThread]
        static void Main(string[] args)
        {
            // With no argument the picture goes to picture.bmp, a relative path taken from the
            // working directory.
            Application.Run(new Program(args.Length > 0 ? args[0] : "picture.bmp"));
        }
    }
}
