using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VSDSupport;

namespace FX_Generator_Components
{
    /// <summary>
    /// Draws the physical structure of an effect: each level (the main visible layers of one
    /// sphere size) as a sphere of that radius, seen from the camera angles, in the layer's
    /// effective colour. The effect is found by effectName in the effect library, else in the
    /// template library.
    /// </summary>
    public class PhysicalStructure_Viewer : UserControl
    {
        #region  [  Fields  ]
        public int countTextBoxLevels;
        public bool paintSingleLevel;
        public float angleCameraX;
        public float angleCameraY;
        public string effectName;
        // IDs of the layers whose levels stand out
        public List<int> selectedLevels;
        // Pixels per meter
        public float zoomFactor = 1;
        // One entry per level, from the smallest sphere to the largest
        public List<SphereProperties> spheres = new List<SphereProperties>();

        public PictureBox drawing_pictureBox;
        public NumericUpDown level_numericUpDown;
        public CheckBox singleLevel_checkBox;
        #endregion

        public PhysicalStructure_Viewer() { this.InitializeComponent(); }

        private Shell FindShell()
        {
            if (effectName == null)
                return null;
            Shell shell = ToolFunctions.effectLibrary.ShellLibrary.GetShell(effectName);
            if (shell == null && ToolFunctions.templateLibrary != null)
                shell = ToolFunctions.templateLibrary.ShellLibrary.GetShell(effectName);
            return shell;
        }

        /// <summary>
        /// Sets the scale so that the largest sphere among the main visible layers fits the
        /// drawing, with a small margin.
        /// </summary>
        public void AdaptZoomFactor()
        {
            Shell shell = FindShell();
            if (shell == null)
                return;
            double maxSize = 0;
            foreach (Layer layer in shell.GetMainVisibleLayers())
                maxSize = Math.Max(maxSize, layer.GetSphereSize());
            if (maxSize > 0)
                zoomFactor = (float)((Math.Min(drawing_pictureBox.Width, drawing_pictureBox.Height) / 2 - 10) / maxSize);
        }

        public void SetMaximumLevels(int levels)
        {
            level_numericUpDown.Maximum = Math.Max(1, levels);
        }

        public void Clear_PhysicalStructure()
        {
            effectName = null;
            spheres.Clear();
            drawing_pictureBox.Image = null;
        }

        /// <summary>
        /// Groups the main visible layers into levels with GetLayerIDs, then draws each level's
        /// sphere: its outline and three great circles, split into segments that are drawn far
        /// ones first. With paintSingleLevel only the level chosen in the level box is drawn.
        /// </summary>
        public void PhysicalStructure_Draw()
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, drawing_pictureBox.Width), Math.Max(1, drawing_pictureBox.Height));
            spheres.Clear();
            Shell shell = FindShell();
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(drawing_pictureBox.BackColor);
                if (shell != null)
                {
                    List<Layer> layers = shell.GetMainVisibleLayers();
                    List<int> grouped = new List<int>();
                    for (int i = 0; i < layers.Count; i++)
                    {
                        if (grouped.Contains(layers[i].ID))
                            continue;
                        SphereProperties sphere = new SphereProperties();
                        foreach (int id in ShellFunctions.GetLayerIDs(shell, layers[i].ID))
                        {
                            sphere.layers.Add(shell.GetLayer(id));
                            sphere.layersIndex.Add(layers.FindIndex(l => l.ID == id));
                            grouped.Add(id);
                        }
                        sphere.pixelsRadius = (int)(layers[i].GetSphereSize() * zoomFactor);
                        spheres.Add(sphere);
                    }
                    spheres.Sort((a, b) => a.pixelsRadius.CompareTo(b.pixelsRadius));

                    List<PolygonBuffer> polygons = new List<PolygonBuffer>();
                    Point center = new Point(bitmap.Width / 2, bitmap.Height / 2);
                    for (int level = 0; level < spheres.Count; level++)
                    {
                        if (paintSingleLevel && level + 1 != (int)level_numericUpDown.Value)
                            continue;
                        SphereProperties sphere = spheres[level];
                        Color color = Color.FromArgb(255, Color.FromArgb(ShellFunctions.GetEffectiveColor(shell, sphere.layers[0])));
                        bool standOut = selectedLevels != null && sphere.layers.Exists(l => selectedLevels.Contains(l.ID));
                        int r = sphere.pixelsRadius;
                        using (Pen pen = new Pen(color, standOut ? 3 : 1))
                            graphics.DrawEllipse(pen, center.X - r, center.Y - r, 2 * r, 2 * r);
                        AddGreatCircles(polygons, center, r, color);
                    }
                    polygons.Sort((a, b) => a.f.CompareTo(b.f));
                    foreach (PolygonBuffer polygon in polygons)
                        using (Pen pen = new Pen(polygon.color))
                            graphics.DrawLines(pen, polygon.points);
                }
            }
            drawing_pictureBox.Image = bitmap;
        }

        /// <summary>
        /// Adds the circles of the XY, XZ and YZ planes as segments, with their depth towards the
        /// camera; the far half is drawn fainter.
        /// </summary>
        private void AddGreatCircles(List<PolygonBuffer> polygons, Point center, int radius, Color color)
        {
            const int segments = 36;
            foreach (planeType plane in Enum.GetValues(typeof(planeType)))
            {
                VectorCoordinates previous = null;
                for (int i = 0; i <= segments; i++)
                {
                    double angle = 2 * Math.PI * i / segments;
                    float a = (float)(radius * Math.Cos(angle)), b = (float)(radius * Math.Sin(angle));
                    VectorCoordinates point = Project(plane == planeType.XY ? new VectorCoordinates(a, b, 0) :
                                                      plane == planeType.XZ ? new VectorCoordinates(a, 0, b) : new VectorCoordinates(0, a, b));
                    if (previous != null)
                    {
                        float depth = (previous.Z + point.Z) / 2;
                        Point[] points = { new Point(center.X + (int)previous.X, center.Y - (int)previous.Y), new Point(center.X + (int)point.X, center.Y - (int)point.Y) };
                        polygons.Add(new PolygonBuffer(points, depth, depth < 0 ? Color.FromArgb(90, color) : color));
                    }
                    previous = point;
                }
            }
        }

        // Turns the point by angleCameraX around the vertical axis, then by angleCameraY around
        // the horizontal one; Z grows towards the camera.
        private VectorCoordinates Project(VectorCoordinates p)
        {
            double ax = angleCameraX * Math.PI / 180, ay = angleCameraY * Math.PI / 180;
            double x = p.X * Math.Cos(ax) + p.Z * Math.Sin(ax);
            double z = -p.X * Math.Sin(ax) + p.Z * Math.Cos(ax);
            double y = p.Y * Math.Cos(ay) - z * Math.Sin(ay);
            z = p.Y * Math.Sin(ay) + z * Math.Cos(ay);
            return new VectorCoordinates((float)x, (float)y, (float)z);
        }

        private void level_Changed(object sender, EventArgs e)
        {
            paintSingleLevel = singleLevel_checkBox.Checked;
            PhysicalStructure_Draw();
        }

        #region  [  Designer  ]

        private void InitializeComponent()
        {
            this.drawing_pictureBox = new PictureBox();
            this.level_numericUpDown = new NumericUpDown();
            this.singleLevel_checkBox = new CheckBox();
            this.SuspendLayout();
            // 
            // singleLevel_checkBox
            // 
            this.singleLevel_checkBox.AutoSize = true;
            this.singleLevel_checkBox.Location = new Point(3, 5);
            this.singleLevel_checkBox.Name = "singleLevel_checkBox";
            this.singleLevel_checkBox.Text = "Single level";
            this.singleLevel_checkBox.CheckedChanged += new EventHandler(this.level_Changed);
            // 
            // level_numericUpDown
            // 
            this.level_numericUpDown.Location = new Point(100, 3);
            this.level_numericUpDown.Minimum = 1;
            this.level_numericUpDown.Name = "level_numericUpDown";
            this.level_numericUpDown.Size = new Size(50, 20);
            this.level_numericUpDown.ValueChanged += new EventHandler(this.level_Changed);
            // 
            // drawing_pictureBox
            // 
            this.drawing_pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.drawing_pictureBox.BackColor = Color.FromArgb(25, 25, 97);
            this.drawing_pictureBox.Location = new Point(0, 28);
            this.drawing_pictureBox.Name = "drawing_pictureBox";
            this.drawing_pictureBox.Size = new Size(300, 272);
            // 
            // PhysicalStructure_Viewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.singleLevel_checkBox);
            this.Controls.Add(this.level_numericUpDown);
            this.Controls.Add(this.drawing_pictureBox);
            this.Name = "PhysicalStructure_Viewer";
            this.Size = new Size(300, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
