namespace FX_Generator_Components
{
    partial class SortForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortForm));
            this.applySort_checkBox = new System.Windows.Forms.CheckBox();
            this.sortCancel_button = new System.Windows.Forms.Button();
            this.sortApply_button = new System.Windows.Forms.Button();
            this.fieldCaliber_checkBox = new System.Windows.Forms.CheckBox();
            this.fieldType_checkBox = new System.Windows.Forms.CheckBox();
            this.fieldName_checkBox = new System.Windows.Forms.CheckBox();
            this.selectFieldsToSort_label = new System.Windows.Forms.Label();
            this.fieldDescription_checkBox = new System.Windows.Forms.CheckBox();
            this.fieldVisualReference_checkBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // applySort_checkBox
            // 
            this.applySort_checkBox.AutoSize = true;
            this.applySort_checkBox.Location = new System.Drawing.Point(12, 12);
            this.applySort_checkBox.Name = "applySort_checkBox";
            this.applySort_checkBox.Size = new System.Drawing.Size(74, 17);
            this.applySort_checkBox.TabIndex = 15;
            this.applySort_checkBox.Text = "Apply Sort";
            this.applySort_checkBox.UseVisualStyleBackColor = true;
            this.applySort_checkBox.CheckedChanged += new System.EventHandler(this.applySort_checkBox_CheckedChanged);
            // 
            // sortCancel_button
            // 
            this.sortCancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sortCancel_button.Location = new System.Drawing.Point(142, 168);
            this.sortCancel_button.Name = "sortCancel_button";
            this.sortCancel_button.Size = new System.Drawing.Size(75, 23);
            this.sortCancel_button.TabIndex = 14;
            this.sortCancel_button.Text = "Cancel";
            this.sortCancel_button.UseVisualStyleBackColor = true;
            // 
            // sortApply_button
            // 
            this.sortApply_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sortApply_button.Location = new System.Drawing.Point(61, 168);
            this.sortApply_button.Name = "sortApply_button";
            this.sortApply_button.Size = new System.Drawing.Size(75, 23);
            this.sortApply_button.TabIndex = 13;
            this.sortApply_button.Text = "Apply";
            this.sortApply_button.UseVisualStyleBackColor = true;
            // 
            // fieldCaliber_checkBox
            // 
            this.fieldCaliber_checkBox.AutoSize = true;
            this.fieldCaliber_checkBox.Location = new System.Drawing.Point(37, 94);
            this.fieldCaliber_checkBox.Name = "fieldCaliber_checkBox";
            this.fieldCaliber_checkBox.Size = new System.Drawing.Size(58, 17);
            this.fieldCaliber_checkBox.TabIndex = 11;
            this.fieldCaliber_checkBox.Text = "Caliber";
            this.fieldCaliber_checkBox.UseVisualStyleBackColor = true;
            // 
            // fieldType_checkBox
            // 
            this.fieldType_checkBox.AutoSize = true;
            this.fieldType_checkBox.Location = new System.Drawing.Point(37, 71);
            this.fieldType_checkBox.Name = "fieldType_checkBox";
            this.fieldType_checkBox.Size = new System.Drawing.Size(68, 17);
            this.fieldType_checkBox.TabIndex = 10;
            this.fieldType_checkBox.Text = "Category";
            this.fieldType_checkBox.UseVisualStyleBackColor = true;
            // 
            // fieldName_checkBox
            // 
            this.fieldName_checkBox.AutoSize = true;
            this.fieldName_checkBox.Location = new System.Drawing.Point(37, 48);
            this.fieldName_checkBox.Name = "fieldName_checkBox";
            this.fieldName_checkBox.Size = new System.Drawing.Size(54, 17);
            this.fieldName_checkBox.TabIndex = 9;
            this.fieldName_checkBox.Text = "Name";
            this.fieldName_checkBox.UseVisualStyleBackColor = true;
            // 
            // selectFieldsToSort_label
            // 
            this.selectFieldsToSort_label.AutoSize = true;
            this.selectFieldsToSort_label.Location = new System.Drawing.Point(34, 32);
            this.selectFieldsToSort_label.Name = "selectFieldsToSort_label";
            this.selectFieldsToSort_label.Size = new System.Drawing.Size(117, 13);
            this.selectFieldsToSort_label.TabIndex = 8;
            this.selectFieldsToSort_label.Text = "Select the fields to sort:";
            // 
            // fieldDescription_checkBox
            // 
            this.fieldDescription_checkBox.AutoSize = true;
            this.fieldDescription_checkBox.Location = new System.Drawing.Point(37, 140);
            this.fieldDescription_checkBox.Name = "fieldDescription_checkBox";
            this.fieldDescription_checkBox.Size = new System.Drawing.Size(79, 17);
            this.fieldDescription_checkBox.TabIndex = 17;
            this.fieldDescription_checkBox.Text = "Description";
            this.fieldDescription_checkBox.UseVisualStyleBackColor = true;
            // 
            // fieldVisualReference_checkBox
            // 
            this.fieldVisualReference_checkBox.AutoSize = true;
            this.fieldVisualReference_checkBox.Location = new System.Drawing.Point(37, 117);
            this.fieldVisualReference_checkBox.Name = "fieldVisualReference_checkBox";
            this.fieldVisualReference_checkBox.Size = new System.Drawing.Size(107, 17);
            this.fieldVisualReference_checkBox.TabIndex = 16;
            this.fieldVisualReference_checkBox.Text = "Visual Reference";
            this.fieldVisualReference_checkBox.UseVisualStyleBackColor = true;
            // 
            // SortForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 203);
            this.Controls.Add(this.fieldDescription_checkBox);
            this.Controls.Add(this.fieldVisualReference_checkBox);
            this.Controls.Add(this.applySort_checkBox);
            this.Controls.Add(this.sortCancel_button);
            this.Controls.Add(this.sortApply_button);
            this.Controls.Add(this.fieldCaliber_checkBox);
            this.Controls.Add(this.fieldType_checkBox);
            this.Controls.Add(this.fieldName_checkBox);
            this.Controls.Add(this.selectFieldsToSort_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SortForm";
            this.Text = "SortForm";
            this.Load += new System.EventHandler(this.SortForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.CheckBox applySort_checkBox;
        private System.Windows.Forms.Button sortCancel_button;
        private System.Windows.Forms.Button sortApply_button;
        public System.Windows.Forms.CheckBox fieldCaliber_checkBox;
        public System.Windows.Forms.CheckBox fieldType_checkBox;
        public System.Windows.Forms.CheckBox fieldName_checkBox;
        private System.Windows.Forms.Label selectFieldsToSort_label;
        public System.Windows.Forms.CheckBox fieldDescription_checkBox;
        public System.Windows.Forms.CheckBox fieldVisualReference_checkBox;
    }
}
