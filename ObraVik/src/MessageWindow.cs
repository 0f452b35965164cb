/*
 * A form used only for its window handle, which receives two application-range messages and
 * forwards both parameters of each to the owning CameraCtrlNet.
 */
using System.Windows.Forms;

namespace ObraVik {

    // Our MessageWindow, this obviously has our container.
    class MessageWindow : Form {
        public const int WM_APP = 0x8000;
        /// <summary>
        /// With WM_APP at 0x8000 this is 0x8001, and the second handled code below is 0x8002.
        /// </summary>
        public const int WM_APP_CAPTURE_EVENT = WM_APP + 1;
        private CameraCtrlNet container;

        public MessageWindow(CameraCtrlNet container) { this.container = container; }

        /// <summary>
        /// intercept the wndproc of the form
        /// </summary>
        protected override void WndProc(ref Message msg) {
            switch (msg.Msg) {
                case WM_APP_CAPTURE_EVENT: {
                        container.OnCaptureDataMsg((long)msg.WParam, (long)msg.LParam);
                    }
                    break;
                case WM_APP_CAPTURE_EVENT + 1: {
                        container.OnCaptureDataMsg2((long)msg.WParam, (long)msg.LParam);
                    }
                    break;
            }

            // Runs for every message, handled or not, so the form keeps its default processing.
            base.WndProc(ref msg);
        }
    }
}
