/*
 * Holds a polygon's points with a float and a color; the constructor's depth argument is stored in
 * f, and the default instance has null points, zero and black.
 */
using System.Drawing;
namespace FX_Generator_Components
{
    public class PolygonBuffer
    {
        public PolygonBuffer()
        {
            points = null;
            f = 0;
            color = Color.Black;
        }
        public PolygonBuffer(Point[] points, float depth, Color color)
        {
            this.points = points;
            f = depth;
            this.color = color;
        }
        public Point[] points;
        public float f;
        public Color color;
    }
}
