/*
 * Dialog for choosing whether to sort and by which fields; Apply and Cancel close it with OK or
 * Cancel, and the caller reads the public check boxes afterwards.
 */
using System;
using System.Windows.Forms;

namespace FX_Generator_Components
{
    public partial class SortForm : Form
    {
        public SortForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each field check box is usable only while Apply Sort is ticked; this runs on every
        /// toggle, and Load does not call it.
        /// </summary>
        private void applySort_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            fieldName_checkBox.Enabled = applySort_checkBox.Checked;
            fieldCaliber_checkBox.Enabled = applySort_checkBox.Checked;
            fieldType_checkBox.Enabled = applySort_checkBox.Checked;
            fieldDescription_checkBox.Enabled = applySort_checkBox.Checked;
            fieldVisualReference_checkBox.Enabled = applySort_checkBox.Checked;
        }

        /// <summary>
        /// Replaces the designer captions with localized text, so ToolFunctions.messages must be
        /// set before the form is shown.
        /// </summary>
        private void SortForm_Load(object sender, EventArgs e)
        {
            applySort_checkBox.Text = ToolFunctions.messages.getMessage("Sort_ApplySort");
            selectFieldsToSort_label.Text = ToolFunctions.messages.getMessage("Sort_TopLabel");
            fieldName_checkBox.Text = ToolFunctions.messages.getMessage("Sort_Name");
            fieldCaliber_checkBox.Text = ToolFunctions.messages.getMessage("Sort_Caliber");
            fieldDescription_checkBox.Text = ToolFunctions.messages.getMessage("Sort_Description");
            fieldVisualReference_checkBox.Text = ToolFunctions.messages.getMessage("Sort_VisualReference");
            sortApply_button.Text = ToolFunctions.messages.getMessage("Button_Apply");
            sortCancel_button.Text = ToolFunctions.messages.getMessage("Button_Cancel");
        }
    }
}
