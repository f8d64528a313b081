/*
 * Shows a dialog for picking sort options. The Apply and Cancel buttons close it with DialogResult
 * OK or Cancel, and the caller reads the choices from the public checkboxes. On load, each
 * control's caption comes from ToolFunctions.messages, and the Apply Sort box gates the seven
 * field boxes.
 */
using System;
using System.Windows.Forms;

namespace FX_Generator_Components
{
    public partial class EMSortForm : Form
    {
        public EMSortForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the master box's state onto all seven field boxes, so fields can be ticked only
        /// while sorting is on. Disabling a box keeps its tick. This runs only when Checked
        /// changes, so until then the field boxes stay enabled.
        /// </summary>
        private void applySort_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            fieldType_checkBox.Enabled = applySort_checkBox.Checked;
            fieldCaliber_checkBox.Enabled = applySort_checkBox.Checked;
            fieldDuration_checkBox.Enabled = applySort_checkBox.Checked;
            fieldEffectDescription_checkBox.Enabled = applySort_checkBox.Checked;
            fieldRef_checkBox.Enabled = applySort_checkBox.Checked;
            fieldMfg_checkBox.Enabled = applySort_checkBox.Checked;
            fieldVisualReference_checkBox.Enabled = applySort_checkBox.Checked;
        }

        /// <summary>
        /// Looks up each caption by key and overwrites the designer text; the window title is not
        /// replaced.
        /// </summary>
        private void SortForm_Load(object sender, EventArgs e)
        {
            applySort_checkBox.Text = ToolFunctions.messages.getMessage("Sort_ApplySort");
            selectFieldsToSort_label.Text = ToolFunctions.messages.getMessage("Sort_TopLabel");
            fieldType_checkBox.Text = ToolFunctions.messages.getMessage("EMSort_Type");
            fieldCaliber_checkBox.Text = ToolFunctions.messages.getMessage("EMSort_Caliber");
            fieldDuration_checkBox.Text = ToolFunctions.messages.getMessage("EMSort_Duration");
            fieldEffectDescription_checkBox.Text = ToolFunctions.messages.getMessage("EMSort_EffectDescription");
            fieldRef_checkBox.Text = ToolFunctions.messages.getMessage("EMSort_Ref");
            fieldMfg_checkBox.Text = ToolFunctions.messages.getMessage("EMSort_Mfg");
            fieldVisualReference_checkBox.Text = ToolFunctions.messages.getMessage("EMSort_VisualReference");
            sortApply_button.Text = ToolFunctions.messages.getMessage("Button_Apply");
            sortCancel_button.Text = ToolFunctions.messages.getMessage("Button_Cancel");
        }
    }
}
