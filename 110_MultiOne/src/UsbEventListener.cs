using System;
using System.Threading;
using System.Windows.Forms;

namespace MultiOne
{
    internal class UsbEventListener : Form
    {
        private const Int32 WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// 10,000,000 ticks of 100 ns each make one second, the minimum gap between handled
        /// device-change messages.
        /// </summary>
        private const Int32 EVENT_DELAY_TICKS = 10000000;

        internal event EventHandler UsbEvent;
        private DateTime _timeStampLastDeviceChangeEventHandled = DateTime.Now;

        internal void CreateWindowHandle()
        {
            // Creating the handle without showing the form lets WndProc receive WM_DEVICECHANGE.
            CreateHandle();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE)
            {
                // Messages within a second of the last handled one are dropped, so a burst from
                // one plug-in raises one event.
                if (DateTime.Now.Ticks - _timeStampLastDeviceChangeEventHandled.Ticks >= EVENT_DELAY_TICKS)
                {
                    InvokeDelayedUsbEvent();
                    _timeStampLastDeviceChangeEventHandled = DateTime.Now;
                }
            }
            // Default processing still runs for every message, throttled or not.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Invokes the UsbEvent, but with a short delay.
        /// This is to give the OS time to set up the virtual COM ports before inspecting the newly connected LCU.
        /// Otherwise HasVirtualComPort() might return false on gateways, because DTL.GEN3-RJ45 exists, but in a very 
        /// early stage (UDiscovery_Started event).
        /// </summary>
        private void InvokeDelayedUsbEvent()
        {
            new Thread(() =>
           {
               Thread.Sleep(1000);
               Utility.Threading.ExecuteAction(InvokeUsbEvent, this);

           }) { Name = "UsbEventListener" }.Start();
        }

        private void InvokeUsbEvent()
        {
            if (UsbEvent != null)
                UsbEvent.Invoke(this, new EventArgs());
        }
    }
}
