/*
 * Builds the example's data in memory: a particle manager with four particles, three behaviours
 * and three sprays, plus an effect library of four shells and a template library of two. Each
 * library is tagged with its "libraryType". Layer trees are assembled with Add, which gives a
 * child its ID and name, appends it to a parent, and returns it with its own type so a caller can
 * nest more layers under it or set its distribution. Entries refer to one another by name: star
 * layers to particles, the fountain to the "Gold Mix" custom particle, and shell layers to "Peony"
 * and "Heart".
 */
using System.Collections.Generic;
using VSDSupport;

namespace Example
{
    /// <summary>
    /// The host's data: a particle manager, an effect library whose effects cover every layer
    /// kind, and a template library.
    /// </summary>
    public static class SampleData
    {
        public static ParticleManager CreateParticleManager()
        {
            ParticleManager manager = new ParticleManager();
            manager.particles.Add(new Particle { name = "Gold", colorsUsed = 1 });
            manager.particles.Add(new Particle { name = "Red Peony", colorsUsed = 2 });
            manager.particles.Add(new Particle { name = "Blue Star", colorsUsed = 1 });
            manager.particles.Add(new Particle { name = "Willow", colorsUsed = 3, customData = true });
            manager.behaviors.Add(Behavior("Fade", "Speed"));
            manager.behaviors.Add(Behavior("Flicker", "Rate", "Depth"));
            manager.behaviors.Add(Behavior("Glitter"));
            manager.sprays.AddRange(new[] { "Spray Gold", "Spray Silver", "Spray Red" });
            return manager;
        }

        /// <summary>
        /// Parameters become numbered entries starting at 1, plus a count. For example,
        /// Behavior("Flicker", "Rate", "Depth") stores ParamCount "2", Param1 "Rate" and Param2
        /// "Depth", while Behavior("Glitter") stores only ParamCount "0".
        /// </summary>
        private static Behavior Behavior(string name, params string[] parameters)
        {
            Behavior behavior = new Behavior { name = name };
            behavior.information["ParamCount"] = parameters.Length.ToString();
            for (int i = 0; i < parameters.Length; i++)
                behavior.information["Param" + (i + 1)] = parameters[i];
            return behavior;
        }

        public static EffectLibrary CreateEffectLibrary()
        {
            EffectLibrary library = new EffectLibrary();
            // MainForm.EffectChanged reads this entry to choose which list to redraw.
            library.SetUserInformation("libraryType", "effect");
            // Both sprays are names from the manager's spray list; the fountain's stars use this
            // mix by its name.
            library.customParticles.Add(new CustomParticle { name = "Gold Mix", sprays = new System.Collections.ArrayList { "Spray Gold", "Spray Silver" } });

            // Three star layers of two sphere sizes, a behaviour and a sound
            Shell peony = NewShell("Peony", "Red and gold peony", 3, 0, 0xFF0000, 0xFFD700, 0x00FF00);
            // Layer IDs run from 1 under the root layer 0 and stay unique within the shell, since
            // the tree and GetLayer find layers by ID.
            StarLayer red = Add(peony.GetLayer(0), new StarLayer { particleName = "Red Peony", particleCount = 80, particleSize = 2, particleDuration = 2500, colorIndex = 0 }, 1, "Red stars");
            // The red stars get a new Distribution object; the gold and pistil layers below only
            // change the opening of the distribution their StarLayer already holds.
            red.distribution = new Distribution(0, 0, 360, 180, SURFACE_TYPE.UNIT_SPHERE, CREATION_TYPE.CENTER_ROTATION) { opening = 30, distributionAccuracy = 5 };
            // The Fade behaviour hangs under the red stars, not the root, and its one custom value
            // matches Fade's one parameter, Speed.
            Add(red, new BehaviorLayer { behaviorName = "Fade", activationTime = 500, customValues = new[] { 4 } }, 2, "Fade");
            StarLayer gold = Add(peony.GetLayer(0), new StarLayer { particleName = "Gold", particleCount = 60, colorIndex = 1 }, 3, "Gold stars");
            gold.distribution.opening = 30;
            StarLayer pistil = Add(peony.GetLayer(0), new StarLayer { particleName = "Blue Star", particleCount = 30, colorIndex = 2 }, 4, "Pistil");
            pistil.distribution.opening = 15;
            Add(peony.GetLayer(0), new SoundLayer { filename = "Bang.wav" }, 5, "Bang");
            library.ShellLibrary.AddShell(peony);

            // Delay, repeat, a sphere and a plane with particles, and a magnet
            Shell crossette = NewShell("Crossette", "Splitting comets", 4, 0, 0x00FFFF, 0xFF00FF);
            // The nested calls build the chain root, Delay (1), Repeat (2); the sphere (3) then
            // goes under the repeat.
            Layer repeat = Add(Add(crossette.GetLayer(0), new DelayLayer { duration = 300 }, 1, "Delay"), new RepeatLayer { count = 3 }, 2, "Repeat");
            SphereLayer sphere = Add(repeat, new SphereLayer(), 3, "Sphere");
            sphere.distribution.opening = 20;
            sphere.particles.Add(new LayerParticle { particleName = "Gold", size = 2, duration = 2000, x = 1 });
            sphere.particles.Add(new LayerParticle { particleName = "Blue Star", size = 3, duration = 1500, colorIndex = 1, y = 1 });
            PlaneLayer plane = Add(crossette.GetLayer(0), new PlaneLayer { planeDistance = 12, planeSizeWidth = 10, planeSizeHeight = 8 }, 4, "Plane");
            plane.particles.Add(new LayerParticle { particleName = "Willow", size = 1, duration = 3000, tailLength = 30 });
            Add(crossette.GetLayer(0), new MagnetLayer { magnetType = MAGNET_TYPE.REJECTER, strength = 2 }, 5, "Magnet");
            library.ShellLibrary.AddShell(crossette);

            // A shell layer that fires another effect, and a pattern
            Shell multiBreak = NewShell("Multi-break", "Peonies around a heart", 5, 0, 0xFFFFFF, 0xFF8000);
            // effectName points at the Peony shell added above to this same library.
            ShellLayer inner = Add(multiBreak.GetLayer(0), new ShellLayer { effectName = "Peony", effectCount = 4, caliber = 2, effectDuration = 3000 }, 1, "Peonies");
            inner.distribution = new Distribution(0, 90, 180, 180, SURFACE_TYPE.UNIT_SPHERE, CREATION_TYPE.HORIZONTAL_ROTATION) { opening = 40 };
            Add(multiBreak.GetLayer(0), new PatternLayer { patternName = "Heart", caliber = 3, particleDuration = 2000, height = 10 }, 2, "Heart pattern");
            library.ShellLibrary.AddShell(multiBreak);

            // A ground effect whose stars are a particle mix
            Shell fountain = NewShell("Fountain", "Gold fountain", 1, 1, 0xFFD700);
            Add(fountain.GetLayer(0), new StarLayer { particleName = "Gold Mix", particleCount = 200 }, 1, "Sparks").distribution.opening = 8;
            library.ShellLibrary.AddShell(fountain);
            return library;
        }

        public static EffectLibrary CreateTemplateLibrary()
        {
            EffectLibrary library = new EffectLibrary();
            library.SetUserInformation("libraryType", "template");

            Shell heart = NewShell("Heart", "Heart of stars", 3, 0, 0xFF0040);
            Add(heart.GetLayer(0), new StarLayer { particleName = "Red Peony", particleCount = 40 }, 1, "Heart stars").distribution.opening = 25;
            // Both templates carry a "category" information value of "template".
            heart.SetInformationValue("category", "template");
            library.ShellLibrary.AddShell(heart);

            Shell doubleHeart = NewShell("Double Heart", "Two hearts", 4, 0, 0xFF0040, 0xFFFFFF);
            // "Heart" names the template added just above, in this same library.
            Add(doubleHeart.GetLayer(0), new ShellLayer { effectName = "Heart", effectCount = 2 }, 1, "Hearts").distribution.opening = 35;
            doubleHeart.SetInformationValue("category", "template");
            library.ShellLibrary.AddShell(doubleHeart);
            return library;
        }

        /// <summary>
        /// Colours are packed 0xRRGGBB integers, copied into colorString in the given order.
        /// </summary>
        private static Shell NewShell(string name, string description, double caliber, int type, params int[] colors)
        {
            Shell shell = new Shell { Name = name, Description = description, BaseCaliber = caliber, ShellType = type };
            shell.colorString = new List<int>(colors);
            return shell;
        }

        /// <summary>
        /// Generic so the caller keeps the child's own type: adding a StarLayer returns a StarLayer
        /// whose distribution can be set at once, as the fountain and heart do.
        /// </summary>
        private static T Add<T>(Layer parent, T child, int id, string name) where T : Layer
        {
            child.ID = id;
            child.name = name;
            // Children are appended, so they keep the order of the calls.
            parent.childrenList.Add(child);
            return child;
        }
    }
}
