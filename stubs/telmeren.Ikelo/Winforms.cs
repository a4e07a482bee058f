// Stand-in for the maker's library outside this program: the splash screen and the class that
// shows and closes it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace telmeren.Winforms
{
    /// <summary>
    /// Shows the logo, the program's name and version, and each dependency with its file version
    /// read from the program's folder.
    /// </summary>
    public class SplashScreen : Form
    {
        protected List<string> dependencies = new List<string>();
        protected Image logo;

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(420, 160);
        }

        /// <summary>
        /// Filled on load, after a derived constructor has set the logo and the dependencies.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            string text = Application.ProductName + " " + Application.ProductVersion;
            foreach (string dependency in dependencies)
            {
                string path = Path.Combine(Application.StartupPath, dependency);
                text += Environment.NewLine + dependency + " " + (File.Exists(path) ? FileVersionInfo.GetVersionInfo(path).FileVersion : "missing");
            }
            Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(10) });
            Controls.Add(new PictureBox { Image = logo, Dock = DockStyle.Left, Width = 128, SizeMode = PictureBoxSizeMode.Zoom });
            base.OnLoad(e);
        }
    }

    public static class Splasher
    {
        private static Form splash;

        public static void Show(Type splashType)
        {
            splash = (Form)Activator.CreateInstance(splashType);
            splash.Show();
            Application.DoEvents();
        }

        public static void Close()
        {
            if (splash != null)
            {
                splash.Close();
                splash = null;
            }
        }
    }
}
