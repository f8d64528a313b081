/*
 * Checks the static helpers of ShellFunctions and ToolFunctions on sample or hand-built data. The
 * helpers cover unique naming, color lookup through nested layers, layer grouping, particle
 * creation from the tool settings, reference collection, time and hex conversion, resources and
 * tree building. The resource test loads the host first.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using Infragistics.Win.UltraWinTree;
using VSDSupport;
using Xunit;

namespace FX_Generator_Components.Tests
{
    public class FunctionsTests
    {
        [Fact]
        public void ChooseUniqueNames_CountOnFromOne()
        {
            EffectLibrary library = SampleData.CreateEffectLibrary();
            // A free name comes back unchanged, a taken one gets ' - 1', and once that is also
            // taken, ' - 2'. Particle names follow the same rule against the particle list.
            Assert.Equal("Comet", ShellFunctions.ChooseUniqueEffectName(library, "Comet"));
            Assert.Equal("Peony - 1", ShellFunctions.ChooseUniqueEffectName(library, "Peony"));
            library.ShellLibrary.AddShell(new Shell { Name = "Peony - 1" });
            Assert.Equal("Peony - 2", ShellFunctions.ChooseUniqueEffectName(library, "Peony"));
            Assert.Equal("Gold Mix - 1", ShellFunctions.ChooseUniqueParticleName(library, "Gold Mix"));
            Assert.Equal("Silver Mix", ShellFunctions.ChooseUniqueParticleName(library, "Silver Mix"));
        }

        [Fact]
        public void EffectiveColor_SumsTheIndexesDownTheTree()
        {
            Shell shell = new Shell { colorString = new List<int> { 0x000001, 0x000002, 0x000003, 0x112233 } };
            ShellLayer outer = new ShellLayer { ID = 1, colorIndex = 1 };
            DelayLayer delay = new DelayLayer { ID = 2 };
            StarLayer star = new StarLayer { ID = 3, colorIndex = 2 };
            StarLayer past = new StarLayer { ID = 4, colorIndex = 3 };
            shell.GetLayer(0).childrenList.Add(outer);
            outer.childrenList.Add(delay);
            delay.childrenList.Add(star);
            star.childrenList.Add(past);
            // The index adds up colorIndex values from the root down. The delay layer only
            // inherits 1 from the outer layer, and the star gets 1 + 2 = 3, so it takes
            // colorString[3], 0x112233, whose inverted form swaps the outer bytes to 0x332211. The
            // last star sums to 6, past the four colors, and gives 0.
            Assert.Equal(1, ShellFunctions.GetEffectiveColorIndex(shell, delay));
            Assert.Equal(3, ShellFunctions.GetEffectiveColorIndex(shell, star));
            Assert.Equal(0x112233, ShellFunctions.GetEffectiveColor(shell, star));
            Assert.Equal(0x332211, ShellFunctions.GetEffectiveColorInverted(shell, star));
            Assert.Equal(0, ShellFunctions.GetEffectiveColor(shell, past));
            Assert.Equal(0, ShellFunctions.GetEffectiveColorInverted(shell, past));
        }

        [Fact]
        public void GetLayerIDs_GroupsTheMainVisibleLayersOfOneSphereSize()
        {
            Shell peony = SampleData.CreateEffectLibrary().ShellLibrary.GetShell("Peony");
            // For the sample Peony, size 3 selects layers 1 and 3, and size 4 selects only layer
            // 4.
            Assert.Equal(new[] { 1, 3 }, ShellFunctions.GetLayerIDs(peony, 3));
            Assert.Equal(new[] { 4 }, ShellFunctions.GetLayerIDs(peony, 4));
        }

        [Fact]
        public void CreateLayerParticle_TakesTheToolSettings()
        {
            // These static tool settings persist for later tests in the process. The assembly
            // disables parallel test runs, so no other test runs alongside this one.
            ToolFunctions.colorIndex = 2;
            ToolFunctions.duration = 900;
            ToolFunctions.particleName = "Gold";
            ToolFunctions.particleSize = 4;
            ToolFunctions.tailLength = 12;
            ToolFunctions.particleColors[15] = 0xABCDEF;
            LayerParticle particle = ShellFunctions.CreateLayerParticle(1, 2, 3);
            // Every setting is copied into the particle. Color 15 shows as its decimal value
            // 11259375, and the three arguments become x, y and z.
            Assert.Equal("2 900 Gold 4 12 11259375 1 2 3", string.Join(" ", particle.colorIndex, particle.duration, particle.particleName, particle.size, particle.tailLength, particle.colors[15], particle.x, particle.y, particle.z));
        }

        [Fact]
        public void GetReferencedShells_CollectsEachEffectOnceWithEveryLayerUsingIt()
        {
            EffectLibrary templates = SampleData.CreateTemplateLibrary();
            Shell triple = new Shell { Name = "Triple" };
            triple.GetLayer(0).childrenList.Add(new ShellLayer { ID = 1, effectName = "Double Heart" });
            triple.GetLayer(0).childrenList.Add(new ShellLayer { ID = 2, effectName = "Heart" });
            List<ShellLayerReference> references = new List<ShellLayerReference>();
            // Triple uses Double Heart on layer 1 and Heart on layer 2, and Double Heart's layer 1
            // uses Heart again. Heart is listed once with both uses, and the use found by
            // descending into Double Heart comes first.
            ShellFunctions.GetReferencedShells(references, templates, "Triple", triple.GetLayer(0));
            Assert.Equal(new[] { "Double Heart: 1 Triple", "Heart: 1 Double Heart, 2 Triple" },
                         references.Select(r => r.effectName + ": " + string.Join(", ", r.sourceLayers.Select((id, i) => id + " " + r.sourceEffects[i]))));
        }

        [Fact]
        public void ConvertTimeToMilliseconds_ReadsSecondsAndFrames()
        {
            // The values fit reading the last two digits as frames at 30 per second. So 215 is 2 s
            // and 15 frames, giving 2000 + 500, and one frame is 33 ms.
            Assert.Equal(2500, ShellFunctions.ConvertTimeToMilliseconds(215));
            Assert.Equal(33, ShellFunctions.ConvertTimeToMilliseconds(1));
        }

        [Fact]
        public void HexAndFormat_ConvertAndFillIn()
        {
            Assert.Equal(26, ToolFunctions.GetIntFromHex("1A"));
            Assert.Equal(16, ToolFunctions.GetIntFromHex("1a"));
            Assert.Equal("0000FF", ToolFunctions.GetHexFromInt(255));
            // A negative number gives six zeros, and a value that needs eight digits keeps all of
            // them in the round trip.
            Assert.Equal("000000", ToolFunctions.GetHexFromInt(-5));
            Assert.Equal("7ABCDEF1", ToolFunctions.GetHexFromInt(ToolFunctions.GetIntFromHex("7ABCDEF1")));
            // Each * in the pattern is replaced, and a pattern without one is returned as it is.
            Assert.Equal("Copy x and x?", ToolFunctions.FormatString("Copy * and *?", "x"));
            Assert.Equal("No mark", ToolFunctions.FormatString("No mark", "x"));
        }

        [Fact]
        public void Resources_GiveMessagesAndIconsOfTheAskedSize()
        {
            Program.LoadHost();
            Assert.Equal("Apply Filter", ToolFunctions.GetResourceMessage("Filter_ApplyFilter"));
            System.Drawing.Bitmap icon = ToolFunctions.GetResourceIcon("Effect", 24, 20);
            Assert.Equal(new System.Drawing.Size(24, 20), icon.Size);
        }

        [Fact]
        public void ShowChildren_BuildsNodesKeyedByLayerIDWithTheirImages()
        {
            UltraTree tree = new UltraTree();
            UltraTreeNode root = tree.Nodes.Add("0", "Crossette");
            // The delay layer with ID 1 nests the repeat with ID 2 and the sphere with ID 3. Each
            // node is keyed by its ID and titled with its layer kind, and the siblings with IDs 4
            // and 5 follow, the last with no image (-1).
            ShellFunctions.ShowChildren(SampleData.CreateEffectLibrary().ShellLibrary.GetShell("Crossette").GetLayer(0), root);
            System.Windows.Forms.TreeNode delay = ((System.Windows.Forms.TreeNode)root).Nodes[0];
            Assert.Equal("1 Delay 1, 2 Repeat 3, 3 Sphere 7", string.Join(", ", new[] { delay, delay.Nodes[0], delay.Nodes[0].Nodes[0] }.Select(n => n.Name + " " + n.Text + " " + n.ImageIndex)));
            Assert.Equal(new[] { "4 8", "5 -1" }, new[] { delay.NextNode, delay.NextNode.NextNode }.Select(n => n.Name + " " + n.ImageIndex));
        }
    }
}
