using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The stand-in drivers are one camera and one scanner: their tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Messages
    {
        // Pumps the window messages, as the caller's program does, until done or the time is up.
        public static void Pump(Func<bool> done, int milliseconds = 5000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            // done is checked before each pump, so an already-met condition costs no wait.
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
