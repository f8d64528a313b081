/*
 * Fills a read-only three-column grid (name, value, unit) with the properties of a Shell and,
 * optionally, of components selected inside it. ShowEffectProperties rebuilds the columns and rows
 * from scratch, lists the shell's name, caliber, description and type, then closes with a thin
 * gray separator row. ShowComponentProperties calls it first, then appends one block of rows per
 * selected component, each ended by an orange-red spacer. Clear_EffectProperties removes columns
 * as well as rows, so ShowEffectProperties must run again before any rows can be added.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using VSDSupport;

namespace FX_Generator_Components
{
    /// <summary>
    /// User Control
    /// </summary>
    public class EffectProperties_Viewer : UserControl	/// Used to Show the Shell Properties
    {
        #region Variables
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Public, so a caller can reach the grid directly as well as through the methods below.
        /// </summary>
        public System.Windows.Forms.DataGridView PropertiesOfEffect;
        #endregion

        #region Created Functions
        public EffectProperties_Viewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty the List containing the effect properties
        /// </summary>
        public void Clear_EffectProperties()
        {
            // Clearing the columns leaves the grid with no columns; ShowEffectProperties
            // re-creates them before adding rows.
            PropertiesOfEffect.Columns.Clear();
            PropertiesOfEffect.Rows.Clear();
        }

        /// <summary>
        /// Shows effect Shell Properties on the EffectProperties Datagridview
        /// </summary>
        /// <param name="shell"></param>
        public void ShowEffectProperties(Shell shell)
        {
            // Columns are removed and re-added on every call so repeated calls do not stack
            // duplicate columns; the header texts are set even though the headers are hidden.
            PropertiesOfEffect.Columns.Clear();
            PropertiesOfEffect.Columns.Add("Property Name", ToolFunctions.GetResourceMessage("MainForm_EffectProperties_PropertyName"));
            PropertiesOfEffect.Columns.Add("Property Value", ToolFunctions.GetResourceMessage("MainForm_EffectProperties_PropertyValue"));
            PropertiesOfEffect.Columns.Add("Property Measure", ToolFunctions.GetResourceMessage("MainForm_EffectProperties_PropertyMeasure"));
            // The unit column fills whatever width the first two columns leave.
            PropertiesOfEffect.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            PropertiesOfEffect.Rows.Clear();

            PropertiesOfEffect.Rows.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_ShellName"), shell.Name, "");
            // The caliber value is always paired with the unit "meters" in the third column.
            PropertiesOfEffect.Rows.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_Caliber"), shell.BaseCaliber, "meters");
            PropertiesOfEffect.Rows.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_Description"), shell.Description, "");
            // A ShellType of 0 is shown as Aerial; any other value, including negative ones, is
            // shown as Ground.
            if (shell.ShellType == 0)
            {
                PropertiesOfEffect.Rows.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_Type"), "Aerial", "");
            }
            else
            {
                PropertiesOfEffect.Rows.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_Type"), "Ground", "");
            }

            // Add an Area to Show Component Selection Properties
            int rowIndex;
            // Rows.Add() with no values returns the new row's index; this blank 10-pixel gray row
            // marks where the component rows begin.
            rowIndex = PropertiesOfEffect.Rows.Add();
            PropertiesOfEffect.Rows[rowIndex].Cells[0].Style.BackColor = System.Drawing.Color.Gray;
            PropertiesOfEffect.Rows[rowIndex].Cells[1].Style.BackColor = System.Drawing.Color.Gray;
            PropertiesOfEffect.Rows[rowIndex].Cells[2].Style.BackColor = System.Drawing.Color.Gray;
            PropertiesOfEffect.Rows[rowIndex].Height = 10;
        }

        /// <summary>
        /// Shows effect Component Properties on the EffectProperties Datagridview
        /// </summary>
        /// <param name="shell"></param>
        /// <param name="selectedIndices"></param>
        public void ShowComponentProperties(Shell shell, int[] selectedIndices)
        {
            // Redrawing the shell first discards rows from any earlier selection, so component
            // blocks always follow the gray separator.
            ShowEffectProperties(shell);
            // A null selection shows only the shell rows; an empty array gives the same result.
            if (selectedIndices != null)
            {
                List<ComponentInfo> listOfComponents = new List<ComponentInfo>();
                // Each value in selectedIndices is a position in this list, built from layer 0; a
                // value outside its range makes the List indexer throw
                // ArgumentOutOfRangeException.
                ShellFunctions.SearchComponents(listOfComponents, shell.GetLayer(0));
                for (int index = 0; index < selectedIndices.Length; index++)
                {
                    ComponentInfo currentComponent = listOfComponents[selectedIndices[index]];
                    PropertiesOfEffect.Rows.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_ComponentsName"), currentComponent.componentName, "");
                    PropertiesOfEffect.Rows.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_Count"), currentComponent.count, "");
                    PropertiesOfEffect.Rows.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_Category"), currentComponent.category, "");
                    // One row per layer name: a component on two layers yields 3 + 2 rows plus the
                    // spacer, 6 rows in all.
                    for (int layerIndex = 0; layerIndex < currentComponent.nameLayer.Count; layerIndex++)
                    {
                        PropertiesOfEffect.Rows.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_LayerName"), currentComponent.nameLayer[layerIndex], "");
                    }

                    // Add a Space Between Components Properties
                    int rowIndex;
                    // A blank 7-pixel orange-red row closes each component's block, separating it
                    // from the next one.
                    rowIndex = PropertiesOfEffect.Rows.Add();
                    PropertiesOfEffect.Rows[rowIndex].Cells[0].Style.BackColor = System.Drawing.Color.OrangeRed;
                    PropertiesOfEffect.Rows[rowIndex].Cells[1].Style.BackColor = System.Drawing.Color.OrangeRed;
                    PropertiesOfEffect.Rows[rowIndex].Cells[2].Style.BackColor = System.Drawing.Color.OrangeRed;
                    PropertiesOfEffect.Rows[rowIndex].Height = 7;
                }
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from a finalizer call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.PropertiesOfEffect = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PropertiesOfEffect)).BeginInit();
            this.SuspendLayout();
            // 
            // PropertiesOfEffect
            // 
            this.PropertiesOfEffect.AllowUserToAddRows = false;
            this.PropertiesOfEffect.AllowUserToResizeRows = false;
            this.PropertiesOfEffect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PropertiesOfEffect.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(97)))));
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PropertiesOfEffect.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.PropertiesOfEffect.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PropertiesOfEffect.ColumnHeadersVisible = false;
            defaultStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PropertiesOfEffect.DefaultCellStyle = defaultStyle;
            this.PropertiesOfEffect.Location = new System.Drawing.Point(3, 16);
            this.PropertiesOfEffect.Name = "PropertiesOfEffect";
            this.PropertiesOfEffect.ReadOnly = true;
            rowHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PropertiesOfEffect.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.PropertiesOfEffect.RowHeadersVisible = false;
            this.PropertiesOfEffect.Size = new System.Drawing.Size(338, 298);
            this.PropertiesOfEffect.TabIndex = 17;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Effect Properties";
            // 
            // EffectProperties_Viewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PropertiesOfEffect);
            this.Controls.Add(this.label6);
            this.Name = "EffectProperties_Viewer";
            this.Size = new System.Drawing.Size(344, 317);
            ((System.ComponentModel.ISupportInitialize)(this.PropertiesOfEffect)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
