/*
 * Shows an effect's components in a three-column list (name, category, count) gathered by
 * ShellFunctions.SearchComponents from the root layer. On selection, it passes the shell and the
 * selected row positions to effectProperties.ShowComponentProperties. The shell kept from
 * ShowComponents is the state between the two: it is null before the first call and after
 * Clear_EffectComponents, and a selection then does nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VSDSupport;

namespace FX_Generator_Components
{
    /// <summary>
    /// Lists the components of an effect. effectProperties must be assigned before any entry is
    /// selected.
    /// </summary>
    public class EffectComponents_Container : UserControl
    {
        #region  [  Fields  ]
        public EffectProperties_Viewer effectProperties;
        private Shell shell;

        public ListView EffectComponents_listView;
        #endregion

        public EffectComponents_Container() { this.InitializeComponent(); }

        /// <summary>
        /// Lists the components in the order SearchComponents finds them from layer 0, because
        /// the positions of the selected entries are handed to ShowComponentProperties, which
        /// builds its list the same way.
        /// </summary>
        public void ShowComponents(Shell shell)
        {
            this.shell = shell;
            List<ComponentInfo> listOfComponents = new List<ComponentInfo>();
            ShellFunctions.SearchComponents(listOfComponents, shell.GetLayer(0));

            EffectComponents_listView.Items.Clear();
            // Columns are removed and added again so that repeated calls do not stack headers.
            EffectComponents_listView.Columns.Clear();
            EffectComponents_listView.Columns.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_ComponentsName"), 150);
            EffectComponents_listView.Columns.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_Category"), 80);
            EffectComponents_listView.Columns.Add(ToolFunctions.GetResourceMessage("MainForm_EffectProperties_Count"), 60);
            for (int i = 0; i < listOfComponents.Count; i++)
            {
                ComponentInfo componentInfo = listOfComponents[i];
                EffectComponents_listView.Items.Add(new ListViewItem(new string[] { componentInfo.componentName, componentInfo.category, componentInfo.count.ToString() }));
            }
        }

        public void Clear_EffectComponents()
        {
            // Only the rows are removed; the headers stay until the next ShowComponents.
            this.shell = null;
            EffectComponents_listView.Items.Clear();
        }

        // Select Components
        private void EffectComponents_listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.shell == null)
                return;
            // An empty array is forwarded too when the selection is cleared.
            int[] selectedIndices = new int[EffectComponents_listView.SelectedIndices.Count];
            EffectComponents_listView.SelectedIndices.CopyTo(selectedIndices, 0);
            effectProperties.ShowComponentProperties(this.shell, selectedIndices);
        }

        #region  [  Designer  ]

        /// <summary>
        /// HideSelection is off so the chosen rows stay marked after focus leaves the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.EffectComponents_listView = new ListView();
            this.SuspendLayout();
            // 
            // EffectComponents_listView
            // 
            this.EffectComponents_listView.Dock = DockStyle.Fill;
            this.EffectComponents_listView.BackColor = Color.FromArgb(25, 25, 97);
            this.EffectComponents_listView.ForeColor = Color.White;
            this.EffectComponents_listView.FullRowSelect = true;
            this.EffectComponents_listView.HideSelection = false;
            this.EffectComponents_listView.Name = "EffectComponents_listView";
            this.EffectComponents_listView.TabIndex = 0;
            this.EffectComponents_listView.UseCompatibleStateImageBehavior = false;
            this.EffectComponents_listView.View = View.Details;
            this.EffectComponents_listView.SelectedIndexChanged += new EventHandler(this.EffectComponents_listView_SelectedIndexChanged);
            // 
            // EffectComponents_Container
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.EffectComponents_listView);
            this.Name = "EffectComponents_Container";
            this.Size = new Size(366, 200);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
