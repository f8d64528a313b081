using VSDSupport;

namespace FX_Generator_Components
{
    /// <summary>
    /// Holds the user's filter choices for the effect table as public fields; every filter starts
    /// off.
    /// </summary>
    public class EffectFilter
    {
        public bool applyFilter = false;
        public bool nameFilter = false;
        public string nameFilterStart = "";
        public string nameFilterFinish = "";
        public bool typeFilter = false;
        public SHELL_TYPE typeFilterShellCategory = SHELL_TYPE.AERIAL;
        public bool caliberFilter = false;
        public int caliberFilterStart = 0;
        public int caliberFilterFinish = 0;
    }
}
