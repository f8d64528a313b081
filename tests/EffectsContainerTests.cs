/*
 * Exercises the effects container inside a full MainForm from Host.NewWindow. It covers the
 * thumbnail and details views, the filter and sort dialogs, label edits, drops between the effect
 * and template libraries, and double-clicks. Private handlers are reached with Host.Call and
 * private controls with Host.Get, and dialogs and message boxes are answered through Host.Answer.
 * Results are read back from the thumbnail texts and the first column of the details grid, and
 * several tests also check the shared libraries in ToolFunctions, so each action is seen both on
 * screen and in the data.
 */
using System.Linq;
using System.Windows.Forms;
using Example;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using VSDSupport;
using Xunit;

namespace FX_Generator_Components.Tests
{
    public class EffectsContainerTests
    {
        private static string[] TableNames(Effects_Container container)
        {
            // The first cell of each details row holds the effect name. The table follows whatever
            // filter and sort are in force.
            DataGridView details = Host.Get<DataGridView>(container, "effectList_dataGridView");
            return details.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
        }

        private static string[] ThumbnailNames(Effects_Container container)
        {
            return container.effectsContainer_ListView.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private static void Drop(Effects_Container container, string payload)
        {
            // Calls the private drop handler directly with a DataObject holding the payload
            // string. The tests write the payload as category-prefixed names joined by '|', such
            // as 'effect.Peony|template.Heart'. No key state or position is given, and both the
            // allowed and the current effect are Copy.
            Host.Call(container, "effectsContainer_ListView_DragDrop", container, new DragEventArgs(new DataObject(payload), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void ShowListOfEffects_ListsThumbnailsAndDetails()
        {
            using (MainForm window = Host.NewWindow())
            {
                // The sample library holds four effects in this order, each with its own thumbnail
                // image.
                Assert.Equal(new[] { "Peony", "Crossette", "Multi-break", "Fountain" }, ThumbnailNames(window.effects));
                Assert.Equal(4, window.effects.effectsContainer_ListView.LargeImageList.Images.Count);
                DataGridView details = Host.Get<DataGridView>(window.effects, "effectList_dataGridView");
                // Row 3 checks every column for one effect, while row 0 shows that the aerial
                // effects carry the type Aerial.
                Assert.Equal(new object[] { "Fountain", "Gold fountain", "1", "Ground", "shoot(Fountain*FFD700*0*0)" }, details.Rows[3].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal("Aerial", details.Rows[0].Cells[3].Value);
            }
        }

        [Fact]
        public void OptionSet_SwitchesBetweenThumbnailsAndDetails()
        {
            using (MainForm window = Host.NewWindow())
            {
                UltraOptionSet options = window.effects.options_ultraOptionSet;
                UltraTabControl tabs = Host.Get<UltraTabControl>(window.effects, "ultraTabControl_Effects");
                Button filter = Host.Get<Button>(window.effects, "filter_button");
                Assert.True(window.effects.effectsContainer_ListView.Visible);
                Assert.False(filter.Visible);

                ((RadioButton)options.Controls[1]).Checked = true;
                Assert.Equal("details", tabs.SelectedTab.Key);
                Assert.True(filter.Visible && Host.Get<Button>(window.effects, "sort_button").Visible);
                Assert.True(Host.Get<DataGridView>(window.effects, "effectList_dataGridView").Visible);
                Assert.False(window.effects.effectsContainer_ListView.Visible);

                ((RadioButton)options.Controls[0]).Checked = true;
                Assert.True(window.effects.effectsContainer_ListView.Visible);
                Assert.False(filter.Visible);
            }
        }

        [Fact]
        public void SelectingAnEffect_ShowsItAndDeselectingClearsTheViewers()
        {
            using (MainForm window = Host.NewWindow())
            {
                // Selecting the first thumbnail loads Peony into the other viewers: two spheres in
                // the physical structure, five component items, and its name in the properties
                // grid.
                window.effects.effectsContainer_ListView.Items[0].Selected = true;
                Assert.Equal(2, window.physicalStructure.spheres.Count);
                Assert.Equal(5, window.effectComponents.EffectComponents_listView.Items.Count);
                Assert.Equal("Peony", window.effectProperties.PropertiesOfEffect.Rows[0].Cells[1].Value);

                // DeselectEffects must empty every viewer, including the drawn image.
                window.effects.DeselectEffects();
                Assert.Empty(window.physicalStructure.spheres);
                Assert.Null(window.physicalStructure.drawing_pictureBox.Image);
                Assert.Equal(0, window.effectComponents.EffectComponents_listView.Items.Count);
                Assert.Equal(0, window.effectProperties.PropertiesOfEffect.Rows.Count);
            }
        }

        /// <summary>Opens the filter dialog, fills it in as the user does and presses Apply.</summary>
        private static string Filter(Effects_Container container, string from, string to, string type, string caliberFrom, string caliberTo)
        {
            // A null bound or type unchecks that field's editor, so only the fields given take
            // part. The return value is the dialog's shown text from Host.Answer.
            return Host.Answer(() => container.filter_button_Click(null, null), dialog =>
            {
                FilterForm form = (FilterForm)dialog;
                form.applyFilter_checkBox.Checked = true;
                form.fieldName_ultraCheckEditor.Checked = from != null;
                form.nameFrom_comboBox.SelectedItem = from;
                form.nameTo_comboBox.SelectedItem = to;
                form.fieldType_ultraCheckEditor.Checked = type != null;
                form.type_comboBox.SelectedItem = type;
                form.fieldCaliber_ultraCheckEditor.Checked = caliberFrom != null;
                form.caliberFrom_textBox.Text = caliberFrom;
                form.caliberTo_textBox.Text = caliberTo;
                Host.Get<Button>(form, "filterApply_button").PerformClick();
            });
        }

        [Fact]
        public void Filter_KeepsEffectsWithinInclusiveBoundsAndAnEmptyFilterListsAll()
        {
            using (MainForm window = Host.NewWindow())
            {
                // Name bounds are inclusive by first letter. 'C' to 'M' keeps Crossette,
                // Multi-break and Fountain and drops Peony, and the rows stay in library order.
                Filter(window.effects, "C", "M", null, null, null);
                Assert.Equal(new[] { "Crossette", "Multi-break", "Fountain" }, TableNames(window.effects));

                Filter(window.effects, null, null, "Ground", null, null);
                Assert.Equal(new[] { "Fountain" }, TableNames(window.effects));

                // Calibers 3 to 4 bring back Peony, which the name filter had removed. So each
                // Apply replaces the earlier filter rather than narrowing it.
                Filter(window.effects, null, null, null, "3", "4");
                Assert.Equal(new[] { "Peony", "Crossette" }, TableNames(window.effects));

                // With apply unchecked, Apply clears the filter and all four effects return.
                Host.Answer(() => window.effects.filter_button_Click(null, null), dialog =>
                {
                    ((FilterForm)dialog).applyFilter_checkBox.Checked = false;
                    Host.Get<Button>(dialog, "filterApply_button").PerformClick();
                });
                Assert.Equal(4, TableNames(window.effects).Length);
            }
        }

        [Fact]
        public void Filter_RefusesAnUnpickedLetterAndACaliberOfZeroWithAMessage()
        {
            using (MainForm window = Host.NewWindow())
            {
                string message = null;
                // Inside the filter dialog, each refused Apply raises a message box. The nested
                // Answer takes its snapshot of open forms with the filter dialog already among
                // them, so it finds and closes only the box.
                Host.Answer(() => window.effects.filter_button_Click(null, null), dialog =>
                {
                    FilterForm form = (FilterForm)dialog;
                    form.applyFilter_checkBox.Checked = true;
                    form.fieldName_ultraCheckEditor.Checked = true;
                    // Only the upper letter is picked and the lower one is left empty, which gives
                    // the filter type message.
                    form.nameTo_comboBox.SelectedItem = "D";
                    message = Host.Answer(() => Host.Get<Button>(form, "filterApply_button").PerformClick(), box => box.Close());
                    form.fieldName_ultraCheckEditor.Checked = false;
                    form.fieldCaliber_ultraCheckEditor.Checked = true;
                    form.caliberFrom_textBox.Text = "0";
                    form.caliberTo_textBox.Text = "5";
                    message += Host.Answer(() => Host.Get<Button>(form, "filterApply_button").PerformClick(), box => box.Close());
                    // A refused Apply leaves DialogResult at None, so the dialog stays open until
                    // Cancel.
                    Assert.Equal(DialogResult.None, form.DialogResult);
                    Host.Get<Button>(form, "filterCancel_button").PerformClick();
                });
                Assert.Contains(ToolFunctions.GetResourceMessage("MessageBox_ParameterErrorFilterType"), message);
                Assert.Contains(ToolFunctions.GetResourceMessage("MessageBox_ParameterErrorFilterCaliber"), message);
                // Neither refused filter was stored.
                Assert.False(window.effects.currentFilter.applyFilter);
            }
        }

        private static void Sort(Effects_Container container, params string[] fields)
        {
            Host.Answer(() => container.sort_button_Click(null, null), dialog =>
            {
                SortForm form = (SortForm)dialog;
                form.applySort_checkBox.Checked = true;
                // Each named check box is ticked in the order given. The test below passes caliber
                // before type yet gets type first, so the priority does not follow this order.
                foreach (string field in fields)
                    Host.Get<CheckBox>(form, field).Checked = true;
                Host.Get<Button>(form, "sortApply_button").PerformClick();
            });
        }

        [Fact]
        public void Sort_OrdersTheTableByTheChosenFieldsInPriority()
        {
            using (MainForm window = Host.NewWindow())
            {
                Sort(window.effects, "fieldName_checkBox");
                // Sorting by name alone gives plain alphabetical order.
                Assert.Equal(new[] { "Crossette", "Fountain", "Multi-break", "Peony" }, TableNames(window.effects));
            }
            using (MainForm window = Host.NewWindow())
            {
                // Type comes before caliber: the ground effect goes last, the aerial ones by caliber.
                Sort(window.effects, "fieldCaliber_checkBox", "fieldType_checkBox");
                Assert.Equal(new[] { "Peony", "Crossette", "Multi-break", "Fountain" }, TableNames(window.effects));
                // Raising Peony's caliber to 6 and refreshing the table moves it behind Crossette
                // and Multi-break. This shows that UpdateDataGridView sorts again from the library
                // data each time.
                ToolFunctions.effectLibrary.ShellLibrary.GetShell("Peony").BaseCaliber = 6;
                window.effects.UpdateDataGridView();
                Assert.Equal(new[] { "Crossette", "Multi-break", "Peony", "Fountain" }, TableNames(window.effects));
            }
        }

        [Fact]
        public void LabelEdit_RenamesAndRefusesANameInUse()
        {
            using (MainForm window = Host.NewWindow())
            {
                Effects_Container effects = window.effects;
                // BeforeLabelEdit runs first, as it does for a real edit. The AfterLabelEdit label
                // then renames both the library shell and the thumbnail.
                Host.Call(effects, "effectsContainer_ListView_BeforeLabelEdit", effects, new LabelEditEventArgs(0));
                Host.Call(effects, "effectsContainer_ListView_AfterLabelEdit", effects, new LabelEditEventArgs(0, "Chrysanthemum"));
                Assert.NotNull(ToolFunctions.effectLibrary.ShellLibrary.GetShell("Chrysanthemum"));
                Assert.Equal("Chrysanthemum", effects.effectsContainer_ListView.Items[0].Text);

                Host.Call(effects, "effectsContainer_ListView_BeforeLabelEdit", effects, new LabelEditEventArgs(1));
                // Renaming Crossette to Fountain, a name already in use, shows the name error and
                // changes nothing. Crossette remains, and exactly one of the four shells is named
                // Fountain.
                string message = Host.Answer(() => Host.Call(effects, "effectsContainer_ListView_AfterLabelEdit", effects, new LabelEditEventArgs(1, "Fountain")), box => box.Close());
                Assert.Contains(ToolFunctions.GetResourceMessage("MessageBox_EffectNameError"), message);
                Assert.NotNull(ToolFunctions.effectLibrary.ShellLibrary.GetShell("Crossette"));
                Assert.Single(Enumerable.Range(0, 4).Where(i => ToolFunctions.effectLibrary.ShellLibrary.GetShell(i).Name == "Fountain"));
            }
        }

        [Fact]
        public void Drop_CopiesEffectsIntoTemplatesUnderUniqueNamesWithTheirCategory()
        {
            using (MainForm window = Host.NewWindow())
            {
                // Dropping Peony twice gives Peony and then Peony - 1. Template.Heart adds nothing
                // because it is already in the template library.
                Drop(window.templates, "effect.Peony|effect.Peony|template.Heart");
                Assert.Equal(new[] { "Heart", "Double Heart", "Peony", "Peony - 1" }, ThumbnailNames(window.templates));
                Shell copy = ToolFunctions.templateLibrary.ShellLibrary.GetShell("Peony - 1");
                Assert.Equal("template", copy.GetInformationValue("category"));
                // The copy is filed under the target's category and gets its own layer objects, so
                // editing it cannot change Peony in the effect library.
                Assert.NotSame(ToolFunctions.effectLibrary.ShellLibrary.GetShell("Peony").GetLayer(1), copy.GetLayer(1));
            }
        }

        [Fact]
        public void Drop_TemplateUsingOtherTemplatesAsksWhetherToCopyThem()
        {
            using (MainForm window = Host.NewWindow())
            {
                ShellLibrary effects = ToolFunctions.effectLibrary.ShellLibrary;
                // Double Heart refers to Heart through a layer, so the drop asks whether to copy
                // the referenced templates too. Cancel adds nothing.
                Host.Answer(() => Drop(window.effects, "template.Double Heart"), box => box.DialogResult = DialogResult.Cancel);
                Assert.Equal(4, effects.GetShellCount());

                // No copies Double Heart alone, placed after the four sample effects.
                Host.Answer(() => Drop(window.effects, "template.Double Heart"), box => box.DialogResult = DialogResult.No);
                Assert.Equal(new[] { "Double Heart" }, ThumbnailNames(window.effects).Skip(4));

                Drop(window.effects, "template.Heart");
                // With Heart already present, Yes copies Heart as Heart - 1 and Double Heart as
                // Double Heart - 1, and the copy's layer is relinked to Heart - 1. The earlier
                // copy and the template original still name Heart.
                string question = Host.Answer(() => Drop(window.effects, "template.Double Heart"), box => box.DialogResult = DialogResult.Yes);
                // The question's * mark is filled with the dropped template's name.
                Assert.Contains(ToolFunctions.FormatString(ToolFunctions.GetResourceMessage("MessageBox_EffectsReferencedFromLayers"), "Double Heart"), question);
                Assert.Equal(new[] { "Heart", "Heart - 1", "Double Heart - 1" }, ThumbnailNames(window.effects).Skip(5));
                Assert.Equal("effect", effects.GetShell("Heart - 1").GetInformationValue("category"));
                Assert.Equal("Heart - 1", ((ShellLayer)effects.GetShell("Double Heart - 1").GetLayer(1)).effectName);
                Assert.Equal("Heart", ((ShellLayer)effects.GetShell("Double Heart").GetLayer(1)).effectName);
                Assert.Equal("Heart", ((ShellLayer)ToolFunctions.templateLibrary.ShellLibrary.GetShell("Double Heart").GetLayer(1)).effectName);
            }
        }

        [Fact]
        public void DoubleClick_HandsTheEffectNameToTheHost()
        {
            using (MainForm window = Host.NewWindow())
            {
                window.effects.effectsContainer_ListView.Items[1].Selected = true;
                Host.Call(window.effects, "effectsContainer_ListView_DoubleClick", window.effects, System.EventArgs.Empty);
                // A double-click on a thumbnail hands the selected effect to the tree structure
                // viewer.
                Assert.Equal("Crossette", window.treeStructure.shell.Name);

                DataGridView details = Host.Get<DataGridView>(window.effects, "effectList_dataGridView");
                // The current cell is set to row 3 before the handler is called, as a user's click
                // would set it.
                details.CurrentCell = details.Rows[3].Cells[0];
                Host.Call(window.effects, "effectList_dataGridView_CellDoubleClick", details, new DataGridViewCellEventArgs(0, 3));
                Assert.Equal("Fountain", window.treeStructure.shell.Name);
            }
        }
    }
}
