using System;
using System.Drawing;
using System.Windows.Forms;
using Torbebex.Sol.Common.WinForms;

namespace BaseDialog {
    /// <summary>
    /// A dialog derived from FrmUbiBaseDlg: drag the title to move it, double-click the title or
    /// use its buttons to maximize and restore, and press Escape to close it.
    /// </summary>
    public class SampleDlg : FrmUbiBaseDlg {
        public SampleDlg() {
            MaximizeBox = true;
            MinimizeBox = true;
            Text = "기본 대화상자";
            SubTitle = "FrmUbiBaseDlg 예제";

            Label lbl = new Label();
            lbl.Dock = DockStyle.Fill;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Text = "제목줄을 끌어 옮기고, 두 번 눌러 최대화합니다.\nEsc 키를 누르면 닫힙니다.";
            pnlBody.Controls.Add(lbl);
        }
    }

    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.Run(new SampleDlg());
        }
    }
}
