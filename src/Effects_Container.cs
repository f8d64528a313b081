/*
 * Shows the shells of an effect library in two views, a thumbnail ListView and a detail grid, and
 * an option set switches between their tabs. Selecting a thumbnail looks the shell up by its item
 * text and passes it to the structure, properties and components viewers; deselecting clears them.
 * ShowListOfEffects rebuilds the thumbnails and then calls UpdateDataGridView, which filters the
 * shells by currentFilter, sorts them in place by currentSort and fills the grid. Both views drag
 * a "|"-joined string of "effect."- or "template."-prefixed names, and a drop copies shells
 * between the effect and template libraries, then refreshes and calls delegateLibraryModified.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VSDSupport;

namespace FX_Generator_Components
{
    /// <summary>
    /// The owner must assign library, the three viewers and the delegates before the user
    /// interacts, because the handlers use them without null checks.
    /// </summary>
    public class Effects_Container : UserControl
    {
        /// <summary>
        /// The ListView item last reported as selected; it is reset to null when an item is
        /// deselected.
        /// </summary>
        public ListViewItem selectedEffect;
        /// <summary>
        /// The library being shown and added to; its "libraryType" user information picks the drag
        /// prefix and decides which dropped tokens are accepted.
        /// </summary>
        public EffectLibrary library;
        public PhysicalStructure_Viewer physicalStructure;
        public EffectComponents_Container effectComponents;
        public EffectProperties_Viewer effectProperties;
        public EffectTreeStructure_Viewer effectTreeStructure;
        /// <summary>
        /// Item text captured by BeforeLabelEdit, so AfterLabelEdit can still find the shell under
        /// its name from before the edit.
        /// </summary>
        public string oldName;
        /// <summary>
        /// Set by a mouse-down on a grid data row and cleared on mouse-up or by the first move, so
        /// each press starts at most one drag.
        /// </summary>
        public bool mousePressed;
        /// <summary>
        /// Called with the effect name when exactly one item or row is double-clicked, in either
        /// view.
        /// </summary>
        public Component_Delegates.DoubleClickDelegate effectDoubleClick;
        public Component_Delegates.SelectionDelegate delegateEffectSelection;
        /// <summary>
        /// Called with the old and new names after a rename is accepted.
        /// </summary>
        public Component_Delegates.EffectNameChangeDelegate delegateEffectNameChange;
        /// <summary>
        /// Called once after a drop adds shells, with "effect" or "template" as chosen in the
        /// DragDrop handler.
        /// </summary>
        public Component_Delegates.LibraryModifiedDelegate delegateLibraryModified;
        /// <summary>
        /// The list QuickSort and QuickSortSwapElem work on in place; UpdateDataGridView points it
        /// at the filtered list before sorting.
        /// </summary>
        private List<Shell> quickSortList;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ListView effectsContainer_ListView;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl_Effects;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private System.Windows.Forms.DataGridView effectList_dataGridView;
        private System.Windows.Forms.Button sort_button;
        private System.Windows.Forms.Button filter_button;
        public Infragistics.Win.UltraWinEditors.UltraOptionSet options_ultraOptionSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn EffectDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn CAL;
        private System.Windows.Forms.DataGridViewTextBoxColumn Category;
        private System.Windows.Forms.DataGridViewTextBoxColumn VisualReference;
        public Infragistics.Win.Misc.UltraLabel ultraLabel_ShowEffectsBy;
        /// <summary>
        /// The filter and sort settings are edited through the Filter and Sort dialogs and read on
        /// every grid rebuild.
        /// </summary>
        public EffectFilter currentFilter = new EffectFilter();
        public EffectSort currentSort = new EffectSort();

        public Effects_Container()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised for both selection and deselection; the item text is the shell name, so the
        /// lookup depends on labels and shell names staying equal.
        /// </summary>
        private void effectsContainer_ListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                ListViewItem lvi = e.Item;
                String effectNameString = lvi.Text;
                this.selectedEffect = lvi;
                Shell shell = this.library.ShellLibrary.GetShell(effectNameString);
                this.ShowEffect(shell);
            }
            else
            {
                this.selectedEffect = null;
                physicalStructure.Clear_PhysicalStructure();
                effectComponents.Clear_EffectComponents();
                effectProperties.Clear_EffectProperties();
            }
        }

        /// <summary>
        /// Resets the 3D view for the new shell: camera X 0 and Y -60, all levels shown, zoom
        /// adapted. These fields are set before PhysicalStructure_Draw so that the drawing uses the
        /// new shell's name and camera rather than the previous one.
        /// </summary>
        public void ShowEffect(Shell shell)
        {
            physicalStructure.countTextBoxLevels = shell.GetMainVisibleLayers().Count;
            physicalStructure.paintSingleLevel = false;
            physicalStructure.angleCameraX = 0;
            physicalStructure.angleCameraY = -60;
            physicalStructure.effectName = shell.Name;
            physicalStructure.AdaptZoomFactor();
            physicalStructure.selectedLevels = null;
            physicalStructure.PhysicalStructure_Draw();
            physicalStructure.SetMaximumLevels(physicalStructure.countTextBoxLevels);

            effectProperties.ShowEffectProperties(shell);

            effectComponents.ShowComponents(shell);
        }

        /// <summary>
        /// Compares the keys that are switched on in a fixed priority (name, type, caliber, visual
        /// reference, description), and the first key that differs decides. It returns 0 when all
        /// enabled keys are equal or none is enabled. Example: with only caliber on, calibers 50
        /// and 75 give -1.
        /// </summary>
        private int CompareDescriptors(Shell d1, Shell d2)
        {
            if (this.currentSort.sortName)
            {
                int result = d1.Name.CompareTo(d2.Name);
                if (result != 0) return result;
            }

            if (this.currentSort.sortType)
            {
                if (d1.ShellType != d2.ShellType)
                {
                    if (d1.ShellType < d2.ShellType)
                        return -1;
                    return 1;
                }
            }

            if (this.currentSort.sortCaliber)
            {
                if (d1.BaseCaliber != d2.BaseCaliber)
                {
                    if (d1.BaseCaliber < d2.BaseCaliber)
                        return -1;
                    return 1;
                }
            }

            if (this.currentSort.sortVisualReference)
            {
                // Built like the grid's visual-reference text, but from the raw color string,
                // without the "000000" used for an empty color.
                String visualReference1 = "shoot(" + d1.Name + "*" + d1.GetTestingColorString() + "*0*0)";
                String visualReference2 = "shoot(" + d2.Name + "*" + d2.GetTestingColorString() + "*0*0)";
                if (visualReference1.CompareTo(visualReference2) < 0) return -1;
                if (visualReference1.CompareTo(visualReference2) > 0) return 1;
            }

            if (this.currentSort.sortEffectDescription)
            {
                if (d1.Description.CompareTo(d2.Description) < 0) return -1;
                if (d1.Description.CompareTo(d2.Description) > 0) return 1;
            }

            return 0;
        }

        private void QuickSortSwapElem(int i1, int i2)
        {
            Shell tmp = quickSortList[i1];
            quickSortList[i1] = quickSortList[i2];
            quickSortList[i2] = tmp;
        }

        /// <summary>
        /// Inclusive-bounds quicksort with quickSortList[start] as pivot: i scans right for an
        /// element &gt;= pivot, j scans left for one &lt;= pivot, and they are swapped while i &lt;
        /// j. Example by caliber [3,1,2]: i runs past the end, j stops at 2, the pivot swap gives
        /// [2,1,3], then (0,1) gives [1,2,3]. An empty list (end -1) returns at once.
        /// </summary>
        private void QuickSort(int start, int end)
        {
            if (start < end)
            {
                int i = start;
                int j = end + 1;
                while (true)
                {
                    i++;
                    if (i >= quickSortList.Count || CompareDescriptors(quickSortList[i], quickSortList[start]) >= 0)
                    {
                        while (true)
                        {
                            j--;
                            if (j < 0 || CompareDescriptors(quickSortList[j], quickSortList[start]) <= 0) break;
                        }
                        if (i<j) QuickSortSwapElem(i, j);
                        if (i >= j) break;
                    }
                }

                // j is where the two scans crossed, so putting the pivot there leaves
                // smaller-or-equal elements left of it and larger-or-equal elements right of it.
                QuickSortSwapElem(start, j);
                QuickSort(start, j - 1);
                QuickSort(j + 1, end);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch. A shell is kept only if every enabled sub-filter passes;
        /// when applyFilter is off, every shell is kept whatever the sub-filter flags say.
        /// </summary>
        public void UpdateDataGridView()
        {
            Shell shell;
            List<Shell> filteredList = new List<Shell>();

            effectList_dataGridView.Rows.Clear();

            int n = this.library.ShellLibrary.GetShellCount();
            // apply is reset to true before each test, so a disabled sub-filter never excludes a
            // shell.
            bool apply = false;
            for (int i = 0; i < n; i++)
            {
                shell = this.library.ShellLibrary.GetShell(i);

                if (this.currentFilter.applyFilter)
                {
                    apply = true;
                    if (this.currentFilter.nameFilter)
                    {
                        // Only the first character of the name is compared with the bounds as
                        // strings, inclusive at both ends; with bounds "A" and "F", "Comet" is
                        // kept because "C" lies between them.
                        if ((shell.Name.Substring(0, 1).CompareTo(this.currentFilter.nameFilterStart) >= 0) &&
                            (shell.Name.Substring(0, 1).CompareTo(this.currentFilter.nameFilterFinish) <= 0))
                                apply = true;
                        else
                            apply = false;
                    }
                    if (!apply) continue;

                    apply = true;
                    if (this.currentFilter.typeFilter)
                    {
                        if (shell.ShellType == (int)this.currentFilter.typeFilterShellCategory)
                            apply = true;
                        else
                            apply = false;
                    }
                    if (!apply) continue;

                    apply = true;
                    if (this.currentFilter.caliberFilter)
                    {
                        // Both caliber bounds are inclusive.
                        if ((shell.BaseCaliber >= this.currentFilter.caliberFilterStart) &&
                            (shell.BaseCaliber <= this.currentFilter.caliberFilterFinish))
                                apply = true;
                        else
                            apply = false;
                    }
                    if (!apply) continue;
                }

                filteredList.Add(shell);
            }

            // The sort reorders filteredList itself, so the rows below come out in sorted order.
            if (this.currentSort.applySort)
            {
                quickSortList = filteredList;
                QuickSort(0, filteredList.Count - 1);
            }

            for (int i = 0; i < filteredList.Count; i++)
            {
                shell = filteredList[i];
                // Type 0 shows as Aerial and any other value as Ground.
                String categoryString = (shell.ShellType == 0) ? "Aerial" : "Ground";

                // Cells follow the column order, so the first column, headed "Type", holds the
                // shell name; the grid drag and CellDoubleClick read the name back from Cells[0].
                object[] row = new object[5];
                row[0] = shell.Name;
                row[1] = shell.Description;
                row[2] = shell.BaseCaliber.ToString();
                row[3] = categoryString;
                String visualReferenceColor = shell.GetTestingColorString();
                // Example: shell "Comet" with an empty color string gives
                // "shoot(Comet*000000*0*0)".
                if (visualReferenceColor==null || (visualReferenceColor.Length==0)) visualReferenceColor = "000000";
                row[4] = "shoot(" + shell.Name + "*" + visualReferenceColor + "*0*0)";
                effectList_dataGridView.Rows.Add(row);
            }
        }

        /// <summary>
        /// Item i is added with image index i, so images and items must be added in step; the blank
        /// 64x64 bitmap for a shell without a snapshot keeps the indices aligned.
        /// </summary>
        public void ShowListOfEffects()
        {
            int n = this.library.ShellLibrary.GetShellCount();

            ImageList largeImageList = new ImageList();
            Size size = new Size(64, 64);
            largeImageList.ImageSize = size;
            largeImageList.ColorDepth = ColorDepth.Depth32Bit;

            effectsContainer_ListView.Clear();
            for (int i = 0; i < n; i++)
            {
                Shell shell = this.library.ShellLibrary.GetShell(i);
                System.Drawing.Bitmap bitmap = shell.GetSnapshot();
                if (bitmap == null)
                    bitmap = new System.Drawing.Bitmap(64, 64, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
                String name = shell.Name;

                largeImageList.Images.Add(bitmap);
                effectsContainer_ListView.Items.Add(name, i);
            }

            // The new list is attached before the old one is disposed, so the ListView never
            // points at a disposed list.
            ImageList oldImageList = this.effectsContainer_ListView.LargeImageList;
            this.effectsContainer_ListView.LargeImageList = largeImageList;
            if (oldImageList != null)
                oldImageList.Dispose();
            // Rebuilding the grid here keeps both views on the same library contents.
            UpdateDataGridView();
        }

        private void effectsContainer_ListView_DoubleClick(object sender, EventArgs e)
        {
            if (this.effectsContainer_ListView.SelectedItems.Count == 1)
            {
                this.effectDoubleClick(effectsContainer_ListView.SelectedItems[0].Text);
            }
        }

        public void DeselectEffects()
        {
            effectsContainer_ListView.SelectedItems.Clear();
        }

        /// <summary>
        /// e.Label is null when the edit is cancelled, and then nothing changes. A name already
        /// held by a shell is refused: the edit is cancelled and reopened so the user can type
        /// another name.
        /// </summary>
        private void effectsContainer_ListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // oldName was set by BeforeLabelEdit; at this point the item text may still hold the
            // old label.
            Shell shell = this.library.ShellLibrary.GetShell(oldName);
            if (e.Label != null)
            {
                Shell repeated = this.library.ShellLibrary.GetShell(e.Label);
                if (repeated == null)
                {
                    shell.Name = e.Label;
                    // The shell is renamed before the delegate runs, so listeners see the new name
                    // in the library.
                    this.delegateEffectNameChange(oldName, e.Label);
                }
                else
                {
                    MessageBox.Show(ToolFunctions.GetResourceMessage("MessageBox_EffectNameError"), ToolFunctions.GetResourceMessage("MessageBox_Title"));

                    e.CancelEdit = true;
                    ListViewItem lvi = effectsContainer_ListView.Items[e.Item];
                    lvi.BeginEdit();
                }
            }
        }

        private void effectsContainer_ListView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Records the current label before the user changes it, for AfterLabelEdit.
            int index = e.Item;
            ListViewItem lvi = this.effectsContainer_ListView.Items[index];
            this.oldName = lvi.Text;
        }

        /// <summary>
        /// Example: items "A" and "B" selected in an effect library give "effect.A|effect.B"; in a
        /// template library the prefix is "template.".
        /// </summary>
        private void effectsContainer_ListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            string dragTpl = "";
            for (int i = 0; i < effectsContainer_ListView.SelectedItems.Count; i++)
            {
                ListViewItem lvi = effectsContainer_ListView.SelectedItems[i];
                if (this.library.GetUserInformation("libraryType").Equals("template"))
                    dragTpl += "template." + lvi.Text;
                else
                    dragTpl += "effect." + lvi.Text;
                if (i != (effectsContainer_ListView.SelectedItems.Count - 1)) 
                    dragTpl += "|";
            }
            effectsContainer_ListView.DoDragDrop(dragTpl, DragDropEffects.Copy);
        }

        /// <summary>
        /// Every drag is offered Copy; DragDrop ignores tokens it cannot use.
        /// </summary>
        private void effectsContainer_ListView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Handles drops on both views. An effect token is accepted only by a template library and
        /// a template token only by a non-template library, so dropping a library's own kind does
        /// nothing. Empty segments from stray "|" are removed by the split.
        /// </summary>
        private void effectsContainer_ListView_DragDrop(object sender, DragEventArgs e)
        {
            string dropTpl = (string)e.Data.GetData("System.String");
            String[] tokens = (dropTpl == null) ? null : dropTpl.Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens != null)
            {
                bool refreshEffect = false;
                bool refreshTemplate = false;
   	            for (int i=0; i<tokens.Length; i++) 
	            {
		            String token = tokens[i];
                    if (token.StartsWith("effect.") && 
                        this.library.GetUserInformation("libraryType").Equals("template"))
                    {
                        // 7 is the length of "effect.", so the remainder is the shell name.
                        String effectName = token.Substring(7);
                        Shell oldShell = ToolFunctions.effectLibrary.ShellLibrary.GetShell(effectName);
                        Shell newShell = oldShell.CloneShell();
                        // A unique name is chosen in the target library, so the clone never
                        // collides with an existing shell.
                        newShell.Name = ShellFunctions.ChooseUniqueEffectName(this.library, newShell.Name);
                        newShell.SetInformationValue("category", "template");
                        this.library.ShellLibrary.AddShell(newShell);
                        refreshEffect = true;

                    }
                    else if (token.StartsWith("template.") &&
                             (!(this.library.GetUserInformation("libraryType").Equals("template"))) )
                    {
                        // 9 is the length of "template.".
                        String templateName = token.Substring(9);
                        // The template is worked on as a copy, so the references repointed below
                        // never change the template library itself.
                        Shell oldShell = ToolFunctions.templateLibrary.ShellLibrary.GetShell(templateName).CloneShell();
                        List<ShellLayerReference> effectsReferenced = new List<ShellLayerReference>();
                        ShellFunctions.GetReferencedShells(effectsReferenced, ToolFunctions.templateLibrary, oldShell.Name, oldShell.GetLayer(0)); 
                        // The question is asked only when the template refers to other shells;
                        // otherwise the template is copied straight away.
                        if (effectsReferenced.Count > 0)
                        {
                            DialogResult result = MessageBox.Show(ToolFunctions.FormatString(ToolFunctions.GetResourceMessage("MessageBox_EffectsReferencedFromLayers"), templateName),
                                                                  ToolFunctions.GetResourceMessage("MessageBox_Title"), MessageBoxButtons.YesNoCancel);
                            // Cancel stops the whole drop, including any tokens not yet processed.
                            // Tokens already added are still shown and reported below.
                            if (result == DialogResult.Cancel)
                                break;
                            // Yes also copies the referenced effects; No skips them but still adds
                            // the template copy below.
                            if (result == DialogResult.Yes)
                            {
                                // First pass: copy each referenced effect under a unique name,
                                // note the copy under the original's name, and store the new name
                                // back in its reference entry. The second pass relies on this, so
                                // the two loops must stay in this order.
                                Dictionary<string, Shell> copies = new Dictionary<string, Shell>();
                                for (int j = 0; j < effectsReferenced.Count; j++)
                                {
                                    Shell referencedShell = ToolFunctions.templateLibrary.ShellLibrary.GetShell(effectsReferenced[j].effectName);
                                    if (referencedShell != null)
                                    {
                                        referencedShell = referencedShell.CloneShell();
                                        referencedShell.Name = ShellFunctions.ChooseUniqueEffectName(this.library, referencedShell.Name);
                                        referencedShell.SetInformationValue("category", "effect");
                                        this.library.ShellLibrary.AddShell(referencedShell);
                                        // Keyed by the original name, which is how sourceEffects
                                        // names the shells whose layers hold a reference.
                                        copies[effectsReferenced[j].effectName] = referencedShell;
                                        effectsReferenced[j].effectName = referencedShell.Name;
                                    }
                                }
                                // The template's own copy is added under its own name so that its
                                // layers are repointed as well.
                                copies[oldShell.Name] = oldShell;
                                // Second pass: in the copies of the template and of the referenced
                                // effects, point every source layer that used a referenced effect
                                // at the copied effect's new name. The loop assumes sourceEffects
                                // and sourceLayers are parallel lists.
                                for (int j = 0; j < effectsReferenced.Count; j++)
                                {
                                    ShellLayerReference layerReference = effectsReferenced[j];
                                    for (int k = 0; k < layerReference.sourceEffects.Count; k++)
                                    {
                                        Shell sourceShell;
                                        // TryGetValue leaves sourceShell null for sources that
                                        // were not copied, and their layers are left unchanged.
                                        copies.TryGetValue(layerReference.sourceEffects[k], out sourceShell);
                                        if (sourceShell != null)
                                        {
                                            VSDSupport.Layer sourceLayer = sourceShell.GetLayer(layerReference.sourceLayers[k]);
                                            if (sourceLayer != null)
                                            {
                                                ((ShellLayer)sourceLayer).effectName = layerReference.effectName;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // A further clone of the working copy, carrying any repointed layers, is
                        // added with a unique name and category "effect".
                        Shell newShell = oldShell.CloneShell();
                        newShell.Name = ShellFunctions.ChooseUniqueEffectName(this.library, newShell.Name);
                        newShell.SetInformationValue("category", "effect");
                        this.library.ShellLibrary.AddShell(newShell);
                        refreshTemplate = true;
                    }
	            }
                // Refreshes once after all tokens. If any template was added the delegate gets
                // "effect", otherwise "template", so a drop that adds both kinds still reports
                // only once.
                if (refreshTemplate||refreshEffect)
                {
                    ShowListOfEffects();
                    if (refreshTemplate)
                        this.delegateLibraryModified("effect");
                    else if (refreshEffect)
                        this.delegateLibraryModified("template");
                }
            }
        }

        /// <summary>
        /// Index 0 selects the thumbnails tab and any other index, including -1, selects the
        /// details tab.
        /// </summary>
        private void options_ultraOptionSet_ValueChanged(object sender, EventArgs e)
        {
            if (options_ultraOptionSet.CheckedIndex == 0)
                ultraTabControl_Effects.SelectedTab = this.ultraTabControl_Effects.Tabs[0];
            else
                ultraTabControl_Effects.SelectedTab = this.ultraTabControl_Effects.Tabs[1];
        }

        /// <summary>
        /// Fills the dialog from currentFilter, showing ranges only for enabled sub-filters. On OK
        /// every field is copied back, including the ranges of disabled sub-filters, and the grid
        /// is rebuilt; Cancel leaves currentFilter unchanged.
        /// </summary>
        public void filter_button_Click(object sender, EventArgs e)
        {
            FilterForm filterForm = new FilterForm();
            filterForm.applyFilter_checkBox.Checked = this.currentFilter.applyFilter;
            filterForm.fieldName_ultraCheckEditor.Checked = this.currentFilter.nameFilter;
            if (this.currentFilter.nameFilter)
            {
                filterForm.nameFrom_comboBox.Text = this.currentFilter.nameFilterStart;
                filterForm.nameTo_comboBox.Text = this.currentFilter.nameFilterFinish;
            }
            filterForm.fieldType_ultraCheckEditor.Checked = this.currentFilter.typeFilter;
            if (this.currentFilter.typeFilter)
                filterForm.type_comboBox.Text = (this.currentFilter.typeFilterShellCategory == SHELL_TYPE.AERIAL) ? "Aerial" : "Ground";
   
            filterForm.fieldCaliber_ultraCheckEditor.Checked = this.currentFilter.caliberFilter;
            if (this.currentFilter.caliberFilter)
            {
                filterForm.caliberFrom_textBox.Text = this.currentFilter.caliberFilterStart.ToString();
                filterForm.caliberTo_textBox.Text = this.currentFilter.caliberFilterFinish.ToString();
            }

            if (filterForm.ShowDialog() == DialogResult.OK)
            {
                this.currentFilter.applyFilter = filterForm.applyFilter_checkBox.Checked;
                this.currentFilter.nameFilter = filterForm.fieldName_ultraCheckEditor.Checked;
                this.currentFilter.nameFilterStart = filterForm.nameFrom_comboBox.Text;
                this.currentFilter.nameFilterFinish = filterForm.nameTo_comboBox.Text;
                this.currentFilter.typeFilter = filterForm.fieldType_ultraCheckEditor.Checked;
                // Only the exact text "Ground" gives GROUND; any other text, including empty,
                // gives AERIAL.
                this.currentFilter.typeFilterShellCategory = (filterForm.type_comboBox.Text.Equals("Ground"))?SHELL_TYPE.GROUND:SHELL_TYPE.AERIAL;
                this.currentFilter.caliberFilter = filterForm.fieldCaliber_ultraCheckEditor.Checked;
                this.currentFilter.caliberFilterStart = General.ToInt32(filterForm.caliberFrom_textBox.Text);
                this.currentFilter.caliberFilterFinish = General.ToInt32(filterForm.caliberTo_textBox.Text);
                UpdateDataGridView();
            }
        }

        /// <summary>
        /// Same pattern as the filter dialog: prefill, then copy back and rebuild only on OK.
        /// </summary>
        public void sort_button_Click(object sender, EventArgs e)
        {
            SortForm sortForm = new SortForm();
            sortForm.applySort_checkBox.Checked = this.currentSort.applySort;
            sortForm.fieldName_checkBox.Checked = this.currentSort.sortName;
            sortForm.fieldType_checkBox.Checked = this.currentSort.sortType;
            sortForm.fieldCaliber_checkBox.Checked = this.currentSort.sortCaliber;
            sortForm.fieldVisualReference_checkBox.Checked = this.currentSort.sortVisualReference;
            sortForm.fieldDescription_checkBox.Checked = this.currentSort.sortEffectDescription;
            if (sortForm.ShowDialog() == DialogResult.OK)
            {
                this.currentSort.applySort = sortForm.applySort_checkBox.Checked;
                this.currentSort.sortName = sortForm.fieldName_checkBox.Checked;
                this.currentSort.sortType = sortForm.fieldType_checkBox.Checked;
                this.currentSort.sortCaliber = sortForm.fieldCaliber_checkBox.Checked;
                this.currentSort.sortVisualReference = sortForm.fieldVisualReference_checkBox.Checked;
                this.currentSort.sortEffectDescription = sortForm.fieldDescription_checkBox.Checked;
                UpdateDataGridView();
            }
        }

        private void effectList_dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 for the column header, so pressing a header never arms a drag.
            if (e.RowIndex >= 0)
                this.mousePressed = true;
        }

        /// <summary>
        /// The first move after an armed press starts the drag. The grid has MultiSelect off, so
        /// the string holds at most one token, built in the same format as the ListView drag.
        /// </summary>
        private void effectList_dataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.mousePressed)
            {
                this.mousePressed = false;

                if (effectList_dataGridView.SelectedRows.Count > 0)
                {
                    String dragTpl = "";
                    for (int i = 0; i < effectList_dataGridView.SelectedRows.Count; i++)
                    {
                        DataGridViewRow dgvr = effectList_dataGridView.SelectedRows[i];
                        if (this.library.GetUserInformation("libraryType").Equals("template"))
                            dragTpl += "template." + dgvr.Cells[0].Value.ToString();
                        else
                            dragTpl += "effect." + dgvr.Cells[0].Value.ToString();
                        if (i != (effectList_dataGridView.SelectedRows.Count - 1)) 
                            dragTpl += "|";
                    }
                    effectList_dataGridView.DoDragDrop(dragTpl, DragDropEffects.Copy);
                }
            }
        }

        private void effectList_dataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clears the flag when a press ends without moving, so a later move without a press
            // starts no drag.
            this.mousePressed = false;
        }

        private void effectList_dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The name is read from the first cell, which UpdateDataGridView fills with the shell
            // name.
            if (effectList_dataGridView.SelectedRows.Count == 1)
            {
                this.effectDoubleClick(effectList_dataGridView.SelectedRows[0].Cells[0].Value.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers. Both views accept drops and share the same
        /// DragEnter and DragDrop handlers. The grid is read-only, with single full-row selection.
        /// Tabs "thumbnails" and "details" are added in that order, which the option set's index 0
        /// and 1 rely on.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.effectsContainer_ListView = new System.Windows.Forms.ListView();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.effectList_dataGridView = new System.Windows.Forms.DataGridView();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EffectDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VisualReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sort_button = new System.Windows.Forms.Button();
            this.filter_button = new System.Windows.Forms.Button();
            this.ultraLabel_ShowEffectsBy = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabControl_Effects = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.options_ultraOptionSet = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.effectList_dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl_Effects)).BeginInit();
            this.ultraTabControl_Effects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.options_ultraOptionSet)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.effectsContainer_ListView);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(468, 281);
            // 
            // effectsContainer_ListView
            // 
            this.effectsContainer_ListView.AllowDrop = true;
            this.effectsContainer_ListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.effectsContainer_ListView.BackColor = System.Drawing.Color.FromArgb(25, 25, 97);
            this.effectsContainer_ListView.ForeColor = System.Drawing.Color.White;
            this.effectsContainer_ListView.HideSelection = false;
            this.effectsContainer_ListView.LabelEdit = true;
            this.effectsContainer_ListView.Location = new System.Drawing.Point(3, 3);
            this.effectsContainer_ListView.Name = "effectsContainer_ListView";
            this.effectsContainer_ListView.Size = new System.Drawing.Size(462, 275);
            this.effectsContainer_ListView.TabIndex = 1;
            this.effectsContainer_ListView.UseCompatibleStateImageBehavior = false;
            this.effectsContainer_ListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.effectsContainer_ListView_AfterLabelEdit);
            this.effectsContainer_ListView.DoubleClick += new System.EventHandler(this.effectsContainer_ListView_DoubleClick);
            this.effectsContainer_ListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.effectsContainer_ListView_DragDrop);
            this.effectsContainer_ListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.effectsContainer_ListView_ItemSelectionChanged);
            this.effectsContainer_ListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.effectsContainer_ListView_DragEnter);
            this.effectsContainer_ListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.effectsContainer_ListView_BeforeLabelEdit);
            this.effectsContainer_ListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.effectsContainer_ListView_ItemDrag);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.effectList_dataGridView);
            this.ultraTabPageControl2.Controls.Add(this.sort_button);
            this.ultraTabPageControl2.Controls.Add(this.filter_button);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(468, 257);
            // 
            // effectList_dataGridView
            // 
            this.effectList_dataGridView.AllowDrop = true;
            this.effectList_dataGridView.AllowUserToAddRows = false;
            this.effectList_dataGridView.AllowUserToDeleteRows = false;
            this.effectList_dataGridView.AllowUserToResizeRows = false;
            this.effectList_dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.effectList_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.effectList_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Type,
            this.EffectDescription,
            this.CAL,
            this.Category,
            this.VisualReference});
            this.effectList_dataGridView.Location = new System.Drawing.Point(3, 32);
            this.effectList_dataGridView.MultiSelect = false;
            this.effectList_dataGridView.Name = "effectList_dataGridView";
            this.effectList_dataGridView.ReadOnly = true;
            this.effectList_dataGridView.RowHeadersVisible = false;
            this.effectList_dataGridView.RowTemplate.Height = 16;
            this.effectList_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.effectList_dataGridView.Size = new System.Drawing.Size(462, 222);
            this.effectList_dataGridView.TabIndex = 5;
            this.effectList_dataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.effectList_dataGridView_CellMouseUp);
            this.effectList_dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.effectList_dataGridView_CellDoubleClick);
            this.effectList_dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.effectList_dataGridView_CellMouseDown);
            this.effectList_dataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.effectList_dataGridView_CellMouseMove);
            this.effectList_dataGridView.DragEnter += new System.Windows.Forms.DragEventHandler(this.effectsContainer_ListView_DragEnter);
            this.effectList_dataGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.effectsContainer_ListView_DragDrop);
            // 
            // Type
            // 
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            this.Type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Type.Width = 74;
            // 
            // EffectDescription
            // 
            this.EffectDescription.HeaderText = "Effect Description";
            this.EffectDescription.Name = "EffectDescription";
            this.EffectDescription.ReadOnly = true;
            this.EffectDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // CAL
            // 
            this.CAL.HeaderText = "CAL";
            this.CAL.Name = "CAL";
            this.CAL.ReadOnly = true;
            this.CAL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.CAL.Width = 75;
            // 
            // Category
            // 
            this.Category.HeaderText = "Category";
            this.Category.Name = "Category";
            this.Category.ReadOnly = true;
            this.Category.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // VisualReference
            // 
            this.VisualReference.HeaderText = "VisualReference";
            this.VisualReference.Name = "VisualReference";
            this.VisualReference.ReadOnly = true;
            this.VisualReference.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // sort_button
            // 
            this.sort_button.Location = new System.Drawing.Point(84, 3);
            this.sort_button.Name = "sort_button";
            this.sort_button.Size = new System.Drawing.Size(75, 23);
            this.sort_button.TabIndex = 4;
            this.sort_button.Text = "Sort";
            this.sort_button.UseVisualStyleBackColor = true;
            this.sort_button.Click += new System.EventHandler(this.sort_button_Click);
            // 
            // filter_button
            // 
            this.filter_button.Location = new System.Drawing.Point(3, 3);
            this.filter_button.Name = "filter_button";
            this.filter_button.Size = new System.Drawing.Size(75, 23);
            this.filter_button.TabIndex = 3;
            this.filter_button.Text = "Filter";
            this.filter_button.UseVisualStyleBackColor = true;
            this.filter_button.Click += new System.EventHandler(this.filter_button_Click);
            // 
            // ultraLabel_ShowEffectsBy
            // 
            this.ultraLabel_ShowEffectsBy.Location = new System.Drawing.Point(6, 7);
            this.ultraLabel_ShowEffectsBy.Name = "ultraLabel_ShowEffectsBy";
            this.ultraLabel_ShowEffectsBy.Size = new System.Drawing.Size(100, 13);
            this.ultraLabel_ShowEffectsBy.TabIndex = 0;
            this.ultraLabel_ShowEffectsBy.Text = "Show Effects by:";
            // 
            // ultraTabControl_Effects
            // 
            this.ultraTabControl_Effects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraTabControl_Effects.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl_Effects.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl_Effects.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl_Effects.Location = new System.Drawing.Point(3, 44);
            this.ultraTabControl_Effects.Name = "ultraTabControl_Effects";
            this.ultraTabControl_Effects.ScrollButtons = Infragistics.Win.UltraWinTabs.TabScrollButtons.None;
            this.ultraTabControl_Effects.ScrollButtonTypes = Infragistics.Win.UltraWinTabs.ScrollButtonTypes.None;
            this.ultraTabControl_Effects.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl_Effects.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControl_Effects.ShowTabListButton = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControl_Effects.ShowToolTips = false;
            this.ultraTabControl_Effects.Size = new System.Drawing.Size(468, 281);
            this.ultraTabControl_Effects.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.ultraTabControl_Effects.SupportThemes = false;
            this.ultraTabControl_Effects.TabIndex = 2;
            ultraTab1.Key = "thumbnails";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "tab1";
            ultraTab2.Key = "details";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "tab2";
            this.ultraTabControl_Effects.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(468, 281);
            // 
            // options_ultraOptionSet
            // 
            this.options_ultraOptionSet.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.options_ultraOptionSet.CheckedIndex = 0;
            this.options_ultraOptionSet.ItemAppearance = appearance1;
            valueListItem1.DataValue = "Default Item";
            valueListItem1.DisplayText = "Thumbnails";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "Details";
            this.options_ultraOptionSet.Items.Add(valueListItem1);
            this.options_ultraOptionSet.Items.Add(valueListItem2);
            this.options_ultraOptionSet.ItemSpacingHorizontal = 35;
            this.options_ultraOptionSet.ItemSpacingVertical = 5;
            this.options_ultraOptionSet.Location = new System.Drawing.Point(17, 24);
            this.options_ultraOptionSet.Name = "options_ultraOptionSet";
            this.options_ultraOptionSet.Size = new System.Drawing.Size(207, 21);
            this.options_ultraOptionSet.TabIndex = 4;
            this.options_ultraOptionSet.Text = "Thumbnails";
            this.options_ultraOptionSet.ValueChanged += new System.EventHandler(this.options_ultraOptionSet_ValueChanged);
            // 
            // Effects_Container
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.options_ultraOptionSet);
            this.Controls.Add(this.ultraTabControl_Effects);
            this.Controls.Add(this.ultraLabel_ShowEffectsBy);
            this.Name = "Effects_Container";
            this.Size = new System.Drawing.Size(474, 328);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.effectList_dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl_Effects)).EndInit();
            this.ultraTabControl_Effects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.options_ultraOptionSet)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
