/*
 * Tests for the other viewers of MainForm: the effect properties grid, the components list, the
 * component tally, the tree, the sphere drawing and the basic particles list. Each test builds a
 * window, drives it by showing or selecting items, and checks the cells, nodes, pixels or statics
 * that result. Selecting in one viewer updates others: a component selection fills the effect
 * properties, a tree node fills the properties viewer, and an effect selection redraws the
 * spheres.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Example;
using VSDSupport;
using Xunit;

namespace FX_Generator_Components.Tests
{
    public class ViewersTests
    {
        private static string[] Column(DataGridView grid, int column)
        {
            // Convert.ToString turns a null cell into an empty string, which is why blank rows
            // read "" in the expected lists.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => System.Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        [Fact]
        public void EffectProperties_ShowsTheShellThenTheSelectedComponents()
        {
            using (MainForm window = Host.NewWindow())
            {
                Shell peony = ToolFunctions.effectLibrary.ShellLibrary.GetShell("Peony");
                // With layers 1 and 4 selected, the rows are the shell's rows followed by those of
                // each chosen layer in order, so "Fade" comes before "Bang.wav".
                window.effectProperties.ShowComponentProperties(peony, new[] { 1, 4 });
                Assert.Equal(new[] { "Peony", "3", "Red and gold peony", "Aerial", "", "Fade", "1", "Behavior", "Fade", "", "Bang.wav", "1", "Sound", "Bang", "" },
                             Column(window.effectProperties.PropertiesOfEffect, 1));
                window.effectProperties.Clear_EffectProperties();
                // Clearing removes every row, not only the values.
                Assert.Equal(0, window.effectProperties.PropertiesOfEffect.Rows.Count);
            }
        }

        [Fact]
        public void EffectComponents_SelectingTwoShowsBothInTheEffectProperties()
        {
            using (MainForm window = Host.NewWindow())
            {
                window.effectComponents.ShowComponents(ToolFunctions.effectLibrary.ShellLibrary.GetShell("Peony"));
                ListView list = window.effectComponents.EffectComponents_listView;
                Assert.Equal(new[] { "Red Peony", "Fade", "Gold", "Blue Star", "Bang.wav" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Selecting items 0 and 2 shows those two layers' names, while item 1, "Fade",
                // stays out of the grid.
                list.Items[0].Selected = true;
                list.Items[2].Selected = true;
                string[] shown = Column(window.effectProperties.PropertiesOfEffect, 1);
                Assert.Contains("Red stars", shown);
                Assert.Contains("Gold stars", shown);
                Assert.DoesNotContain("Fade", shown);
            }
        }

        [Fact]
        public void SearchComponents_TalliesByNameAndCategoryAndSkipsTheRoot()
        {
            Shell shell = new Shell();
            Layer root = shell.GetLayer(0);
            root.childrenList.Add(new StarLayer { ID = 1, name = "a", particleName = "Gold", particleCount = 10 });
            root.childrenList.Add(new StarLayer { ID = 2, name = "b", particleName = "Gold", particleCount = 5 });
            root.childrenList.Add(new ShellLayer { ID = 3, name = "c", effectName = "Gold", effectCount = 2 });
            var list = new System.Collections.Generic.List<ComponentInfo>();
            // The root itself is not tallied; entries are grouped by component name and category:
            // the two Gold stars give 10 + 5 = 15 with layers "a,b", and the Gold shell layer
            // forms a separate entry with count 2.
            ShellFunctions.SearchComponents(list, root);
            Assert.Equal(new[] { "Gold Star 15 a,b", "Gold Shell 2 c" }, list.Select(c => c.componentName + " " + c.category + " " + c.count + " " + string.Join(",", c.nameLayer)));
        }

        [Fact]
        public void TreeStructure_ShowsTheLayersAndSelectingOneShowsItsProperties()
        {
            using (MainForm window = Host.NewWindow())
            {
                window.treeStructure.ShowTreeStructure(ToolFunctions.effectLibrary.ShellLibrary.GetShell("Peony"));
                TreeView tree = window.treeStructure.EffectTreeStructure_ultraTree;
                TreeNode root = tree.Nodes[0];
                // Node Name is the layer ID and Text the layer name; "Fade" (2) hangs under "Red
                // stars" (1) as its only child.
                Assert.Equal("0 Peony: 1 Red stars(2 Fade) 3 Gold stars 4 Pistil 5 Bang",
                             root.Name + " " + root.Text + ": " + string.Join(" ", root.Nodes.Cast<TreeNode>().Select(n => n.Name + " " + n.Text + (n.Nodes.Count > 0 ? "(" + n.Nodes[0].Name + " " + n.Nodes[0].Text + ")" : ""))));

                window.treeStructure.SelectNode(2);
                Assert.Equal("Fade", tree.SelectedNode.Text);
                // The row's grid item carries its tag string as its own Tag.
                Assert.Equal("2.behaviorName", ((XtremePropertyGrid.PropertyGridItem)Host.Row(window.miscProperties, "2.behaviorName").Tag).Tag);

                window.treeStructure.SelectNode(0);
                Assert.Equal("Peony", Host.Row(window.miscProperties, "0.name").Cells[1].Value);
            }
        }

        [Fact]
        public void PhysicalStructure_DrawsOneSpherePerLevelInTheLayerColours()
        {
            using (MainForm window = Host.NewWindow())
            {
                PhysicalStructure_Viewer viewer = window.physicalStructure;
                window.effects.effectsContainer_ListView.Items[0].Selected = true;
                // Dividing by zoomFactor gives the unzoomed radii, 15 and 30: one sphere per
                // level, inner first.
                Assert.Equal(new[] { 15, 30 }, viewer.spheres.Select(s => (int)System.Math.Round(s.pixelsRadius / viewer.zoomFactor)));
                Assert.Equal(new[] { "Pistil", "Red stars,Gold stars" }, viewer.spheres.Select(s => string.Join(",", s.layers.Select(l => l.name))));
                // Zoomed to fit: the largest sphere reaches the drawing's edge, less the margin.
                int height = viewer.drawing_pictureBox.Height, width = viewer.drawing_pictureBox.Width;
                // Fit to the picture: the outer radius lies between min(width, height) / 2 - 11
                // and - 10, e.g. 189 to 190 for a 400-pixel side.
                Assert.InRange(viewer.spheres[1].pixelsRadius, System.Math.Min(width, height) / 2 - 11, System.Math.Min(width, height) / 2 - 10);

                Bitmap drawing = (Bitmap)viewer.drawing_pictureBox.Image;
                Point center = new Point(drawing.Width / 2, drawing.Height / 2);
                // The alpha byte is masked off on both sides, so only the RGB values are compared:
                // the outer sphere's rim is drawn red.
                Assert.Equal(Color.FromArgb(0xFF0000).ToArgb() & 0xFFFFFF, drawing.GetPixel(center.X + viewer.spheres[1].pixelsRadius, center.Y).ToArgb() & 0xFFFFFF);
                Assert.Equal(0x00FF00, drawing.GetPixel(center.X - viewer.spheres[0].pixelsRadius, center.Y).ToArgb() & 0xFFFFFF);

                viewer.singleLevel_checkBox.Checked = true;
                drawing = (Bitmap)viewer.drawing_pictureBox.Image;
                // With a single level checked, the inner sphere is still drawn green, and the
                // outer red rim is not drawn.
                Assert.Equal(0x00FF00, drawing.GetPixel(center.X - viewer.spheres[0].pixelsRadius, center.Y).ToArgb() & 0xFFFFFF);
                Assert.NotEqual(0xFF0000, drawing.GetPixel(center.X + viewer.spheres[1].pixelsRadius, center.Y).ToArgb() & 0xFFFFFF);

                window.effects.effectsContainer_ListView.Items[2].Selected = true;
                // The third effect has one level, drawn with unzoomed radius 40.
                Assert.Equal(new[] { 40 }, viewer.spheres.Select(s => (int)System.Math.Round(s.pixelsRadius / viewer.zoomFactor)));
            }
        }

        [Fact]
        public void BasicParticles_ListsSelectsAndGivesTheSelectedParticle()
        {
            using (MainForm window = Host.NewWindow())
            {
                BasicParticles_Container particles = window.particles;
                ListView list = Host.Get<ListView>(particles, "BasicParticles_listView");
                Assert.Equal(new[] { "Gold", "Red Peony", "Blue Star", "Willow" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Each listed particle has its own image, four in all.
                Assert.Equal(4, list.LargeImageList.Images.Count);

                list.Items[3].Selected = true;
                Assert.Equal("Willow", particles.GetSelectedParticle());
                // Selecting a particle also sets the shared ToolFunctions particle name and tail
                // length, and fills the creation properties row.
                Assert.Equal("Willow", ToolFunctions.particleName);
                Assert.Equal(30, ToolFunctions.tailLength);
                Assert.Equal("30", Host.Row(window.miscProperties, "creationProperties.tailLength").Cells[1].Value);

                particles.radioButton_Details.Checked = true;
                Assert.Equal(View.Details, list.View);
                // The details view shows a single column.
                Assert.Single(list.Columns);

                particles.DeselectParticles();
                Assert.Null(particles.GetSelectedParticle());
                // Deselecting leaves no selected particle and empties the properties grid.
                Assert.Equal(0, window.miscProperties.Properties.propertyGrid.Categories.Count);
            }
        }
    }
}
