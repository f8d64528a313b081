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
            window.StartPosition = FormStartPosition.Manual;
            window.Location = System.Drawing.Point.Empty;
            window.Show();
            Application.DoEvents();
            return window;
        }

        /// <summary>The grid row of the item with that tag.</summary>
        public static DataGridViewRow Row(MiscProperties_Viewer viewer, string tag)
        {
            return viewer.Properties.propertyGrid.View.Rows.Cast<DataGridViewRow>().First(r => tag.Equals(((XtremePropertyGrid.PropertyGridItem)r.Tag).Tag));
        }

        /// <summary>Commits a value in the grid as the user does, and lets the grid redraw.</summary>
        public static void Edit(MiscProperties_Viewer viewer, string tag, object cellValue)
        {
            Row(viewer, tag).Cells[1].Value = cellValue;
            Application.DoEvents();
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
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f));
                if (dialog == null)
                    return;
                timer.Stop();
                shown = dialog.Text + "|" + string.Join("|", dialog.Controls.Cast<Control>().Select(c => c.Text)) + "|"
                        + string.Join("|", dialog.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(dialog)).OfType<string>());
                answer(dialog);
            };
            timer.Start();
            open();
            timer.Stop();
            return shown;
        }
    }
}
