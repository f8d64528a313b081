using System;
using System.IO;
using System.Windows.Forms;
using FX_Generator_Components;
using Localization.SDLocalization;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Does the host's part: loads the message texts and the libraries, then opens the window.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            LoadHost();
            Application.Run(new MainForm(SampleData.CreateParticleManager()));
        }

        public static void LoadHost()
        {
            ToolFunctions.messages = new MsgTexts(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Messages.txt"));
            ToolFunctions.icons = new IconSet();
            ToolFunctions.effectLibrary = SampleData.CreateEffectLibrary();
            ToolFunctions.templateLibrary = SampleData.CreateTemplateLibrary();
        }
    }
}
