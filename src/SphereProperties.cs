/*
 * Groups a list of layers, a list of integer indices and a pixel radius; a new instance starts
 * with empty lists and radius zero.
 */
using System.Collections.Generic;
using VSDSupport;

namespace FX_Generator_Components
{
    public class SphereProperties
    {
        public SphereProperties()
        {
            pixelsRadius = 0;
            layers = new List<Layer>();
            layersIndex = new List<int>();
        }
        public List<Layer> layers;
        public List<int> layersIndex;
        public int pixelsRadius;
    }
}
