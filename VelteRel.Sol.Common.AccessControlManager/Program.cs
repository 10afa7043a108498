using System;
using System.Windows.Forms;

namespace VelteRel.Sol.Common.AccessControlManager
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FingerModule.Form1());
        }
    }
}
