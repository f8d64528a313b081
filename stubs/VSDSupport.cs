// Stand-in for VSDSupport, the maker's effect model library, which no registry serves.
// It holds the members that FX_Generator_Components calls, written from those callers:
// the layer tree of a Shell, the effect and particle libraries, and the edits of the
// property grid (Shell.UpdateValue). SnapshotManager and Shell.GetSnapshot stand in for
// a renderer, which is not rebuilt: they give a blank bitmap and null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace VSDSupport
{
    public enum LAYER_TYPE
    {
        BEHAVIOR_LAYER = 0, DELAY_LAYER = 1, PATTERN_LAYER = 2, REPEAT_LAYER = 3, UNDEFINED_LAYER = 4,
        SHELL_LAYER = 5, SOUND_LAYER = 6, STAR_LAYER = 7, SPHERE_LAYER = 8, PLANE_LAYER = 9, MAGNET_LAYER = 10
    }
    public enum SURFACE_TYPE { UNIT_SPHERE = 0, UNIT_CONE = 1, UNIT_CIRCLE = 2 }
    public enum CREATION_TYPE { CENTER_ROTATION = 0, HORIZONTAL_ROTATION = 1, VERTICAL_ROTATION = 2, WIDTH_BASED = 3 }
    public enum SHELL_TYPE { AERIAL = 0, GROUND = 1 }
    public enum MAGNET_TYPE { ATTRACTOR = 0, REJECTER = 1 }

    public class ColorPanel { }

    public static class General
    {
        /// <summary>The text's integer; text that is not one gives 0.</summary>
        public static int ToInt32(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }

        /// <summary>Copies an object graph field by field, so the copy shares nothing that can change.</summary>
        internal static T DeepCopy<T>(T source)
        {
            return (T)Copy(source);
        }

        private static object Copy(object source)
        {
            if (source == null || source is string || source.GetType().IsPrimitive || source.GetType().IsEnum)
                return source;
            Array array = source as Array;
            if (array != null)
            {
                Array arrayCopy = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                    arrayCopy.SetValue(Copy(array.GetValue(i)), i);
                return arrayCopy;
            }
            object copy = FormatterServices.GetUninitializedObject(source.GetType());
            for (Type type = source.GetType(); type != null; type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    field.SetValue(copy, Copy(field.GetValue(source)));
            return copy;
        }
    }

    public class Distribution
    {
        public double alpha, beta, width, height, opening;
        public int surfaceType, creationType, openingVariation, distributionAccuracy;

        public Distribution() { }

        public Distribution(double alpha, double beta, double width, double height, SURFACE_TYPE surfaceType, CREATION_TYPE creationType)
        {
            this.alpha = alpha;
            this.beta = beta;
            this.width = width;
            this.height = height;
            this.surfaceType = (int)surfaceType;
            this.creationType = (int)creationType;
        }
    }

    public class SprayCustomData
    {
        public float sprayAmplitude;
    }

    public class LayerParticle
    {
        public string particleName;
        public float size, x, y, z;
        public int colorIndex, duration, tailLength;
        public int[] colors = new int[16];
    }

    public class Layer
    {
        public enum LayerType
        {
            ltBehavior = 0, ltDelay = 1, ltPattern = 2, ltRepeat = 3, ltShell = 4, ltShellLayer = 5,
            ltSound = 6, ltStars = 7, ltSphere = 8, ltPlane = 9, ltMagnet = 10
        }

        public int ID;
        public string name = "";
        public int type;
        public ArrayList childrenList = new ArrayList();

        public Layer(LayerType type) { this.type = (int)type; }

        /// <summary>The radius of the sphere the layer opens into; layers that draw nothing give 0.</summary>
        public virtual double GetSphereSize() { return 0; }

        /// <summary>Star, shell, sphere and plane layers are the ones drawn.</summary>
        public virtual bool IsVisible() { return false; }
    }

    public class BehaviorLayer : Layer
    {
        public string behaviorName = "";
        public int activationTime;
        public int[] customValues = new int[0];
        public BehaviorLayer() : base(LayerType.ltBehavior) { }
    }

    public class DelayLayer : Layer
    {
        public int duration;
        public bool SDDuration;
        public DelayLayer() : base(LayerType.ltDelay) { }
    }

    public class MagnetLayer : Layer
    {
        public MAGNET_TYPE magnetType;
        public double directionPan, directionTilt, strength;
        public MagnetLayer() : base(LayerType.ltMagnet) { }
    }

    public class PatternLayer : Layer
    {
        public string patternName = "";
        public float caliber, alpha, beta, height;
        public int particleDuration;
        public PatternLayer() : base(LayerType.ltPattern) { }
    }

    public class PlaneLayer : Layer
    {
        public List<LayerParticle> particles = new List<LayerParticle>();
        public double planeOriginPan, planeOriginTilt, planeDistance, planeSizeWidth, planeSizeHeight;
        public PlaneLayer() : base(LayerType.ltPlane) { }
        public override double GetSphereSize() { return planeDistance; }
        public override bool IsVisible() { return true; }
    }

    public class RepeatLayer : Layer
    {
        public int count;
        public bool SDCount;
        public RepeatLayer() : base(LayerType.ltRepeat) { }
    }

    public class ShellLayer : Layer
    {
        public string effectName = "";
        public int effectCount, pft, effectDuration, colorIndex;
        public bool caliberRelated;
        public float caliber;
        public Distribution distribution = new Distribution();
        public ShellLayer() : base(LayerType.ltShellLayer) { }
        public override double GetSphereSize() { return distribution.opening; }
        public override bool IsVisible() { return true; }
    }

    public class SoundLayer : Layer
    {
        public string filename = "";
        public SoundLayer() : base(LayerType.ltSound) { }
    }

    public class SphereLayer : Layer
    {
        public List<LayerParticle> particles = new List<LayerParticle>();
        public Distribution distribution = new Distribution();
        public SphereLayer() : base(LayerType.ltSphere) { }
        public override double GetSphereSize() { return distribution.opening; }
        public override bool IsVisible() { return true; }
    }

    public class StarLayer : Layer
    {
        public string particleName = "";
        public int particleCount, particleDuration, colorIndex;
        public bool caliberRelated, SDDuration;
        public float particleSize;
        public SprayCustomData sprayCustomData = new SprayCustomData();
        public Distribution distribution = new Distribution();
        public StarLayer() : base(LayerType.ltStars) { }
        public override double GetSphereSize() { return distribution.opening; }
        public override bool IsVisible() { return true; }
    }

    public class Shell
    {
        public enum VSD_Type { Shell = 0, GroundEffect = 1 }

        public string Name = "";
        public string Description = "";
        public double BaseCaliber;
        public int ShellType;
        /// <summary>0xRRGGBB colours, indexed by a layer's effective colour index.</summary>
        public List<int> colorString = new List<int>();
        private readonly Layer root = new Layer(Layer.LayerType.ltShell);
        private readonly Dictionary<string, string> information = new Dictionary<string, string>();

        public Layer GetLayer(int id) { return Find(root, null, id, false); }

        public Layer GetFatherLayer(int id) { return Find(root, null, id, true); }

        private static Layer Find(Layer layer, Layer father, int id, bool wantFather)
        {
            if (layer.ID == id)
                return wantFather ? father : layer;
            foreach (Layer child in layer.childrenList)
            {
                Layer found = Find(child, layer, id, wantFather);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The drawn layers that no other drawn layer holds, in tree order.</summary>
        public List<Layer> GetMainVisibleLayers()
        {
            List<Layer> result = new List<Layer>();
            CollectVisible(root, result);
            return result;
        }

        private static void CollectVisible(Layer layer, List<Layer> result)
        {
            foreach (Layer child in layer.childrenList)
            {
                if (child.IsVisible())
                    result.Add(child);
                else
                    CollectVisible(child, result);
            }
        }

        public List<int> GetColorString() { return colorString; }

        /// <summary>The first colour of the colour string as RRGGBB hex; "" when it has none.</summary>
        public string GetTestingColorString()
        {
            return colorString.Count == 0 ? "" : colorString[0].ToString("X6");
        }

        public Bitmap GetSnapshot() { return null; }

        public Shell CloneShell() { return General.DeepCopy(this); }

        public string GetInformationValue(string key)
        {
            string value;
            return information.TryGetValue(key, out value) ? value : "";
        }

        public void SetInformationValue(string key, string value) { information[key] = value; }

        /// <summary>
        /// Applies one edit of the property grid. The tag is "&lt;layer ID&gt;.&lt;path&gt;": layer 0's
        /// name, baseCaliber, shellType and description are the shell's; other paths reach into the
        /// layer's fields, "customValues&lt;i&gt;" being element i. Combos of names give an index.
        /// A path that names no field changes nothing.
        /// </summary>
        public void UpdateValue(string tag, object value, EffectLibrary library, ParticleManager manager, string[] soundFiles)
        {
            int dot = tag.IndexOf('.');
            int id = General.ToInt32(tag.Substring(0, dot));
            string path = tag.Substring(dot + 1);
            if (id == 0)
            {
                switch (path)
                {
                    case "name": Name = Convert.ToString(value); return;
                    case "baseCaliber": BaseCaliber = Convert.ToDouble(value); return;
                    case "shellType": ShellType = Convert.ToInt32(value); return;
                    case "description": Description = Convert.ToString(value); return;
                }
            }
            Layer layer = GetLayer(id);
            if (layer == null)
                return;
            switch (path)
            {
                case "behaviorName":
                    BehaviorLayer behaviorLayer = (BehaviorLayer)layer;
                    behaviorLayer.behaviorName = manager.GetBehaviorName(Convert.ToInt32(value));
                    int[] customValues = behaviorLayer.customValues;
                    Array.Resize(ref customValues, General.ToInt32(manager.GetBehaviorInformationValue(behaviorLayer.behaviorName, "ParamCount")));
                    behaviorLayer.customValues = customValues;
                    return;
                case "particleName":
                    int index = Convert.ToInt32(value);
                    value = index >= 10000 ? library.get_CustomParticles(index - 10000).name : manager.GetParticleName(index);
                    break;
                case "effectName":
                case "patternName":
                    value = library.ShellLibrary.GetShell(Convert.ToInt32(value)).Name;
                    break;
                case "filename":
                    value = soundFiles[Convert.ToInt32(value)];
                    break;
            }
            SetPath(layer, path.Split('.'), 0, value);
        }

        private static void SetPath(object target, string[] parts, int part, object value)
        {
            string name = parts[part].TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            FieldInfo field = target.GetType().GetField(name);
            if (field == null)
                return;
            if (part < parts.Length - 1)
            {
                SetPath(field.GetValue(target), parts, part + 1, value);
            }
            else if (name.Length < parts[part].Length && field.FieldType.IsArray)
            {
                Array array = (Array)field.GetValue(target);
                array.SetValue(ConvertTo(value, field.FieldType.GetElementType()), int.Parse(parts[part].Substring(name.Length)));
            }
            else
            {
                field.SetValue(target, ConvertTo(value, field.FieldType));
            }
        }

        private static object ConvertTo(object value, Type type)
        {
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt32(value));
            return Convert.ChangeType(value, type);
        }
    }

    public class ShellLibrary
    {
        private readonly List<Shell> shells = new List<Shell>();

        public int GetShellCount() { return shells.Count; }
        public Shell GetShell(int index) { return shells[index]; }
        public Shell GetShell(string name) { return shells.FirstOrDefault(s => s.Name == name); }
        public void AddShell(Shell shell) { shells.Add(shell); }
    }

    /// <summary>A particle mix: a name and the sprays it is made of.</summary>
    public class CustomParticle
    {
        public string name = "";
        public ArrayList sprays = new ArrayList();

        public CustomParticle Clone() { return General.DeepCopy(this); }
    }

    public class EffectLibrary
    {
        public ShellLibrary ShellLibrary = new ShellLibrary();
        public List<CustomParticle> customParticles = new List<CustomParticle>();
        private readonly Dictionary<string, string> userInformation = new Dictionary<string, string>();

        public int CustomParticleCount { get { return customParticles.Count; } }
        public CustomParticle get_CustomParticles(int index) { return customParticles[index]; }
        public CustomParticle get_CustomParticles(string name) { return customParticles.FirstOrDefault(p => p.name == name); }

        public string GetUserInformation(string key)
        {
            string value;
            return userInformation.TryGetValue(key, out value) ? value : "";
        }

        public void SetUserInformation(string key, string value) { userInformation[key] = value; }
    }

    public class Particle
    {
        public string name;
        public int colorsUsed;
        public bool customData;
    }

    /// <summary>A behaviour: its name and information values such as "ParamCount", "Param1", ...</summary>
    public class Behavior
    {
        public string name;
        public Dictionary<string, string> information = new Dictionary<string, string>();
    }

    public class ParticleManager
    {
        public List<Particle> particles = new List<Particle>();
        public List<Behavior> behaviors = new List<Behavior>();
        public List<string> sprays = new List<string>();

        public int GetParticleCount() { return particles.Count; }
        public string GetParticleName(int index) { return particles[index].name; }
        public int SearchParticle(string name) { return particles.FindIndex(p => p.name == name); }
        public int GetParticleColorsUsed(string name) { return particles[SearchParticle(name)].colorsUsed; }
        public bool HaveParticleCustomData(string name) { return particles[SearchParticle(name)].customData; }

        public int GetBehaviorCount() { return behaviors.Count; }
        public string GetBehaviorName(int index) { return behaviors[index].name; }
        public int SearchBehavior(string name) { return behaviors.FindIndex(b => b.name == name); }

        public string GetBehaviorInformationValue(string name, string key)
        {
            string value = null;
            int index = SearchBehavior(name);
            if (index >= 0)
                behaviors[index].information.TryGetValue(key, out value);
            return value ?? "";
        }

        public int GetSprayCount() { return sprays.Count; }
        public string GetSprayName(int index) { return sprays[index]; }
        public int SearchSpray(string name) { return sprays.IndexOf(name); }
    }

    /// <summary>Stands in for the particle renderer: every particle gives a blank bitmap of the asked size.</summary>
    public class SnapshotManager
    {
        private readonly int width, height;

        public SnapshotManager(string particleLibraryPath, EffectLibrary library, int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Bitmap CreateBitmapFromParticle(string particleName, float time) { return new Bitmap(width, height); }

        public void Deinitialize() { }
    }
}
