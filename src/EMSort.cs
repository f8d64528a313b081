/*
 * Holds sort settings as plain flags: applySort switches sorting on or off, and each other bool
 * marks one field to sort by. CloneSort copies every flag into a new instance, so edits to the
 * copy leave the original untouched.
 */
using System.Windows.Forms;

namespace FX_Generator_Components
{
    public class EMSort
    {
        /// <summary>
        /// Starts false, so a new instance sorts nothing until this is set.
        /// </summary>
        public bool applySort = false;

        public bool sortType;
        public bool sortCaliber;
        public bool sortDuration;
        public bool sortEffectDescription;
        public bool sortRef;
        public bool sortMfg;
        public bool sortVisualReference;

        public EMSort CloneSort()
        {
            EMSort sort = new EMSort();

            sort.applySort = this.applySort;
            
            sort.sortCaliber = this.sortCaliber;
            sort.sortDuration = this.sortDuration;
            sort.sortEffectDescription = this.sortEffectDescription;
            sort.sortMfg = this.sortMfg;
            sort.sortRef = this.sortRef;
            sort.sortType = this.sortType;
            sort.sortVisualReference = this.sortVisualReference;

            return sort;
        }

    }

}
