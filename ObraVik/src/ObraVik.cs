using System;

namespace ObraVik
{
    //ObraVik
    //Please build it by x64 platform
    //other platform don't test

    //Method , please call in your program

    #region Net API

    /*
     * 
    RALVENIXCameraDataEvent(sender, new RALVENIXCameraDataArgs(long nWParam, long nLParam)) 
    sender : Camera Message Object
    nWParam : Receive Param_1
    nLParam : Receive Param_2

     nwparam == 1 : RALVENIX_G_UPDATE_RATIO
                    Cpature data notify Cpature(Thread) update rate , nlparam 0 ~ 100 %

     nwparam == 2 : RALVENIX_C_PICTURE_DONE
                    Cpature data notify save picture done , nlparam return save status 
                    0 : error
                    1 : Successful
    
     nwparam == 3 : RALVENIX_C_RECORD_DONE
                    Cpature data notify save video done , nlparam return save status 
                    0 : error
                    1 : Successful

    */

    /*
     bool 
     RALVENIX_Camera_Ctrl_CameraStatus
     return 
     true  : has camera
     false : not camera
    */

    #endregion

    #region Use Net CallBack

    public class RALVENIXCameraDataArgs : EventArgs
    {
        /// <summary>
        /// The constructor call in OnCaptureDataMsg2 fills this from the message's wParam, so it
        /// carries the notification kind from 1 to 3.
        /// </summary>
        private Int64 stScanData;//return send picture ratio data to your program
        /// <summary>
        /// Filled from lParam: either the 0 to 100 ratio or the 0/1 save status, depending on the
        /// kind.
        /// </summary>
        private Int64 stScanType;

        public RALVENIXCameraDataArgs(Int64 stScanData, Int64 stScanType)
        {
            this.stScanData = stScanData;
            this.stScanType = stScanType;
        }

        public Int64 ScanData
        {
            get { return stScanData; }
        }

        public Int64 ScanType
        {
            get { return stScanType; }
        }
    }

    #endregion

    /// <summary>
    /// Wraps the native camera DLL. Its own message window receives the DLL's posted messages, so
    /// callbacks and events run on that window's thread.
    /// </summary>
    public class CameraCtrlNet
    {
        /// <summary>
        /// Camera Info
        /// </summary>
        public enum _CAM_RESOLUTION_BACK
        {
            /// <summary>
            /// Values start at 1, not 0. They are passed to the DLL as a plain Int32.
            /// </summary>
            CAM_320_240 = 0x1,//OK
            CAM_640_480 = 0x2,//OK
            CAM_800_600 = 0x3,//OK
            CAM_1280_720 = 0x4,//OK
            CAM_1280_800 = 0x5,//OK
            CAM_1600_1200 = 0x6,//OK
            CAM_1920_1680 = 0x7,//OK
            CAM_2592_1944 = 0x8,//OK
            CAM_3264_2488 = 0x9,//OK
        }
        public enum _CAM_FRONT_REAR
        {
            CAM_REAR = 0X0,
            CAM_FRONT = 0X1,
        };

        private MessageWindow msgWinCall;
        #region DLL API
        /// <summary>
        /// Default marshaling applies to every import here. Strings go as ANSI char pointers, and
        /// bool goes as a 4-byte Win32 BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern Int32 RALVENIX_Camera_Ctrl();

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern void RALVENIX_Camera_Ctrl_Init(IntPtr hwnd, IntPtr hpreview, Int32 nchoosecam);

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern void RALVENIX_Camera_Ctrl_DeInit();

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern void RALVENIX_Camera_Ctrl_StartPreview();

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern void RALVENIX_Camera_Ctrl_StopPreveiw();

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern void RALVENIX_Camera_Ctrl_CameraEvent(Int64 wParam, Int64 lParam);

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern void RALVENIX_Camera_Ctrl_TakePicture(String FileFULLName);

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern void RALVENIX_Camera_Ctrl_TakePictureC(String FileFULLName);

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern void RALVENIX_Camera_Ctrl_StartRecord(String FileFULLName);

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern void RALVENIX_Camera_Ctrl_StartRecordC(String FileFULLName);//str

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern void RALVENIX_Camera_Ctrl_StopRecord();

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]//RALVENIX_Camera_Ctrl.dll
        static extern void RALVENIX_Camera_Ctrl_SetResolution(_CAM_RESOLUTION_BACK nResolution);

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]
        static extern void RALVENIX_Camera_Ctrl_Flash_OnNoff(bool bonoff);

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]
        static extern bool RALVENIX_Camera_Ctrl_CameraStatus(Int32 nChooseCam);

        [System.Runtime.InteropServices.DllImport("RALVENIX_Camera_Ctrl.dll")]
        static extern void RALVENIX_Camera_Ctrl_GetFilename(byte[] sfilename);  
        #endregion

        public CameraCtrlNet()
        {
            // Only the Form object is built here. Its window handle is created on the first read
            // of Handle in RALVENIX_Camera_Ctrl_Init_Net, on the calling thread. That thread then
            // needs a running message loop for any callback to arrive.
            msgWinCall = new MessageWindow(this);
        }

        /// <summary>
        /// Test Dll
        /// </summary>
        /// <returns></returns>
        public Int32 fnRALVENIX_test()
        {
            return RALVENIX_Camera_Ctrl();
        }

        /// <summary>
        /// Camera Ctrl Init
        /// </summary>
        /// <param name="hPreview"></param>
        /// <param name="nChoosecam"></param>
        public void RALVENIX_Camera_Ctrl_Init_Net(IntPtr hPreview, Int32 nChoosecam)
        {
            //Receive Callback Message
            RALVENIX_Camera_Ctrl_Init(msgWinCall.Handle, hPreview, nChoosecam);
        }

        /// <summary>
        /// Camera Ctrl DeInit
        /// </summary>
        public void RALVENIX_Camera_Ctrl_DeInit_Net()
        {
            // The message window is kept, so a later Init passes the same handle again.
            RALVENIX_Camera_Ctrl_DeInit();
        }

        /// <summary>
        /// Start Preview
        /// </summary>
        public void RALVENIX_Camera_Ctrl_StartPreview_Net()
        {
            RALVENIX_Camera_Ctrl_StartPreview();
        }

        /// <summary>
        /// "Close Preview"
        /// </summary>
        public void RALVENIX_Camera_Ctrl_StopPreveiw_Net()
        {
            RALVENIX_Camera_Ctrl_StopPreveiw();
        }

        #region Cpature CallBack
        //Camera Net CallBack
        public event RALVENIXCameraDataDelegate RALVENIXCameraDataEvent;

        /// <summary>
        /// Pass the capture message back to the DLL
        /// </summary>
        /// <param name="nwparam"></param>
        /// <param name="nlparam"></param>
        public void OnCaptureDataMsg(Int64 nwparam, Int64 nlparam)
        {
            // Values from WM_APP+1 go back unchanged into the DLL. The call now runs on the thread
            // that owns the message window.
            RALVENIX_Camera_Ctrl_CameraEvent(nwparam, nlparam);
        }

        public void OnCaptureDataMsg2(Int64 nwparam, Int64 nlparam)
        {
            // wParam lands in ScanData and lParam in ScanType. Handlers read the kind from
            // ScanData and the ratio or status from ScanType.
            RALVENIXCameraDataArgs e = new RALVENIXCameraDataArgs(nwparam, nlparam);

            //CameraCtrlNet Object to Main form , and parameter nwparam , nlparam
            if (this.RALVENIXCameraDataEvent != null)
            {
                // Handlers run synchronously inside WndProc. With none attached, the notification
                // is dropped.
                this.RALVENIXCameraDataEvent(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Save Full Pathname By Filename
        /// </summary>
        /// <param name="FileFULLName"></param>
        public void RALVENIX_Camera_Ctrl_TakePicture_Net(String FileFULLName)
        {
            // This goes to the C-suffixed export. The save result arrives later as kind 2 with
            // status 0 or 1.
            RALVENIX_Camera_Ctrl_TakePictureC(FileFULLName);
        }

        /// <summary>
        /// Save Full Pathname By Filename
        /// </summary>
        /// <param name="FileFULLName"></param>
        public void RALVENIX_Camera_Ctrl_StartRecord_Net(String FileFULLName)
        {
            // This goes to the C-suffixed export. Recording continues until
            // RALVENIX_Camera_Ctrl_StopRecord_Net.
            RALVENIX_Camera_Ctrl_StartRecordC(FileFULLName);
        }

        /// <summary>
        /// Stop Record , and wait Cpature Message data
        /// </summary>
        public void RALVENIX_Camera_Ctrl_StopRecord_Net()
        {
            // The save result arrives afterwards as kind 3, with status 0 for error or 1 for
            // success.
            RALVENIX_Camera_Ctrl_StopRecord();
        }

        public void RALVENIX_Camera_Ctrl_SetResolution_Net(_CAM_RESOLUTION_BACK nResolution)
        {
            RALVENIX_Camera_Ctrl_SetResolution(nResolution);
        }

        public void RALVENIX_Camera_Ctrl_Flash_OnNoff_Net(bool bonoff)
        {
            RALVENIX_Camera_Ctrl_Flash_OnNoff(bonoff);
        }

        public bool RALVENIX_Camera_Ctrl_CameraStatus_Net(Int32 nChoosecam)
        {
            return RALVENIX_Camera_Ctrl_CameraStatus(nChoosecam);
        }

        public void RALVENIX_Camera_Ctrl_GetFilename_Net(byte[] sfilename)
        {
            // The DLL writes into the caller's array in place, and no length goes with it. The
            // caller must supply a buffer large enough for the name.
            RALVENIX_Camera_Ctrl_GetFilename(sfilename);
        }
    }
}
