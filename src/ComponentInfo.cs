using System.Collections.Generic;

namespace FX_Generator_Components
{
    /// <summary>
    /// One component of an effect, as SearchComponents tallies it: its name and category, how
    /// many there are, and the names of the layers that hold it.
    /// </summary>
    public class ComponentInfo
    {
        public string componentName = "";
        public string category = "";
        public int count = 0;
        public List<string> nameLayer = new List<string>();
    }
}
