using System;
using System.Windows.Forms;

namespace Solbelia.MonkeyTunes
{
    /// <summary>
    /// The start of MonkeyTunes.exe.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.Run(new MainForm(args));
        }
    }
}
