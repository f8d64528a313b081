using System.Drawing;
namespace FX_Generator_Components
{
    /// <summary>
    /// Holds one polygon's points with a float value and a colour; the default constructor leaves
    /// points null.
    /// </summary>
    public class PolygonBuffer
    {
        public PolygonBuffer()
        {
            points = null;
            f = 0;
            color = Color.Black;
        }
        public PolygonBuffer(Point[] a, float b, Color c)
        {
            points = a;
            f = b;
            color = c;
        }
        public Point[] points;
        public float f;
        public Color color;
    }
}
