namespace FX_Generator_Components
{
    partial class FilterForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterForm));
            this.applyFilter_checkBox = new System.Windows.Forms.CheckBox();
            this.filterApply_button = new System.Windows.Forms.Button();
            this.filterCancel_button = new System.Windows.Forms.Button();
            this.caliberTo_textBox = new System.Windows.Forms.TextBox();
            this.caliberFrom_textBox = new System.Windows.Forms.TextBox();
            this.type_comboBox = new System.Windows.Forms.ComboBox();
            this.nameTo_comboBox = new System.Windows.Forms.ComboBox();
            this.nameFrom_comboBox = new System.Windows.Forms.ComboBox();
            this.to2_ultraLabel = new Infragistics.Win.Misc.UltraLabel();
            this.to1_ultraLabel = new Infragistics.Win.Misc.UltraLabel();
            this.from2_ultraLabel = new Infragistics.Win.Misc.UltraLabel();
            this.from1_ultraLabel = new Infragistics.Win.Misc.UltraLabel();
            this.fieldCaliber_ultraCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.fieldType_ultraCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.fieldName_ultraCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.selectTheFieldsToFilter_ultraLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // applyFilter_checkBox
            // 
            this.applyFilter_checkBox.AutoSize = true;
            this.applyFilter_checkBox.Location = new System.Drawing.Point(12, 12);
            this.applyFilter_checkBox.Name = "applyFilter_checkBox";
            this.applyFilter_checkBox.Size = new System.Drawing.Size(77, 17);
            this.applyFilter_checkBox.TabIndex = 41;
            this.applyFilter_checkBox.Text = "Apply Filter";
            this.applyFilter_checkBox.UseVisualStyleBackColor = true;
            this.applyFilter_checkBox.CheckedChanged += new System.EventHandler(this.applyFilter_checkBox_CheckedChanged);
            // 
            // filterApply_button
            // 
            this.filterApply_button.Location = new System.Drawing.Point(110, 138);
            this.filterApply_button.Name = "filterApply_button";
            this.filterApply_button.Size = new System.Drawing.Size(75, 23);
            this.filterApply_button.TabIndex = 40;
            this.filterApply_button.Text = "Apply";
            this.filterApply_button.UseVisualStyleBackColor = true;
            this.filterApply_button.Click += new System.EventHandler(this.filterApply_button_Click);
            // 
            // filterCancel_button
            // 
            this.filterCancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.filterCancel_button.Location = new System.Drawing.Point(191, 138);
            this.filterCancel_button.Name = "filterCancel_button";
            this.filterCancel_button.Size = new System.Drawing.Size(75, 23);
            this.filterCancel_button.TabIndex = 39;
            this.filterCancel_button.Text = "Cancel";
            this.filterCancel_button.UseVisualStyleBackColor = true;
           // 
            // caliberTo_textBox
            // 
            this.caliberTo_textBox.Location = new System.Drawing.Point(287, 112);
            this.caliberTo_textBox.Name = "caliberTo_textBox";
            this.caliberTo_textBox.Size = new System.Drawing.Size(60, 20);
            this.caliberTo_textBox.TabIndex = 37;
            // 
            // caliberFrom_textBox
            // 
            this.caliberFrom_textBox.Location = new System.Drawing.Point(178, 112);
            this.caliberFrom_textBox.Name = "caliberFrom_textBox";
            this.caliberFrom_textBox.Size = new System.Drawing.Size(60, 20);
            this.caliberFrom_textBox.TabIndex = 35;
            // 
            // type_comboBox
            // 
            this.type_comboBox.FormattingEnabled = true;
            this.type_comboBox.Items.AddRange(new object[] {
            "Aerial",
            "Ground"});
            this.type_comboBox.Location = new System.Drawing.Point(134, 83);
            this.type_comboBox.Name = "type_comboBox";
            this.type_comboBox.Size = new System.Drawing.Size(121, 21);
            this.type_comboBox.TabIndex = 34;
            // 
            // nameTo_comboBox
            // 
            this.nameTo_comboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameTo_comboBox.FormattingEnabled = true;
            this.nameTo_comboBox.ItemHeight = 12;
            this.nameTo_comboBox.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
            this.nameTo_comboBox.Location = new System.Drawing.Point(287, 55);
            this.nameTo_comboBox.Name = "nameTo_comboBox";
            this.nameTo_comboBox.Size = new System.Drawing.Size(60, 20);
            this.nameTo_comboBox.TabIndex = 33;
            // 
            // nameFrom_comboBox
            // 
            this.nameFrom_comboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameFrom_comboBox.FormattingEnabled = true;
            this.nameFrom_comboBox.ItemHeight = 12;
            this.nameFrom_comboBox.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
            this.nameFrom_comboBox.Location = new System.Drawing.Point(178, 55);
            this.nameFrom_comboBox.Name = "nameFrom_comboBox";
            this.nameFrom_comboBox.Size = new System.Drawing.Size(60, 20);
            this.nameFrom_comboBox.TabIndex = 32;
            // 
            // to2_ultraLabel
            // 
            this.to2_ultraLabel.Location = new System.Drawing.Point(244, 116);
            this.to2_ultraLabel.Name = "to2_ultraLabel";
            this.to2_ultraLabel.Size = new System.Drawing.Size(37, 14);
            this.to2_ultraLabel.TabIndex = 30;
            this.to2_ultraLabel.Text = "To";
            // 
            // to1_ultraLabel
            // 
            this.to1_ultraLabel.Location = new System.Drawing.Point(244, 58);
            this.to1_ultraLabel.Name = "to1_ultraLabel";
            this.to1_ultraLabel.Size = new System.Drawing.Size(37, 14);
            this.to1_ultraLabel.TabIndex = 29;
            this.to1_ultraLabel.Text = "To";
            // 
            // from2_ultraLabel
            // 
            this.from2_ultraLabel.Location = new System.Drawing.Point(134, 116);
            this.from2_ultraLabel.Name = "from2_ultraLabel";
            this.from2_ultraLabel.Size = new System.Drawing.Size(40, 14);
            this.from2_ultraLabel.TabIndex = 27;
            this.from2_ultraLabel.Text = "From";
            // 
            // from1_ultraLabel
            // 
            this.from1_ultraLabel.Location = new System.Drawing.Point(134, 58);
            this.from1_ultraLabel.Name = "from1_ultraLabel";
            this.from1_ultraLabel.Size = new System.Drawing.Size(40, 14);
            this.from1_ultraLabel.TabIndex = 26;
            this.from1_ultraLabel.Text = "From";
            // 
            // fieldCaliber_ultraCheckEditor
            // 
            this.fieldCaliber_ultraCheckEditor.Location = new System.Drawing.Point(35, 116);
            this.fieldCaliber_ultraCheckEditor.Name = "fieldCaliber_ultraCheckEditor";
            this.fieldCaliber_ultraCheckEditor.Size = new System.Drawing.Size(93, 14);
            this.fieldCaliber_ultraCheckEditor.TabIndex = 24;
            this.fieldCaliber_ultraCheckEditor.Text = "Caliber";
            // 
            // fieldType_ultraCheckEditor
            // 
            this.fieldType_ultraCheckEditor.Location = new System.Drawing.Point(35, 87);
            this.fieldType_ultraCheckEditor.Name = "fieldType_ultraCheckEditor";
            this.fieldType_ultraCheckEditor.Size = new System.Drawing.Size(93, 14);
            this.fieldType_ultraCheckEditor.TabIndex = 23;
            this.fieldType_ultraCheckEditor.Text = "Category";
            // 
            // fieldName_ultraCheckEditor
            // 
            this.fieldName_ultraCheckEditor.Location = new System.Drawing.Point(35, 58);
            this.fieldName_ultraCheckEditor.Name = "fieldName_ultraCheckEditor";
            this.fieldName_ultraCheckEditor.Size = new System.Drawing.Size(93, 14);
            this.fieldName_ultraCheckEditor.TabIndex = 22;
            this.fieldName_ultraCheckEditor.Text = "Name";
            // 
            // selectTheFieldsToFilter_ultraLabel
            // 
            this.selectTheFieldsToFilter_ultraLabel.Location = new System.Drawing.Point(35, 35);
            this.selectTheFieldsToFilter_ultraLabel.Name = "selectTheFieldsToFilter_ultraLabel";
            this.selectTheFieldsToFilter_ultraLabel.Size = new System.Drawing.Size(268, 17);
            this.selectTheFieldsToFilter_ultraLabel.TabIndex = 21;
            this.selectTheFieldsToFilter_ultraLabel.Text = "Select the fields to filter:";
            // 
            // FilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 170);
            this.Controls.Add(this.applyFilter_checkBox);
            this.Controls.Add(this.filterApply_button);
            this.Controls.Add(this.filterCancel_button);
            this.Controls.Add(this.caliberTo_textBox);
            this.Controls.Add(this.caliberFrom_textBox);
            this.Controls.Add(this.type_comboBox);
            this.Controls.Add(this.nameTo_comboBox);
            this.Controls.Add(this.nameFrom_comboBox);
            this.Controls.Add(this.to2_ultraLabel);
            this.Controls.Add(this.to1_ultraLabel);
            this.Controls.Add(this.from2_ultraLabel);
            this.Controls.Add(this.from1_ultraLabel);
            this.Controls.Add(this.fieldCaliber_ultraCheckEditor);
            this.Controls.Add(this.fieldType_ultraCheckEditor);
            this.Controls.Add(this.fieldName_ultraCheckEditor);
            this.Controls.Add(this.selectTheFieldsToFilter_ultraLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterForm";
            this.Text = "FilterForm";
            this.Load += new System.EventHandler(this.FilterForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.CheckBox applyFilter_checkBox;
        private System.Windows.Forms.Button filterApply_button;
        private System.Windows.Forms.Button filterCancel_button;
        public System.Windows.Forms.TextBox caliberTo_textBox;
        public System.Windows.Forms.TextBox caliberFrom_textBox;
        public System.Windows.Forms.ComboBox type_comboBox;
        public System.Windows.Forms.ComboBox nameTo_comboBox;
        public System.Windows.Forms.ComboBox nameFrom_comboBox;
        private Infragistics.Win.Misc.UltraLabel to2_ultraLabel;
        private Infragistics.Win.Misc.UltraLabel to1_ultraLabel;
        private Infragistics.Win.Misc.UltraLabel from2_ultraLabel;
        private Infragistics.Win.Misc.UltraLabel from1_ultraLabel;
        public Infragistics.Win.UltraWinEditors.UltraCheckEditor fieldCaliber_ultraCheckEditor;
        public Infragistics.Win.UltraWinEditors.UltraCheckEditor fieldType_ultraCheckEditor;
        public Infragistics.Win.UltraWinEditors.UltraCheckEditor fieldName_ultraCheckEditor;
        private Infragistics.Win.Misc.UltraLabel selectTheFieldsToFilter_ultraLabel;
    }
}
