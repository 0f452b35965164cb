/*
 * Wraps a native scanner library for .NET: each private extern declaration maps one library entry
 * point, and HScanCtrlNet exposes it through a public method ending in _net. The constructor
 * creates a ScanMessageWindow form that is never shown here, and a successful
 * RALVENIX_InitScanner_net registers that form's handle with the library. The form's WndProc turns
 * hotkey messages into read and cancel calls. It turns WM_RALVENIX_SCAN_READ messages into
 * OnScanDataMsg, which copies the scan bytes out, decodes them and raises
 * RALVENIXScannerDataEvent. Only the init call registers the window, so subscribe and call init
 * before scanning.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace ZalmeDor
{
    /// <summary>
    /// Handler signature for RALVENIXScannerDataEvent; e carries the decoded barcode text and the
    /// decoded type string.
    /// </summary>
    public delegate void RALVENIXScannerDataDelegate(object sender, RALVENIXScannerDataArgs e);
    
    /// <summary>
    /// Immutable payload: both strings are set once in the constructor and exposed only through
    /// read-only properties.
    /// </summary>
    public class RALVENIXScannerDataArgs : EventArgs
    {
        private string stScanData;
        private string stScanType;

        public RALVENIXScannerDataArgs(string stScanData, string stScanType)
        {
            this.stScanData = stScanData;
            this.stScanType = stScanType;
        }

        public string ScanData
        {
            get { return stScanData; }
        }

        public String ScanType
        {
            get { return stScanType; }
        }
    }


    public class HScanCtrlNet
    {
        private ScanMessageWindow msgWinCall;
        /// <summary>
        /// Read by ScanMessageWindow on key release: when true, the release only rearms the key
        /// flag and makes no ReadCancel call, so a started read keeps running.
        /// </summary>
        public bool bSyncMode = false;
        
        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern int RALVENIX_InitScanner();

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern int RALVENIX_ScanType();

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern int RALVENIX_CloseScanner();

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern int RALVENIX_Read();

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern int RALVENIX_ReadCancel();

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern void RALVENIX_RegisterWindow(IntPtr hWnd);

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern int RALVENIX_GetBarcodeType(byte[] buff);

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern void RALVENIX_GetScanDataByte(byte[] sBarData, byte[] sBarType);

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern void RALVENIX_SetSymValue(ID_SYM nsymbology, ID_SYM_OPTION nsuboption, int value);

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern int RALVENIX_GetSymValue(ID_SYM nsymbology, ID_SYM_OPTION nsuboption);

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern void RALVENIX_SetSymValue(ID_NL_SYM nsymbology, ID_NL_SYM_OPTION nsuboption, int value);

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern int RALVENIX_GetSymValue(ID_NL_SYM nsymbology, ID_NL_SYM_OPTION nsuboption);

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern void RALVENIX_SetOptValue(ID_MODULE noption, ID_MODULE_OPTION nsuboption, int value);

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern int RALVENIX_GetOptValue(ID_MODULE noption, ID_MODULE_OPTION nsuboption);

        [DllImport("RALVENIX_HScan_Ctrl.dll")]
        private static extern void RALVENIX_GetVersionInfo(byte[] version);

        public HScanCtrlNet()
        {
            // The form object is created here, but its handle is created on first Handle access,
            // normally the RegisterWindow call in RALVENIX_InitScanner_net, and messages are
            // handled on the thread that first touches Handle.
            msgWinCall = new ScanMessageWindow(this);
        }

        public const int ERROR_NONE = 0x00;
        public const int POWER_ON_ERROR = -1;
        public const int PORT_OPEN_ERROR = -3;

        public int RALVENIX_InitScanner_net()
        {
            int nRet = RALVENIX_InitScanner();
            // Any non-negative result counts as success and registers the window; on
            // POWER_ON_ERROR (-1) or PORT_OPEN_ERROR (-3) the code is returned without
            // registering, so no scan message reaches this object.
            if (nRet >= 0)
            {
                RALVENIX_RegisterWindow(msgWinCall.Handle);
            }
            return nRet;
        }

        public int RALVENIX_ScanType_net()
        {
            return RALVENIX_ScanType();
        }

        public int RALVENIX_CloseScanner_net()
        {
            return RALVENIX_CloseScanner();
        }

        public int RALVENIX_Read_net()
        {
            return RALVENIX_Read();
        }

        public int RALVENIX_ReadCancel_net()
        {
            return RALVENIX_ReadCancel();
        }

        public void RALVENIX_RegisterWindow_net(IntPtr hWnd)
        {
            RALVENIX_RegisterWindow(hWnd);
        }

        /// <summary>
        /// The caller allocates buff; nothing here checks its size against what the native call
        /// writes.
        /// </summary>
        public int RALVENIX_GetBarcodeType_net(byte[] buff)
        {
            return RALVENIX_GetBarcodeType(buff);
        }        

        public void RALVENIX_GetScanDataByte_net(byte[] sBarData, byte[] sBarType)
        {
            RALVENIX_GetScanDataByte(sBarData, sBarType);
        }

        /// <summary>
        /// Both SetSymValue overloads bind the same native entry point, and enums marshal as their
        /// int values, so the enum type chosen decides the number sent: ID_SYM.ID_CODABAR and
        /// ID_NL_SYM.ID_NL_CODE128 both pass 1.
        /// </summary>
        public void RALVENIX_SetSymValue_net(ID_SYM nsymbology, ID_SYM_OPTION nsuboption, int value)
        {
            RALVENIX_SetSymValue(nsymbology, nsuboption, value);
        }

        public void RALVENIX_SetSymValue_net(ID_NL_SYM nsymbology, ID_NL_SYM_OPTION nsuboption, int value)
        {
            RALVENIX_SetSymValue(nsymbology, nsuboption, value);
        }

        public int RALVENIX_GetSymValue_net(ID_SYM nsymbology, ID_SYM_OPTION nsuboption)
        {
            return RALVENIX_GetSymValue(nsymbology, nsuboption);
        }

        public int RALVENIX_GetSymValue_net(ID_NL_SYM nsymbology, ID_NL_SYM_OPTION nsuboption)
        {
            return RALVENIX_GetSymValue(nsymbology, nsuboption);
        }

        public void RALVENIX_SetOptValue_net(ID_MODULE noption, ID_MODULE_OPTION nsuboption, int value)
        {
            RALVENIX_SetOptValue(noption, nsuboption, value);
        }

        public int RALVENIX_GetOptValue_net(ID_MODULE noption, ID_MODULE_OPTION nsuboption)
        {
            return RALVENIX_GetOptValue(noption, nsuboption);
        }

        public event RALVENIXScannerDataDelegate RALVENIXScannerDataEvent;

        /// <summary>
        /// Called from WndProc with the message's WParam as the data byte count and LParam as the
        /// type byte count.
        /// </summary>
        public void OnScanDataMsg(int nBardata, int nBarType)
        {
            String sBarType;
            // The counts must stay within 2711 and 32 bytes; GetString throws
            // ArgumentOutOfRangeException if a count is negative or exceeds its buffer.
            byte[] byBarData = new byte[2711];
            byte[] byBarType = new byte[32];
            RALVENIX_GetScanDataByte(byBarData, byBarType);
            // Only the first nBardata bytes are decoded with Encoding.Default, so unused buffer
            // bytes are left out; for example, nBardata 8 over eight ASCII bytes gives an
            // 8-character string.
            String sBarData = System.Text.Encoding.Default.GetString(byBarData, 0, nBardata);
            sBarType = System.Text.Encoding.Default.GetString(byBarType, 0, nBarType);

            RALVENIXScannerDataArgs ev = new RALVENIXScannerDataArgs(sBarData, sBarType);
            // Without subscribers, the data is still read from the library and then dropped.
            if (RALVENIXScannerDataEvent != null)
            {
                RALVENIXScannerDataEvent(this, ev);
            }
        }

        /// <summary>
        /// The version buffer is caller-allocated and unchecked, as with GetBarcodeType_net.
        /// </summary>
        public void RALVENIX_GetVersionInfo_net(byte[] version)
        {
            RALVENIX_GetVersionInfo(version);
        }
    }

    /// <summary>
    /// Form used only as a message sink for the library and for hotkey messages, forwarding both to
    /// the owning HScanCtrlNet.
    /// </summary>
    class ScanMessageWindow : Form
    {
        public const int WM_USER = 0x0400;
        /// <summary>
        /// Custom message id WM_USER + 1000 = 0x07E8, which WndProc treats as scan data ready.
        /// </summary>
        public const int WM_RALVENIX_SCAN_READ = WM_USER + 1000;
        public const int WM_HOTKEY = 0x0312;
        private int nKeyState;
        private HScanCtrlNet container;
        /// <summary>
        /// True while no key-started read is pending; it pairs each start with one release and
        /// keeps repeated press messages from calling Read again.
        /// </summary>
        private bool bKeyFlag = true;
        public ScanMessageWindow(HScanCtrlNet container)
        {
            this.container = container;
        }

        public ScanMessageWindow()
        {
        }

        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case WM_HOTKEY:
                    // LoWord keeps the low 16 bits of LParam, so 0x00011000 gives 0x1000; a value
                    // of 0 starts a read, 0x1000 ends it, and other values are ignored.
                    nKeyState = LoWord(msg.LParam.ToInt32());
                    if ((nKeyState == 0)&&(bKeyFlag == true))
                    {
                        container.RALVENIX_Read_net();
                        bKeyFlag = false;
                    }

                    if ((nKeyState == 0x1000)&&(bKeyFlag == false))
                    {
                        // In sync mode the release makes no cancel call and only resets the flag.
                        if(container.bSyncMode == false)
                        {
                            container.RALVENIX_ReadCancel_net();
                        }
                        bKeyFlag = true;
                    }

                    break;
                case WM_RALVENIX_SCAN_READ:
                    // WParam carries the data length and LParam the type length, in the order
                    // OnScanDataMsg expects.
                    container.OnScanDataMsg(msg.WParam.ToInt32(), msg.LParam.ToInt32());
                    break;
                default:
                    break;
            }
            // Default processing still runs for every message, including the ones handled above.
            base.WndProc(ref msg);
        }

        private static int LoWord(int number)
        {
            // Masking drops all higher bits, negative input included, so the result is always 0 to
            // 65535.
            return number & 0xFFFF;
        }
    }
}
