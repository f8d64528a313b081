/*
 * Tests for the properties viewer of MainForm. It shows layer, particle mix and layer-particle
 * fields as grid rows keyed by tags such as "3.distribution.opening", and edits made through those
 * rows change the objects in the shared libraries. Open wraps refreshEffect so that each edit
 * records the shell state it hands on, then opens the effect tree and selects a layer. Open has to
 * run before the edits it should record. The ToolFunctions statics (soundFiles, effectLibrary,
 * templateLibrary, colorIndex, duration) are shared across windows and tests, so tests set them
 * before creating a window.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Example;
using VSDSupport;
using XtremePropertyGrid;
using Xunit;

namespace FX_Generator_Components.Tests
{
    public class PropertiesTests
    {
        /// <summary>
        /// Looks the shell up by name in the shared effect library on every call, so after a rename
        /// the new name has to be used, as at "Big Peony" below.
        /// </summary>
        private static Shell Effect(string name)
        {
            return ToolFunctions.effectLibrary.ShellLibrary.GetShell(name);
        }

        /// <summary>
        /// Reads the value column (cell index 1) of the row whose tag is given; tags start with the
        /// layer ID, or with a prefix such as "particleMix." or "layerParticle.".
        /// </summary>
        private static object Shown(MainForm window, string tag)
        {
            return Host.Row(window.miscProperties, tag).Cells[1].Value;
        }

        /// <summary>Opens the effect's tree as a double-click does, selects the layer, and records the states handed to refreshEffect.</summary>
        private static List<Shell> Open(MainForm window, string effect, int layerID)
        {
            List<Shell> states = new List<Shell>();
            // Keeps the existing handler so the wrapper can still forward to it; without that
            // forward, the viewer's own refresh would no longer run during the test.
            Component_Delegates.PropertyChangeDelegate host = window.miscProperties.refreshEffect;
            // Each call appends the originalState it receives, so states[i] is the shell as it was
            // before the i-th edit that reached refreshEffect.
            window.miscProperties.refreshEffect = (name, library, originalState, refresh) => { states.Add(originalState); host(name, library, originalState, refresh); };
            // The effect is opened first so the tree holds its layers; SelectNode then picks a
            // layer by its ID, not by its position.
            window.effects.effectDoubleClick(effect);
            window.treeStructure.SelectNode(layerID);
            return states;
        }

        [Fact]
        public void ShowLayerProperties_ShowsEachLayerKind()
        {
            using (MainForm window = Host.NewWindow())
            {
                // soundFiles is static, so it is set here before the window shows any sound layer;
                // Load_KeepsBareSoundFileNames sets it to null instead.
                ToolFunctions.soundFiles = new[] { "Bang.wav", "Whistle.wav" };
                // Each row gives the effect, the layer ID, the row tag and the expected text;
                // numbers are compared as strings, e.g. duration 300 is shown as "300".
                var expected = new[]
                {
                    new { effect = "Peony", id = 0, tag = "0.description", value = "Red and gold peony" },
                    new { effect = "Peony", id = 1, tag = "1.particleName", value = "Red Peony" },
                    new { effect = "Peony", id = 2, tag = "2.behaviorName", value = "Fade" },
                    new { effect = "Peony", id = 5, tag = "5.filename", value = "Bang.wav" },
                    new { effect = "Crossette", id = 1, tag = "1.duration", value = "300" },
                    new { effect = "Crossette", id = 2, tag = "2.count", value = "3" },
                    new { effect = "Crossette", id = 3, tag = "3.distribution.opening", value = "20" },
                    new { effect = "Crossette", id = 4, tag = "4.planeDistance", value = "12" },
                    new { effect = "Crossette", id = 5, tag = "5.magnetType", value = "Rejecter" },
                    new { effect = "Multi-break", id = 1, tag = "1.effectName", value = "Peony" },
                    new { effect = "Multi-break", id = 1, tag = "1.distribution.creationType", value = "Horizontal Revolving" },
                    new { effect = "Multi-break", id = 2, tag = "2.patternName", value = "Heart" },
                    new { effect = "Fountain", id = 1, tag = "1.particleName", value = "Gold Mix" },
                };
                foreach (var e in expected)
                {
                    // Clearing before each show means the tag lookup can only find rows of the
                    // layer just shown.
                    window.miscProperties.Clear_MiscProperties();
                    // The third argument is false here; with true, as below, showing Crossette's
                    // root layer 0 also shows rows of its other layers, such as "2.count".
                    window.miscProperties.ShowLayerProperties(Effect(e.effect).GetLayer(e.id), Effect(e.effect), false);
                    Assert.Equal(e.value, Shown(window, e.tag));
                }

                window.miscProperties.Clear_MiscProperties();
                window.miscProperties.ShowLayerProperties(Effect("Crossette").GetLayer(0), Effect("Crossette"), true);
                Assert.Equal("3", Shown(window, "2.count"));
                Assert.Equal("20", Shown(window, "3.distribution.opening"));
                // Checks the first six category captions in order: the shell's own category, then
                // one per layer kind.
                Assert.Equal(new[] { "Effect Properties", "Delay", "Repeat", "Sphere", "Plane", "Magnet" }, Enumerable.Range(0, 6).Select(i => window.miscProperties.Properties.propertyGrid.Categories[i].Caption));

                window.miscProperties.SetReadOnly();
                // After SetReadOnly, every value cell in the grid must be read-only.
                Assert.All(window.miscProperties.Properties.propertyGrid.View.Rows.Cast<DataGridViewRow>(), r => Assert.True(r.Cells[1].ReadOnly));
            }
        }

        [Fact]
        public void ShowParticleMixAndLayerParticleProperties()
        {
            using (MainForm window = Host.NewWindow())
            {
                // A mix shows its name under "particleMix.<mix>.name" and each spray under
                // "particleMix.<mix>.<index>".
                window.miscProperties.ShowParticleMixProperties("Gold Mix", ToolFunctions.effectLibrary, window.miscProperties.manager);
                Assert.Equal("Gold Mix", Shown(window, "particleMix.Gold Mix.name"));
                Assert.Equal(new object[] { "Spray Gold", "Spray Silver" }, new[] { Shown(window, "particleMix.Gold Mix.0"), Shown(window, "particleMix.Gold Mix.1") });

                // The second argument is the particle index within layer 3, so the tags read
                // "layerParticle.3.1.<field>".
                window.miscProperties.ShowLayerParticleProperties(Effect("Crossette").GetLayer(3), 1);
                Assert.Equal("Blue Star", Shown(window, "layerParticle.3.1.particleName"));
                Assert.Equal("1", Shown(window, "layerParticle.3.1.colorIndex"));
            }
        }

        [Fact]
        public void EditingAStarLayer_ChangesTheShellAndHandsOnTheStateBefore()
        {
            using (MainForm window = Host.NewWindow())
            {
                List<Shell> states = Open(window, "Peony", 1);
                StarLayer star = (StarLayer)Effect("Peony").GetLayer(1);

                // Three edits, so three recorded states follow, each from just before its own
                // edit.
                Host.Edit(window.miscProperties, "1.colorIndex", "2");
                Host.Edit(window.miscProperties, "1.distribution.alpha", "45");
                Host.Edit(window.miscProperties, "1.particleName", "Gold");
                Assert.Equal(2, star.colorIndex);
                Assert.Equal(45, star.distribution.alpha);
                Assert.Equal("Gold", star.particleName);
                // states[0] still has colorIndex 0 while the live layer has 2, so the handed-on
                // state is the earlier one and not the edited layer.
                Assert.Equal(0, ((StarLayer)states[0].GetLayer(1)).colorIndex);
                Assert.Equal(0, ((StarLayer)states[1].GetLayer(1)).distribution.alpha);
                Assert.Equal("Red Peony", ((StarLayer)states[2].GetLayer(1)).particleName);

                // Choosing a mix as the particle is stored as its name, and the tree keeps the
                // layer "Red stars" selected.
                Host.Edit(window.miscProperties, "1.particleName", "Gold Mix");
                Assert.Equal("Gold Mix", star.particleName);
                Assert.Equal("Red stars", window.treeStructure.EffectTreeStructure_ultraTree.SelectedNode.Text);

                Host.Edit(window.miscProperties, "1.presetsDistribution", "Mine Narrow");
                // The last element is cast to double, so new[] infers double[]; "Mine Narrow" must
                // set alpha 0, beta 90, width 15, height 15 and a unit cone surface.
                Assert.Equal(new[] { 0, 90, 15, 15, (double)SURFACE_TYPE.UNIT_CONE }, new[] { star.distribution.alpha, star.distribution.beta, star.distribution.width, star.distribution.height, star.distribution.surfaceType });
                Assert.Equal("Mine Narrow", Shown(window, "1.presetsDistribution"));
                // Switching back to "Custom" leaves the preset's values in place, e.g. width stays
                // 15.
                Host.Edit(window.miscProperties, "1.presetsDistribution", "Custom");
                Assert.Equal(15, star.distribution.width);

                // A template's preset change is refreshed against the template library.
                List<EffectLibrary> refreshed = new List<EffectLibrary>();
                Open(window, "Heart", 1);
                // The recorder is set after Open and does not forward, so it only sees calls from
                // the edit below.
                window.miscProperties.refreshEffect = (name, library, originalState, refresh) => refreshed.Add(library);
                Host.Edit(window.miscProperties, "1.presetsDistribution", "Mine Wide");
                // A single preset edit on this layer reaches refreshEffect twice, and both calls
                // carry the template library.
                Assert.Equal(new[] { ToolFunctions.templateLibrary, ToolFunctions.templateLibrary }, refreshed);
            }
        }

        [Fact]
        public void ChoosingAnotherBehavior_LeavesOneParameterPerParameter()
        {
            using (MainForm window = Host.NewWindow())
            {
                Open(window, "Peony", 2);
                BehaviorLayer behavior = (BehaviorLayer)Effect("Peony").GetLayer(2);
                // Choosing "Flicker" resizes customValues to the new behavior's two parameters.
                Host.Edit(window.miscProperties, "2.behaviorName", "Flicker");
                Assert.Equal("Flicker", behavior.behaviorName);
                Assert.Equal(2, behavior.customValues.Length);
                PropertyGridItems parameters = ((PropertyGridItem)Host.Row(window.miscProperties, "2.behaviorName").Tag).Childs;
                // Range(1, Count - 1) skips the first child row; the remaining children must be
                // exactly the parameter rows "Rate" and "Depth".
                Assert.Equal(new[] { "Rate", "Depth" }, Enumerable.Range(1, parameters.Count - 1).Select(i => parameters[i].Caption));

                // The tag suffix "customValues1" addresses customValues[1].
                Host.Edit(window.miscProperties, "2.customValues1", "7");
                Assert.Equal(7, behavior.customValues[1]);
                Host.Edit(window.miscProperties, "2.behaviorName", "Glitter");
                // After "Glitter" the parameter array is empty, so no value from Flicker is left
                // behind.
                Assert.Empty(behavior.customValues);
            }
        }

        [Fact]
        public void EditingTheShell_RenamesThroughTheHostAndChangesItsFields()
        {
            using (MainForm window = Host.NewWindow())
            {
                List<string> renames = new List<string>();
                Component_Delegates.EffectNameChangeDelegate host = window.miscProperties.effectNameChange;
                // Same wrapping as in Open: each rename is recorded as "old>new" and still
                // forwarded so the list and tree update.
                window.miscProperties.effectNameChange = (oldName, newName) => { renames.Add(oldName + ">" + newName); host(oldName, newName); };
                Open(window, "Peony", 0);
                // The name edit goes through effectNameChange exactly once, as "Peony>Big Peony".
                Host.Edit(window.miscProperties, "0.name", "Big Peony");
                Host.Edit(window.miscProperties, "0.shellType", "Ground Effect");
                Host.Edit(window.miscProperties, "0.description", "Larger");
                Shell shell = Effect("Big Peony");
                Assert.Equal(new[] { "Peony>Big Peony" }, renames);
                // The shell type chosen by caption is stored as a number: "Ground Effect" becomes
                // 1.
                Assert.Equal(1, shell.ShellType);
                Assert.Equal("Larger", shell.Description);
                // The rename shows both in the first effects list item and in the selected tree
                // node.
                Assert.Equal("Big Peony", window.effects.effectsContainer_ListView.Items[0].Text);
                Assert.Equal("Big Peony", window.treeStructure.EffectTreeStructure_ultraTree.SelectedNode.Text);

                DataGridView view = window.miscProperties.Properties.propertyGrid.View;
                // Selects the value cell of the "Travel Height" row; BeginEdit returning false
                // means that row cannot be edited.
                view.CurrentCell = view.Rows.Cast<DataGridViewRow>().First(r => ((PropertyGridItem)r.Tag).Caption == "Travel Height").Cells[1];
                Assert.False(view.BeginEdit(false));
            }
        }

        [Fact]
        public void EditingLayers_RenamesThemAndReselectsThemInTheTree()
        {
            using (MainForm window = Host.NewWindow())
            {
                List<Shell> states = Open(window, "Multi-break", 1);
                ShellLayer layer = (ShellLayer)Effect("Multi-break").GetLayer(1);
                double beta = layer.distribution.beta;
                Host.Edit(window.miscProperties, "1.presetsDistribution", "Mine Narrow");
                // On this layer a preset edit reaches refreshEffect once, beta keeps its previous
                // value, and the tree stays on "Peonies".
                Assert.Single(states);
                Assert.Equal(beta, layer.distribution.beta);
                Assert.Equal("Peonies", window.treeStructure.EffectTreeStructure_ultraTree.SelectedNode.Text);
                Host.Edit(window.miscProperties, "1.distribution.opening", "55");
                Host.Edit(window.miscProperties, "1.distribution.creationType", "Vertical Revolving");
                Host.Edit(window.miscProperties, "1.effectName", "Crossette");
                Assert.Equal(55, layer.distribution.opening);
                // The creation type is stored as the enum's integer value: "Vertical Revolving"
                // maps to VERTICAL_ROTATION.
                Assert.Equal((int)CREATION_TYPE.VERTICAL_ROTATION, layer.distribution.creationType);
                Assert.Equal("Crossette", layer.effectName);

                Host.Edit(window.miscProperties, "1.name", "Comets");
                // Renaming a layer changes both the layer and the text of its selected tree node.
                Assert.Equal("Comets", layer.name);
                Assert.Equal("Comets", window.treeStructure.EffectTreeStructure_ultraTree.SelectedNode.Text);

                Open(window, "Crossette", 5);
                Host.Edit(window.miscProperties, "5.magnetType", "Attractor");
                // The magnet caption "Attractor" is stored as MAGNET_TYPE.ATTRACTOR.
                Assert.Equal(MAGNET_TYPE.ATTRACTOR, ((MagnetLayer)Effect("Crossette").GetLayer(5)).magnetType);
            }
        }

        [Fact]
        public void EditingParticles_SetsCreationDefaultsMixesAndLayerParticles()
        {
            using (MainForm window = Host.NewWindow())
            {
                MiscProperties_Viewer viewer = window.miscProperties;
                // Selecting a basic particle shows the "creationProperties." rows that the next
                // edits use.
                Host.Get<ListView>(window.particles, "BasicParticles_listView").Items[2].Selected = true;
                Host.Edit(viewer, "creationProperties.colorIndex", "3");
                Host.Edit(viewer, "creationProperties.duration", "1200");
                // Creation edits land in the ToolFunctions statics, not in any layer.
                Assert.Equal(3, ToolFunctions.colorIndex);
                Assert.Equal(1200, ToolFunctions.duration);

                List<string> changes = new List<string>();
                // These handlers replace the viewer's delegates without forwarding, so only the
                // recorded text results.
                viewer.particleMixNameChange = (oldName, newName) => changes.Add(oldName + ">" + newName);
                // before is the mix as it was before the edit, so its sprays[1] still reads "Spray
                // Silver".
                viewer.particleMixPropertyChange = (mixName, before) => changes.Add(mixName + ":" + before.sprays[1]);
                viewer.ShowParticleMixProperties("Gold Mix", ToolFunctions.effectLibrary, viewer.manager);
                Host.Edit(viewer, "particleMix.Gold Mix.1", "Spray Red");
                // The new mix name contains a dot, so later tags such as "particleMix.Red Mix
                // 1.5.0" hold more dots than their three parts.
                Host.Edit(viewer, "particleMix.Gold Mix.name", "Red Mix 1.5");
                CustomParticle mix = ToolFunctions.effectLibrary.get_CustomParticles("Red Mix 1.5");
                Assert.Equal("Spray Red", mix.sprays[1]);
                // The spray change is reported before the rename, and both are reported under the
                // old name "Gold Mix".
                Assert.Equal(new[] { "Gold Mix:Spray Silver", "Gold Mix>Red Mix 1.5" }, changes);
                // The mix is shown again under its new name before editing spray 0.
                viewer.ShowParticleMixProperties("Red Mix 1.5", ToolFunctions.effectLibrary, viewer.manager);
                Host.Edit(viewer, "particleMix.Red Mix 1.5.0", "Spray Red");
                Assert.Equal("Spray Red", mix.sprays[0]);

                List<Shell> states = Open(window, "Crossette", 3);
                viewer.ShowLayerParticleProperties(Effect("Crossette").GetLayer(3), 1);
                Host.Edit(viewer, "layerParticle.3.1.size", "4.5");
                Host.Edit(viewer, "layerParticle.3.1.tailLength", "12");
                LayerParticle particle = ((SphereLayer)Effect("Crossette").GetLayer(3)).particles[1];
                Assert.Equal(4.5f, particle.size);
                Assert.Equal(12, particle.tailLength);
                // The recorded state still holds the size from before the edit, 3, while the live
                // particle has 4.5.
                Assert.Equal(3f, ((SphereLayer)states[0].GetLayer(3)).particles[1].size);

                // An effect dropped on the templates is a template: its particle edits refresh the template library.
                Host.Call(window.templates, "effectsContainer_ListView_DragDrop", window.templates, new DragEventArgs(new DataObject("effect.Crossette"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Shell template = ToolFunctions.templateLibrary.ShellLibrary.GetShell("Crossette");
                // The template's tree is shown and layer 3 selected so that the edit below refers
                // to the template shell.
                window.treeStructure.ShowTreeStructure(template);
                window.treeStructure.SelectNode(3);
                List<EffectLibrary> refreshed = new List<EffectLibrary>();
                viewer.refreshEffect = (name, library, originalState, refresh) => refreshed.Add(library);
                viewer.ShowLayerParticleProperties(template.GetLayer(3), 1);
                Host.Edit(viewer, "layerParticle.3.1.size", "5");
                // Exactly one refresh follows the edit, and it carries the template library.
                Assert.Equal(new[] { ToolFunctions.templateLibrary }, refreshed);
            }
        }

        [Fact]
        public void Load_KeepsBareSoundFileNames()
        {
            // The viewer reads the sounds beside the program that runs it: here the test host.
            string sounds = Path.Combine(Application.StartupPath, "Resources", "Sounds");
            // Records whether Sounds was absent before, so cleanup removes the created directories
            // only in that case.
            bool made = !Directory.Exists(sounds);
            Directory.CreateDirectory(sounds);
            // An empty file is enough: the test checks only the name the window lists.
            File.WriteAllBytes(Path.Combine(sounds, "Whistle.wav"), new byte[0]);
            try
            {
                // With soundFiles null, creating the window fills it from the Sounds directory.
                ToolFunctions.soundFiles = null;
                using (MainForm window = Host.NewWindow())
                {
                    Assert.Contains("Whistle.wav", ToolFunctions.soundFiles);
                    // Each listed entry equals its own file name, so no directory part is kept.
                    Assert.All(ToolFunctions.soundFiles, name => Assert.Equal(Path.GetFileName(name), name));
                    Open(window, "Peony", 5);
                    Host.Edit(window.miscProperties, "5.filename", "Whistle.wav");
                    Assert.Equal("Whistle.wav", ((SoundLayer)Effect("Peony").GetLayer(5)).filename);
                }
            }
            finally
            {
                // Removes the test file; the Resources tree is deleted only when Sounds did not
                // exist before.
                File.Delete(Path.Combine(sounds, "Whistle.wav"));
                if (made)
                    Directory.Delete(Path.Combine(Application.StartupPath, "Resources"), true);
            }
        }
    }
}
