/*
 * A WinForms user control that shows the particles of an assigned ParticleManager, either as 64x64
 * rendered thumbnails or as a one-column name list. Callers must set particles and miscProperties
 * before ShowParticles runs or a selection happens, because both are used without null checks.
 * Selecting an item shows its properties in the MiscProperties_Viewer, and losing a selection
 * clears it. Dragging an item copies a text value built from its name.
 */
using System;
using System.Windows.Forms;
using VSDSupport;
using System.Drawing;

namespace FX_Generator_Components
{
    public class BasicParticles_Container : UserControl
    {
        #region  [  Fields  ]
        // References to DLLs
        public VSDSupport.ParticleManager particles;
        public Component_Delegates.SelectionDelegate delegateBasicParticles;
        public MiscProperties_Viewer     miscProperties;

        private System.ComponentModel.IContainer components;
        private ListView BasicParticles_listView;
        public RadioButton radioButton_Details;
        public RadioButton radioButton_Thumbnails;
        public Label label_ShowComponentsBy;

        #endregion


        #region  [  Initialization  ]

        public BasicParticles_Container() { this.InitializeComponent();  }
        
        // Show Particles from ParticleManager
        public void ShowParticles()
        {
            // Create Images
            ImageList imageList = new ImageList();
            Size imageSize = new Size(64, 64);
            imageList.ImageSize = imageSize;
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            
            // Create Snapshot Manager
            SnapshotManager manager = new SnapshotManager(Application.StartupPath +
                        "\\Resources\\Particles\\ParticleLibrary.lib", ToolFunctions.effectLibrary, 64, 64);
            
            // Loop through each Particle Image
            for (int i = 0; i < particles.GetParticleCount(); i++)
            {
                // Bitmaps are added in particle order, so image index i belongs to particle i. The
                // second loop relies on this to pair each name with its thumbnail.
                Bitmap particleBitmap = manager.CreateBitmapFromParticle(particles.GetParticleName(i), 2000f);
                imageList.Images.Add(particleBitmap);
            }
            
            // The snapshot manager is released once every thumbnail has been rendered.
            manager.Deinitialize();
            
            BasicParticles_listView.LargeImageList = imageList;

            // Add Particles to ListView 
            for (int i = 0; i < particles.GetParticleCount(); i++)
            {
                // Items are appended, not replaced, so a second call to ShowParticles lists each
                // particle again.
                BasicParticles_listView.Items.Add(particles.GetParticleName(i), i);
            }
        }

        #endregion


        #region  [  Select Particles  ]

        // Dragging of Particles
        private void BasicParticles_listView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListViewItem item = (ListViewItem)e.Item;
            // The drag payload is the item name with a prefix; for example, an item named Smoke
            // drags as "particle.Smoke".
            BasicParticles_listView.DoDragDrop("particle." + item.Text, DragDropEffects.Copy);
        }
        
        // Select Particle
        private void BasicParticles_listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)  
        {
            // Any deselection event clears the viewer, even if another item is still selected.
            if (e.IsSelected)
                miscProperties.ShowParticleProperties(e.Item.Text, particles);
            else
                miscProperties.Clear_MiscProperties();
        }

        // Clears Selection
        public void DeselectParticles()
        {
            BasicParticles_listView.SelectedItems.Clear();
        }

        // Get Selected Particles (COntrols - BasicParticles tab)
        public string GetSelectedParticle()
        {
            // Returns null when no items or several items are selected, so callers get a name only
            // for a single choice.
            if (BasicParticles_listView.SelectedItems.Count == 1)   // Only if one particle is selected
                return BasicParticles_listView.SelectedItems[0].Text;

            return null;
        }

        #endregion

        #region  Control events

        private void radioButton_Thumbnails_CheckedChanged(object sender, EventArgs e)
        {
            BasicParticles_listView.View = View.LargeIcon; // Large Icons View
        }

        private void radioButton_Details_CheckedChanged(object sender, EventArgs e)
        {
            BasicParticles_listView.View = View.Details;

            // Details View   
            BasicParticles_listView.Columns.Clear();
            // Columns are cleared first, so repeated switches to Details keep one 200-pixel name
            // column. The header row is hidden.
            BasicParticles_listView.Columns.Add("ComponentName", 200);
            BasicParticles_listView.HeaderStyle = ColumnHeaderStyle.None;
        }

        #endregion

        #region  [  Designer  ]

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.BasicParticles_listView = new ListView();
            this.radioButton_Details = new RadioButton();
            this.radioButton_Thumbnails = new RadioButton();
            this.label_ShowComponentsBy = new Label();
            this.SuspendLayout();
            // 
            // BasicParticles_listView
            // 
            this.BasicParticles_listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.BasicParticles_listView.BackColor = Color.FromArgb(25, 25, 97);
            this.BasicParticles_listView.ForeColor = Color.White;
            this.BasicParticles_listView.Location = new Point(0, 45);
            this.BasicParticles_listView.Name = "BasicParticles_listView";
            this.BasicParticles_listView.Size = new Size(366, 274);
            this.BasicParticles_listView.TabIndex = 0;
            this.BasicParticles_listView.UseCompatibleStateImageBehavior = false;
            this.BasicParticles_listView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.BasicParticles_listView_ItemSelectionChanged);
            this.BasicParticles_listView.ItemDrag += new ItemDragEventHandler(this.BasicParticles_listView_ItemDrag);
            // 
            // radioButton_Details
            // 
            this.radioButton_Details.AutoSize = true;
            this.radioButton_Details.Location = new Point(134, 22);
            this.radioButton_Details.Name = "radioButton_Details";
            this.radioButton_Details.Size = new Size(57, 17);
            this.radioButton_Details.TabIndex = 6;
            this.radioButton_Details.Text = "Details";
            this.radioButton_Details.UseVisualStyleBackColor = true;
            this.radioButton_Details.CheckedChanged += new EventHandler(this.radioButton_Details_CheckedChanged);
            // 
            // radioButton_Thumbnails
            // 
            this.radioButton_Thumbnails.AutoSize = true;
            this.radioButton_Thumbnails.Checked = true;
            this.radioButton_Thumbnails.Location = new Point(19, 22);
            this.radioButton_Thumbnails.Name = "radioButton_Thumbnails";
            this.radioButton_Thumbnails.Size = new Size(79, 17);
            this.radioButton_Thumbnails.TabIndex = 5;
            this.radioButton_Thumbnails.TabStop = true;
            this.radioButton_Thumbnails.Text = "Thumbnails";
            this.radioButton_Thumbnails.UseVisualStyleBackColor = true;
            this.radioButton_Thumbnails.CheckedChanged += new EventHandler(this.radioButton_Thumbnails_CheckedChanged);
            // 
            // label_ShowComponentsBy
            // 
            this.label_ShowComponentsBy.AutoSize = true;
            this.label_ShowComponentsBy.Location = new Point(3, 6);
            this.label_ShowComponentsBy.Name = "label_ShowComponentsBy";
            this.label_ShowComponentsBy.Size = new Size(93, 13);
            this.label_ShowComponentsBy.TabIndex = 4;
            this.label_ShowComponentsBy.Text = "Show particles by:";
            // 
            // BasicParticles_Container
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.radioButton_Details);
            this.Controls.Add(this.radioButton_Thumbnails);
            this.Controls.Add(this.label_ShowComponentsBy);
            this.Controls.Add(this.BasicParticles_listView);
            this.Name = "BasicParticles_Container";
            this.Size = new Size(366, 319);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
