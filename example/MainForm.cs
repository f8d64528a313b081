/*
 * Builds the host window. The constructor gives each panel the other panels it drives, the two
 * shared libraries from ToolFunctions and this form's handlers. It then places the eight panels in
 * a three-by-three grid and fills the effect, template and particle lists.
 * ToolFunctions.effectLibrary and templateLibrary are read here, so they must be set before the
 * form is made, as Program.LoadHost does. Double-clicks, renames and edits come back through the
 * private handlers, which redraw the lists and the layer tree.
 */
using System.Drawing;
using System.Windows.Forms;
using FX_Generator_Components;
using VSDSupport;

namespace Example
{
    /// <summary>
    /// The host's window: the library's controls, joined through their public fields and
    /// delegates.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The effect and template lists are two instances of one control; they differ only in the
        /// library assigned after the wiring loop.
        /// </summary>
        public Effects_Container effects = new Effects_Container();
        public Effects_Container templates = new Effects_Container();
        public BasicParticles_Container particles = new BasicParticles_Container();
        public PhysicalStructure_Viewer physicalStructure = new PhysicalStructure_Viewer();
        public EffectComponents_Container effectComponents = new EffectComponents_Container();
        public EffectProperties_Viewer effectProperties = new EffectProperties_Viewer();
        public EffectTreeStructure_Viewer treeStructure = new EffectTreeStructure_Viewer();
        public MiscProperties_Viewer miscProperties = new MiscProperties_Viewer();

        /// <summary>
        /// The same manager feeds both the particle list and the misc properties panel, so both
        /// show one set of particles, behaviours and sprays.
        /// </summary>
        public MainForm(ParticleManager manager)
        {
            Text = "FX Generator Components";
            ClientSize = new Size(1440, 900);

            // Both lists get the same viewers and the same handlers, so either one reports into
            // one tree and one set of property panels.
            foreach (Effects_Container container in new[] { effects, templates })
            {
                container.physicalStructure = physicalStructure;
                container.effectComponents = effectComponents;
                container.effectProperties = effectProperties;
                container.effectTreeStructure = treeStructure;
                container.effectDoubleClick = OpenEffect;
                container.delegateEffectNameChange = EffectNameChanged;
                container.delegateLibraryModified = LibraryModified;
            }
            effects.library = ToolFunctions.effectLibrary;
            templates.library = ToolFunctions.templateLibrary;
            effectComponents.effectProperties = effectProperties;
            treeStructure.miscProperties = miscProperties;

            particles.particles = manager;
            particles.miscProperties = miscProperties;

            miscProperties.manager = manager;
            miscProperties.effectsLibrary = ToolFunctions.effectLibrary;
            miscProperties.templateLibrary = ToolFunctions.templateLibrary;
            miscProperties.treeStructure = treeStructure;
            miscProperties.refreshEffect = EffectChanged;
            miscProperties.effectNameChange = EffectNameChanged;
            // Particle-mix renames and property changes get empty handlers, so this host does
            // nothing when they happen.
            miscProperties.particleMixNameChange = (oldName, newName) => { };
            miscProperties.particleMixPropertyChange = (mixName, originalState) => { };

            // Three columns and three rows, each a third of the space; miscProperties later spans
            // two rows, so the nine cells hold eight panels.
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 3 };
            for (int i = 0; i < 3; i++)
            {
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
                layout.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3f));
            }
            layout.Controls.Add(effects, 0, 0);
            layout.Controls.Add(templates, 0, 1);
            layout.Controls.Add(particles, 0, 2);
            layout.Controls.Add(physicalStructure, 1, 0);
            layout.Controls.Add(effectComponents, 1, 1);
            layout.Controls.Add(effectProperties, 1, 2);
            layout.Controls.Add(treeStructure, 2, 0);
            layout.Controls.Add(miscProperties, 2, 1);
            layout.SetRowSpan(miscProperties, 2);
            foreach (Control control in layout.Controls)
                control.Dock = DockStyle.Fill;
            Controls.Add(layout);

            effects.ShowListOfEffects();
            templates.ShowListOfEffects();
            particles.ShowParticles();
        }

        /// <summary>
        /// The effect library is searched first, so a name present in both libraries resolves to
        /// the effect, not the template.
        /// </summary>
        private static Shell FindShell(string name)
        {
            return ToolFunctions.effectLibrary.ShellLibrary.GetShell(name) ?? ToolFunctions.templateLibrary.ShellLibrary.GetShell(name);
        }

        // A double-click shows the effect's layer tree, with the effect's own properties selected.
        private void OpenEffect(string effectName)
        {
            treeStructure.ShowTreeStructure(FindShell(effectName));
            treeStructure.SelectNode(0);
        }

        private void EffectNameChanged(string oldName, string newName)
        {
            effects.ShowListOfEffects();
            templates.ShowListOfEffects();
            // The tree is rebuilt only when the effect on show is the renamed one, so that its
            // root node takes the new name.
            if (treeStructure.shell != null && treeStructure.shell.Name == newName)
                treeStructure.ShowTreeStructure(treeStructure.shell);
        }

        /// <summary>
        /// Only the exact text "template" picks the template list; any other value redraws the
        /// effect list.
        /// </summary>
        private void LibraryModified(string libraryType)
        {
            (libraryType == "template" ? templates : effects).ShowListOfEffects();
        }

        // After an edit the library's list is drawn again and the tree takes the new names.
        private void EffectChanged(string effectName, EffectLibrary library, Shell originalState, bool refresh)
        {
            // The library's "libraryType" entry, "effect" or "template" in SampleData, chooses
            // which list is redrawn.
            LibraryModified(library.GetUserInformation("libraryType"));
            if (treeStructure.shell != null)
                Rename(((TreeView)treeStructure.EffectTreeStructure_ultraTree).Nodes, treeStructure.shell);
        }

        /// <summary>
        /// Walks every node depth first. Each node's Name holds a layer ID as text, matching the
        /// tree's keys, and int.Parse throws if a name is not a number.
        /// </summary>
        private static void Rename(TreeNodeCollection nodes, Shell shell)
        {
            foreach (TreeNode node in nodes)
            {
                Layer layer = shell.GetLayer(int.Parse(node.Name));
                // Layer 0 is the shell's root, so the root node shows the effect name; for
                // example, a node named "3" in Peony shows "Gold stars".
                node.Text = layer.ID == 0 ? shell.Name : layer.name;
                Rename(node.Nodes, shell);
            }
        }
    }
}
