namespace FX_Generator_Components
{
    partial class EMSortForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.CheckBox applySort_checkBox;
        private System.Windows.Forms.Button sortCancel_button;
        private System.Windows.Forms.Button sortApply_button;
        public System.Windows.Forms.CheckBox fieldDuration_checkBox;
        public System.Windows.Forms.CheckBox fieldCaliber_checkBox;
        public System.Windows.Forms.CheckBox fieldType_checkBox;
        private System.Windows.Forms.Label selectFieldsToSort_label;
        public System.Windows.Forms.CheckBox fieldRef_checkBox;
        public System.Windows.Forms.CheckBox fieldEffectDescription_checkBox;
        public System.Windows.Forms.CheckBox fieldVisualReference_checkBox;
        public System.Windows.Forms.CheckBox fieldMfg_checkBox;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EMSortForm));
            this.applySort_checkBox = new System.Windows.Forms.CheckBox();
            this.sortCancel_button = new System.Windows.Forms.Button();
            this.sortApply_button = new System.Windows.Forms.Button();
            this.fieldDuration_checkBox = new System.Windows.Forms.CheckBox();
            this.fieldCaliber_checkBox = new System.Windows.Forms.CheckBox();
            this.fieldType_checkBox = new System.Windows.Forms.CheckBox();
            this.selectFieldsToSort_label = new System.Windows.Forms.Label();
            this.fieldRef_checkBox = new System.Windows.Forms.CheckBox();
            this.fieldEffectDescription_checkBox = new System.Windows.Forms.CheckBox();
            this.fieldVisualReference_checkBox = new System.Windows.Forms.CheckBox();
            this.fieldMfg_checkBox = new System.Windows.Forms.CheckBox();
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
            this.sortCancel_button.Location = new System.Drawing.Point(141, 235);
            this.sortCancel_button.Name = "sortCancel_button";
            this.sortCancel_button.Size = new System.Drawing.Size(75, 23);
            this.sortCancel_button.TabIndex = 14;
            this.sortCancel_button.Text = "Cancel";
            this.sortCancel_button.UseVisualStyleBackColor = true;
            // 
            // sortApply_button
            // 
            this.sortApply_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sortApply_button.Location = new System.Drawing.Point(60, 235);
            this.sortApply_button.Name = "sortApply_button";
            this.sortApply_button.Size = new System.Drawing.Size(75, 23);
            this.sortApply_button.TabIndex = 13;
            this.sortApply_button.Text = "Apply";
            this.sortApply_button.UseVisualStyleBackColor = true;
            // 
            // fieldDuration_checkBox
            // 
            this.fieldDuration_checkBox.AutoSize = true;
            this.fieldDuration_checkBox.Location = new System.Drawing.Point(37, 103);
            this.fieldDuration_checkBox.Name = "fieldDuration_checkBox";
            this.fieldDuration_checkBox.Size = new System.Drawing.Size(66, 17);
            this.fieldDuration_checkBox.TabIndex = 11;
            this.fieldDuration_checkBox.Text = "Duration";
            this.fieldDuration_checkBox.UseVisualStyleBackColor = true;
            // 
            // fieldCaliber_checkBox
            // 
            this.fieldCaliber_checkBox.AutoSize = true;
            this.fieldCaliber_checkBox.Location = new System.Drawing.Point(37, 80);
            this.fieldCaliber_checkBox.Name = "fieldCaliber_checkBox";
            this.fieldCaliber_checkBox.Size = new System.Drawing.Size(58, 17);
            this.fieldCaliber_checkBox.TabIndex = 10;
            this.fieldCaliber_checkBox.Text = "Caliber";
            this.fieldCaliber_checkBox.UseVisualStyleBackColor = true;
            // 
            // fieldType_checkBox
            // 
            this.fieldType_checkBox.AutoSize = true;
            this.fieldType_checkBox.Location = new System.Drawing.Point(37, 57);
            this.fieldType_checkBox.Name = "fieldType_checkBox";
            this.fieldType_checkBox.Size = new System.Drawing.Size(50, 17);
            this.fieldType_checkBox.TabIndex = 9;
            this.fieldType_checkBox.Text = "Type";
            this.fieldType_checkBox.UseVisualStyleBackColor = true;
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
            // fieldRef_checkBox
            // 
            this.fieldRef_checkBox.AutoSize = true;
            this.fieldRef_checkBox.Location = new System.Drawing.Point(37, 149);
            this.fieldRef_checkBox.Name = "fieldRef_checkBox";
            this.fieldRef_checkBox.Size = new System.Drawing.Size(47, 17);
            this.fieldRef_checkBox.TabIndex = 17;
            this.fieldRef_checkBox.Text = "REF";
            this.fieldRef_checkBox.UseVisualStyleBackColor = true;
            // 
            // fieldEffectDescription_checkBox
            // 
            this.fieldEffectDescription_checkBox.AutoSize = true;
            this.fieldEffectDescription_checkBox.Location = new System.Drawing.Point(37, 126);
            this.fieldEffectDescription_checkBox.Name = "fieldEffectDescription_checkBox";
            this.fieldEffectDescription_checkBox.Size = new System.Drawing.Size(110, 17);
            this.fieldEffectDescription_checkBox.TabIndex = 16;
            this.fieldEffectDescription_checkBox.Text = "Effect Description";
            this.fieldEffectDescription_checkBox.UseVisualStyleBackColor = true;
            // 
            // fieldVisualReference_checkBox
            // 
            this.fieldVisualReference_checkBox.AutoSize = true;
            this.fieldVisualReference_checkBox.Location = new System.Drawing.Point(37, 195);
            this.fieldVisualReference_checkBox.Name = "fieldVisualReference_checkBox";
            this.fieldVisualReference_checkBox.Size = new System.Drawing.Size(107, 17);
            this.fieldVisualReference_checkBox.TabIndex = 19;
            this.fieldVisualReference_checkBox.Text = "Visual Reference";
            this.fieldVisualReference_checkBox.UseVisualStyleBackColor = true;
            // 
            // fieldMfg_checkBox
            // 
            this.fieldMfg_checkBox.AutoSize = true;
            this.fieldMfg_checkBox.Location = new System.Drawing.Point(37, 172);
            this.fieldMfg_checkBox.Name = "fieldMfg_checkBox";
            this.fieldMfg_checkBox.Size = new System.Drawing.Size(49, 17);
            this.fieldMfg_checkBox.TabIndex = 18;
            this.fieldMfg_checkBox.Text = "MFG";
            this.fieldMfg_checkBox.UseVisualStyleBackColor = true;
            // 
            // EMSortForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 270);
            this.Controls.Add(this.fieldVisualReference_checkBox);
            this.Controls.Add(this.fieldMfg_checkBox);
            this.Controls.Add(this.fieldRef_checkBox);
            this.Controls.Add(this.fieldEffectDescription_checkBox);
            this.Controls.Add(this.applySort_checkBox);
            this.Controls.Add(this.sortCancel_button);
            this.Controls.Add(this.sortApply_button);
            this.Controls.Add(this.fieldDuration_checkBox);
            this.Controls.Add(this.fieldCaliber_checkBox);
            this.Controls.Add(this.fieldType_checkBox);
            this.Controls.Add(this.selectFieldsToSort_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EMSortForm";
            this.Text = "Effect Manager Sort";
            this.Load += new System.EventHandler(this.SortForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
