/*
 * Declares the panel kinds, a plain three-float coordinate holder whose default constructor gives
 * the origin, and an enum naming the three axis-aligned planes.
 */
namespace FX_Generator_Components
{
    public enum PanelType {BasicParticles = 0, Components = 1, TreeStructure = 2, TemplateLibrary = 3, EffectLibrary = 4};
    public class VectorCoordinates
    {
        public VectorCoordinates()
        {
            X = 0;
            Y = 0;
            Z = 0;
        }
        public VectorCoordinates(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
        public float X;
        public float Y;
        public float Z;
    }

    enum planeType
    {
        XY = 0,
        XZ = 1,
        YZ = 2
    }
}
