/*
 * Holds public boolean sort flags: applySort plus one flag each for name, type, caliber, visual
 * reference and effect description. The class itself only stores these flags and contains no
 * sorting logic.
 */
using System.Windows.Forms;
using VSDSupport;

namespace FX_Generator_Components
{
    public class EffectSort    /// Used to Sort the Shell Properties
    {
        #region Variables
        //////////////////////////////////////////////////////////////////////////
        // Sorting Effects - Sorting Variables
        //////////////////////////////////////////////////////////////////////////
        public bool applySort;
        public bool sortName;
        public bool sortType;
        public bool sortCaliber;
        public bool sortVisualReference;
        public bool sortEffectDescription;
        #endregion

        #region Created Functions
        /// <summary>
        /// Each of the six flags starts false, so a new instance requests no sorting of any field.
        /// </summary>
        public EffectSort()
        {
            applySort = false;
            sortName = false;
            sortType = false;
            sortCaliber = false;
            sortVisualReference = false;
            sortEffectDescription = false;
        }
        #endregion
    }
}
