/*
 * Shows real FrmUbiBaseDlg windows and checks their behaviour. A subclass exposes the protected
 * key handler, and a reflection helper raises a double-click on the title panel. Each test pumps
 * the message queue with Application.DoEvents after Show, so that handle creation and window-state
 * changes are processed before the assertions run.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Torbebex.Sol.Common.WinForms;
using Xunit;

namespace AccessControl.Tests
{
    public class FrmUbiBaseDlgTests
    {
        /// <summary>
        /// The subclass exists only to reach the protected OnKeyDown, so tests can drive keyboard
        /// handling without sending real input.
        /// </summary>
        class TestDlg : FrmUbiBaseDlg
        {
            public void PressKey(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
            }
        }

        // Double-clicks the title and waits (up to 2 s) for the window manager to apply want.
        static FormWindowState DoubleClickTitle(FrmUbiBaseDlg dlg, FormWindowState want)
        {
            // OnDoubleClick is protected on Control, so reflection is used to raise the panel's
            // DoubleClick event from outside the class.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(dlg.pnlTitle, new object[] { EventArgs.Empty });
            // Polls at most 100 times at 20 ms each. If the state never changes, the loop runs the
            // full 2 s and returns whatever state the dialog has, for the caller to assert.
            for (int i = 0; i < 100 && dlg.WindowState != want; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return dlg.WindowState;
        }

        [Fact]
        public void ShowsWithText()
        {
            using (TestDlg dlg = new TestDlg())
            {
                dlg.Text = "출입 관리";
                dlg.SubTitle = "사용자";
                dlg.Show();
                Application.DoEvents();

                Assert.True(dlg.Visible);
                Assert.Equal("출입 관리", dlg.Text);
            }
        }

        [Fact]
        public void TitleDoubleClickTogglesMaximizeOnlyWithMaximizeBox()
        {
            using (TestDlg dlg = new TestDlg())
            {
                dlg.MaximizeBox = false;
                dlg.Show();
                Application.DoEvents();

                // With MaximizeBox off, the wait times out and the state must still be Normal.
                Assert.Equal(FormWindowState.Normal, DoubleClickTitle(dlg, FormWindowState.Maximized));

                // The same shown dialog is reused, so the second call checks maximizing and the
                // third checks that a second double-click restores it.
                dlg.MaximizeBox = true;
                Assert.Equal(FormWindowState.Maximized, DoubleClickTitle(dlg, FormWindowState.Maximized));
                Assert.Equal(FormWindowState.Normal, DoubleClickTitle(dlg, FormWindowState.Normal));
            }
        }

        [Fact]
        public void EscapeCloses()
        {
            using (TestDlg dlg = new TestDlg())
            {
                bool closed = false;
                dlg.FormClosed += (s, e) => closed = true;
                dlg.Show();
                Application.DoEvents();

                dlg.PressKey(Keys.Escape);
                // The close is processed through the message queue, so it is pumped once before
                // checking the FormClosed flag.
                Application.DoEvents();

                Assert.True(closed);
            }
        }
    }
}
