/*
 * Performs real pointer drags by running xdotool against the windows on screen, then checks what
 * lands. One drag drops an effect thumbnail on the template list, and the other drops a particle
 * on a text box that the test adds. DragWithPointer pumps the message loop while the tool runs,
 * because the test thread is the UI thread that has to handle the drag.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Example;
using Xunit;

namespace FX_Generator_Components.Tests
{
    /// <summary>Drags with the X pointer (xdotool), as a user does, from a list onto a drop target.</summary>
    public class DragTests
    {
        private static void DragWithPointer(Control source, Point from, Control target, Point to, System.Func<bool> dropped)
        {
            // Client points are turned into screen coordinates, which is what xdotool moves to.
            Point start = source.PointToScreen(from), end = target.PointToScreen(to);
            // The script presses at the start and takes a small first step. It then approaches the
            // target from 5 pixels to its left and releases there, and the pauses give the form
            // time to react to each move.
            Process xdotool = Process.Start("xdotool", string.Format(
                "mousemove {0} {1} sleep 0.4 mousedown 1 sleep 0.4 mousemove {2} {3} sleep 0.4 mousemove {4} {5} sleep 0.4 mousemove {6} {7} sleep 0.4 mouseup 1",
                start.X, start.Y, start.X + 8, start.Y + 8, end.X - 5, end.Y, end.X, end.Y));
            Stopwatch clock = Stopwatch.StartNew();
            // Waits until the caller's condition reports the drop, for at most 6 seconds,
            // processing events so the drag can proceed.
            while (!dropped() && clock.ElapsedMilliseconds < 6000)
                Application.DoEvents();
            xdotool.WaitForExit();
        }

        [Fact]
        public void DraggingAThumbnail_DropsACopyIntoTheOtherLibrary()
        {
            using (MainForm window = Host.NewWindow())
            {
                ListView effects = window.effects.effectsContainer_ListView;
                effects.Items[0].Selected = true;
                Rectangle item = effects.Items[0].Bounds;
                DragWithPointer(effects, new Point(item.X + item.Width / 2, item.Y + 20), window.templates.effectsContainer_ListView, new Point(300, 100),
                                () => ToolFunctions.templateLibrary.ShellLibrary.GetShellCount() > 2);
                Assert.NotNull(ToolFunctions.templateLibrary.ShellLibrary.GetShell("Peony"));
            }
        }

        [Fact]
        public void DraggingAParticle_GivesItsNameWithTheParticlePrefix()
        {
            using (MainForm window = Host.NewWindow())
            {
                string dropped = null;
                TextBox target = new TextBox { AllowDrop = true, Dock = DockStyle.Bottom };
                // Accepting Copy on DragEnter lets the drop happen, and the DragDrop handler keeps
                // the string payload.
                target.DragEnter += (s, e) => e.Effect = DragDropEffects.Copy;
                target.DragDrop += (s, e) => dropped = (string)e.Data.GetData(typeof(string));
                window.Controls.Add(target);
                ListView particles = Host.Get<ListView>(window.particles, "BasicParticles_listView");
                Rectangle item = particles.Items[1].Bounds;
                DragWithPointer(particles, new Point(item.X + item.Width / 2, item.Y + 20), target, new Point(20, 5), () => dropped != null);
                Assert.Equal("particle.Red Peony", dropped);
            }
        }
    }
}
