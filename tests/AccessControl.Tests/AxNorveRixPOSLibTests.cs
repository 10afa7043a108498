/*
 * The wrapper's event path and state check are tested without a live ActiveX control. The
 * multicaster raises OnReadMSR with the wrapper as the sender and the swipe text unchanged. A
 * method called before the control is created throws AxHost's InvalidActiveXStateException.
 */
using System.Windows.Forms;
using AxIxveLia;
using Xunit;

namespace AccessControl.Tests
{
    public class AxNorveRixPOSLibTests
    {
        [Fact]
        public void SwipeReachesOnReadMSRHandler()
        {
            using (AxNorveRixPOSLib control = new AxNorveRixPOSLib())
            {
                object sender = null;
                string data = null;
                control.OnReadMSR += (s, e) => { sender = s; data = e.data; };

                new AxNorveRixPOSLibEventMulticaster(control).OnReadMSR(";1234567890=2512?");

                Assert.Same(control, sender);
                Assert.Equal(";1234567890=2512?", data);
            }
        }

        [Fact]
        public void MethodBeforeAttachThrows()
        {
            using (AxNorveRixPOSLib control = new AxNorveRixPOSLib())
            {
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.PrintString("receipt", 0));
            }
        }
    }
}
