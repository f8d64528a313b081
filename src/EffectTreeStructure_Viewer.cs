using System;
using System.Drawing;
using System.Windows.Forms;
using VSDSupport;
using Infragistics.Win.UltraWinTree;

namespace FX_Generator_Components
{
    /// <summary>
    /// Shows the layer tree of an effect, with nodes keyed by layer ID. miscProperties must be
    /// assigned before any node is selected.
    /// </summary>
    public class EffectTreeStructure_Viewer : UserControl
    {
        #region  [  Fields  ]
        public MiscProperties_Viewer miscProperties;
        public Shell shell;

        public UltraTree EffectTreeStructure_ultraTree;
        #endregion

        public EffectTreeStructure_Viewer() { this.InitializeComponent(); }

        /// <summary>
        /// A root node for the shell (key "0", the ID of its root layer), and under it the layers.
        /// </summary>
        public void ShowTreeStructure(Shell shell)
        {
            this.shell = shell;
            EffectTreeStructure_ultraTree.Nodes.Clear();
            UltraTreeNode rootNode = EffectTreeStructure_ultraTree.Nodes.Add("0", shell.Name);
            ShellFunctions.ShowChildren(shell.GetLayer(0), rootNode);
        }


        public void SelectNode(int layerID)
        {
            TreeNode[] found = ((TreeView)EffectTreeStructure_ultraTree).Nodes.Find(layerID.ToString(), true);
            if (found.Length > 0)
                EffectTreeStructure_ultraTree.SelectedNode = found[0];
        }

        // Selecting a node shows that layer; the root node shows the shell.
        private void EffectTreeStructure_ultraTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Layer layer = this.shell.GetLayer(Convert.ToInt32(e.Node.Name));
            miscProperties.Clear_MiscProperties();
            miscProperties.ShowLayerProperties(layer, this.shell, false);
        }

        #region  [  Designer  ]

        private void InitializeComponent()
        {
            this.EffectTreeStructure_ultraTree = new UltraTree();
            this.SuspendLayout();
            // 
            // EffectTreeStructure_ultraTree
            // 
            this.EffectTreeStructure_ultraTree.Dock = DockStyle.Fill;
            this.EffectTreeStructure_ultraTree.BackColor = Color.FromArgb(25, 25, 97);
            this.EffectTreeStructure_ultraTree.ForeColor = Color.White;
            this.EffectTreeStructure_ultraTree.HideSelection = false;
            this.EffectTreeStructure_ultraTree.Name = "EffectTreeStructure_ultraTree";
            this.EffectTreeStructure_ultraTree.TabIndex = 0;
            this.EffectTreeStructure_ultraTree.AfterSelect += new TreeViewEventHandler(this.EffectTreeStructure_ultraTree_AfterSelect);
            // 
            // EffectTreeStructure_Viewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.EffectTreeStructure_ultraTree);
            this.Name = "EffectTreeStructure_Viewer";
            this.Size = new Size(250, 300);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
