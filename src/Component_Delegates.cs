/*
 * Nests seven delegate types and no other members; VSDSupport supplies the EffectLibrary, Shell
 * and CustomParticle types in their parameters.
 */
using VSDSupport;

namespace FX_Generator_Components
{
    /// <summary>
    /// The delegates through which the controls hand their events to the host program.
    /// </summary>
    public class Component_Delegates
    {
        public delegate void DoubleClickDelegate(string effectName);
        public delegate void SelectionDelegate(string name);
        /// <summary>
        /// Both name-change delegates, for effects and for particle mixes, take the old name first
        /// and then the new one.
        /// </summary>
        public delegate void EffectNameChangeDelegate(string oldName, string newName);
        public delegate void LibraryModifiedDelegate(string libraryType);
        public delegate void PropertyChangeDelegate(string effectName, EffectLibrary library, Shell originalState, bool refresh);
        public delegate void ParticleMixNameChangeDelegate(string oldName, string newName);
        public delegate void ParticleMixPropertyChangeDelegate(string mixName, CustomParticle originalState);
    }
}
