/*
 * Shows a dialog for choosing filter ranges. On load it swaps the designer captions for text from
 * ToolFunctions.messages. The master check box switches the field controls on and off. Apply
 * checks only the fields that are ticked while filtering is on. If every check passes, the dialog
 * returns OK and the caller reads the public controls. Cancel closes with DialogResult.Cancel,
 * which is set on that button.
 */
using System;
using System.Linq;
using System.Windows.Forms;
namespace FX_Generator_Components
{
    public partial class FilterForm : Form
    {
        public FilterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All eight field editors follow the master box together. The From/To labels, the top
        /// label and both buttons are left as they are.
        /// </summary>
        private void applyFilter_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            this.fieldName_ultraCheckEditor.Enabled = this.applyFilter_checkBox.Checked;
            this.nameFrom_comboBox.Enabled = this.applyFilter_checkBox.Checked;
            this.nameTo_comboBox.Enabled = this.applyFilter_checkBox.Checked;
            this.fieldType_ultraCheckEditor.Enabled = this.applyFilter_checkBox.Checked;
            this.type_comboBox.Enabled = this.applyFilter_checkBox.Checked;
            this.fieldCaliber_ultraCheckEditor.Enabled = this.applyFilter_checkBox.Checked;
            this.caliberFrom_textBox.Enabled = this.applyFilter_checkBox.Checked;
            this.caliberTo_textBox.Enabled = this.applyFilter_checkBox.Checked;
        }

        /// <summary>
        /// This runs on Load, after InitializeComponent, so the looked-up text replaces the
        /// designer captions. The From and To keys are each used for two labels.
        /// </summary>
        private void FilterForm_Load(object sender, EventArgs e)
        {
            this.applyFilter_checkBox.Text = ToolFunctions.messages.getMessage("Filter_ApplyFilter");
            this.selectTheFieldsToFilter_ultraLabel.Text = ToolFunctions.messages.getMessage("Filter_TopLabel");
            this.from1_ultraLabel.Text = ToolFunctions.messages.getMessage("Filter_From");
            this.to1_ultraLabel.Text = ToolFunctions.messages.getMessage("Filter_To");
            this.from2_ultraLabel.Text = ToolFunctions.messages.getMessage("Filter_From");
            this.to2_ultraLabel.Text = ToolFunctions.messages.getMessage("Filter_To");
            this.fieldName_ultraCheckEditor.Text = ToolFunctions.messages.getMessage("Filter_Name");
            this.fieldType_ultraCheckEditor.Text = ToolFunctions.messages.getMessage("Filter_Category");
            this.fieldCaliber_ultraCheckEditor.Text = ToolFunctions.messages.getMessage("Filter_Caliber");
            this.filterApply_button.Text = ToolFunctions.messages.getMessage("Button_Apply");
            this.filterCancel_button.Text = ToolFunctions.messages.getMessage("Button_Cancel");
        }

        /// <summary>
        /// Returns true only when a list item is selected. Text typed into the box that matches no
        /// item leaves SelectedIndex at -1, so it fails.
        /// </summary>
        private bool CheckComboBox(ComboBox cbox)
        {
            if (cbox.SelectedIndex < 0 || cbox.SelectedIndex >= cbox.Items.Count)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts only whole numbers above zero. For example, "12" passes, while "0", "-3", "1.5"
        /// and "" all fail.
        /// </summary>
        private bool CheckTextBox(TextBox tbox)
        {
            int val = -1;
            bool wrong = false;
            if (!int.TryParse(tbox.Text, out val))
            {
                wrong = true;
            }
            else if (val <= 0)
            {
                wrong = true;
            }

            return !wrong;
        }

        /// <summary>
        /// The checks run in order: name, then category, then caliber. On the first failure a
        /// localized message is shown and the method returns, so the dialog stays open with the
        /// user's input kept.
        /// </summary>
        private void filterApply_button_Click(object sender, EventArgs e)
        {
            if (this.applyFilter_checkBox.Checked)
            {
                if (this.fieldName_ultraCheckEditor.Checked)
                {
                    if (!this.CheckComboBox(this.nameFrom_comboBox) || !this.CheckComboBox(this.nameTo_comboBox))
                    {
                        MessageBox.Show(ToolFunctions.messages.getMessage("MessageBox_ParameterErrorFilterType"), ToolFunctions.messages.getMessage("MessageBox_Title"));
                        return;
                    }
                }

                if (this.fieldType_ultraCheckEditor.Checked)
                {
                    if (!this.CheckComboBox(this.type_comboBox))
                    {
                        MessageBox.Show(ToolFunctions.messages.getMessage("MessageBox_ParameterErrorFilterCategory"), ToolFunctions.messages.getMessage("MessageBox_Title"));
                        return;
                    }
                }

                if (this.fieldCaliber_ultraCheckEditor.Checked)
                {
                    if (!this.CheckTextBox(this.caliberFrom_textBox) || !this.CheckTextBox(this.caliberTo_textBox))
                    {
                        MessageBox.Show(ToolFunctions.messages.getMessage("MessageBox_ParameterErrorFilterCaliber"), ToolFunctions.messages.getMessage("MessageBox_Title"));
                        return;
                    }
                }
            }


            // This point is also reached with no checks at all when the master box is cleared, so
            // the caller gets OK in that case too.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
