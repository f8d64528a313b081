using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Example;
using FX_Generator_Components;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FX_Generator_Components.Tests
{
    /// <summary>Starts the example's host part and reaches the controls a user would use.</summary>
    public static class Host
    {
        public static MainForm NewWindow()
        {
            Program.LoadHost();
            MainForm window = new MainForm(SampleData.CreateParticleManager());
            window.CreateControl();
            return window;
        }

        /// <summary>A control or field of the library that is not public.</summary>
        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static void Call(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        /// <summary>
        /// Runs the action that opens a modal dialog or message box; a timer of the test's own
        /// hands the dialog to answer, which closes it. Returns the texts the dialog showed.
        /// </summary>
        public static string Answer(Action open, Action<Form> answer)
        {
            string shown = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                timer.Stop();
                shown = dialog.Text + "|" + string.Join("|", dialog.Controls.Cast<Control>().Select(c => c.Text));
                answer(dialog);
            };
            timer.Start();
            open();
            timer.Stop();
            return shown;
        }
    }
}
