namespace FX_Generator_Components
{
    partial class MiscProperties_Viewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Properties = new VSDComponents.XPGContainer();
            this.SuspendLayout();
            // 
            // Properties
            // 
            this.Properties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Properties.Location = new System.Drawing.Point(0, 0);
            this.Properties.Name = "Properties";
            this.Properties.Size = new System.Drawing.Size(313, 260);
            this.Properties.TabIndex = 0;
            // 
            // MiscProperties_Viewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Properties);
            this.Name = "MiscProperties_Viewer";
            this.Size = new System.Drawing.Size(313, 260);
            this.Load += new System.EventHandler(this.MiscProperties_Viewer_Load);
            this.ResumeLayout(false);
        }

        public VSDComponents.XPGContainer Properties;
    }
}
