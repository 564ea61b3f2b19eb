// Stand-in for the outside programs the program starts: fuse.exe (connection management),
// MultiImeiReaderApplication.exe and explorer.exe (opens the folder it is given). The build
// copies it under those names; it only shows a window titled with its file name and arguments.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace StandIns.OutsideProgram
{
    /// <summary>
    /// Shows which program was started, and with what.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string arguments = string.Join(" ", args);
            Form form = new Form { Text = (Path.GetFileName(Assembly.GetEntryAssembly().Location) + " " + arguments).Trim() };
            form.Controls.Add(new Label { Text = arguments, Dock = DockStyle.Fill });
            Application.Run(form);
        }
    }
}
