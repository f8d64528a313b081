/*
 * Walks an effect's layer tree in several ways: tallying the components it uses, mirroring it into
 * an UltraTree view, resolving inherited color indices and collecting which nested effects refer
 * to which. Each tree walk recurses depth-first through childrenList, casting every child to
 * Layer. The name helpers append numbered suffixes until a library lookup returns null, and
 * CreateLayerParticle copies the current particle settings held in ToolFunctions static fields.
 * The color helpers look an index up in the shell's color string and return 0 when it is out of
 * range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VSDSupport;
using Infragistics.Win.UltraWinTree;

namespace FX_Generator_Components
{
    /// <summary>
    /// Records one referenced effect name and every place it is used; sourceLayers and
    /// sourceEffects are filled together, so entry i of each pairs a layer ID with the name of the
    /// effect that holds it.
    /// </summary>
    public class ShellLayerReference
    {
        public string effectName;
        public List<int> sourceLayers;
        public List<string> sourceEffects;

        public ShellLayerReference()
        {
            effectName = "";
            sourceLayers = new List<int>();
            sourceEffects = new List<string>();
        }
    }

    public class ShellFunctions
    {
        /// <summary>
        /// Adds the given layer and, recursively, all its descendants to a running tally keyed by
        /// name and category. Most layer types count as 1, while shell and star layers add their
        /// effectCount or particleCount, so a star layer with 12 particles adds 12 to its entry. A
        /// layer of a type not matched below keeps an empty name and category.
        /// </summary>
        public static void SearchComponents(List<ComponentInfo> list, Layer layer)
        {
            string componentName = "";
            string category = "";
            int count = 1;
            if (layer.type == (int)LAYER_TYPE.BEHAVIOR_LAYER)
            {
                BehaviorLayer behaviorLayer = (BehaviorLayer)layer;
                componentName = behaviorLayer.behaviorName;
                category = "Behavior";
            }
            if (layer.type == (int)LAYER_TYPE.DELAY_LAYER)
            {
                DelayLayer delayLayer = (DelayLayer)layer;
                componentName = delayLayer.name;
                category = "Delay";
            }
            if (layer.type == (int)LAYER_TYPE.MAGNET_LAYER)
            {
                MagnetLayer magnetLayer = (MagnetLayer)layer;
                componentName = magnetLayer.name;
                category = "Magnet";
            }
            if (layer.type == (int)LAYER_TYPE.PATTERN_LAYER)
            {
                PatternLayer patternLayer = (PatternLayer)layer;
                componentName = patternLayer.patternName;
                category = "Pattern";
            }
            if (layer.type == (int)LAYER_TYPE.PLANE_LAYER)
            {
                PlaneLayer planeLayer = (PlaneLayer)layer;
                componentName = planeLayer.name;
                category = "Plane";
            }
            if (layer.type == (int)LAYER_TYPE.REPEAT_LAYER)
            {
                RepeatLayer repeatLayer = (RepeatLayer)layer;
                componentName = repeatLayer.name;
                category = "Repeat";
            }
            if (layer.type == (int)LAYER_TYPE.SHELL_LAYER)
            {
                ShellLayer shellLayer = (ShellLayer)layer;
                componentName = shellLayer.effectName;
                category = "Shell";
                count = (int)shellLayer.effectCount;
            }
            if (layer.type == (int)LAYER_TYPE.SOUND_LAYER)
            {
                SoundLayer soundLayer = (SoundLayer)layer;
                componentName = soundLayer.filename;
                category = "Sound";
            }
            if (layer.type == (int)LAYER_TYPE.SPHERE_LAYER)
            {
                SphereLayer sphereLayer = (SphereLayer)layer;
                componentName = sphereLayer.name;
                category = "Sphere";
            }
            if (layer.type == (int)LAYER_TYPE.STAR_LAYER)
            {
                StarLayer starLayer = (StarLayer)layer;
                componentName = starLayer.particleName;
                category = "Star";
                count = (int)starLayer.particleCount;
            }

            // A matching entry gains the count and this layer's name; otherwise a new entry is
            // created unless the layer is undefined.
            bool foundComponent = false;
            for (int i = 0; i < list.Count; i++)
            {
                ComponentInfo componentInfo = list[i];
                if (componentInfo.componentName.Equals(componentName) &&
                    componentInfo.category.Equals(category))
                {
                    componentInfo.count += count; //There are multiple children in the same layer
                    componentInfo.nameLayer.Add(layer.name);
                    foundComponent = true;
                }
            }
            if ((foundComponent == false) && (layer.type != (int)LAYER_TYPE.UNDEFINED_LAYER))
            {
                ComponentInfo newComponent = new ComponentInfo();
                newComponent.category = category;
                newComponent.componentName = componentName;
                newComponent.count = count;
                newComponent.nameLayer.Add(layer.name);
                list.Add(newComponent);
            }

            // Children are tallied after their parent, so new entries appear in the order of a
            // depth-first walk.
            for (int i = 0; i < layer.childrenList.Count; i++)
            {
                SearchComponents(list, (Layer)layer.childrenList[i]);
            }
        }



        /// <summary>
        /// Appends one tree node per child layer, keyed by the layer ID as a string and captioned
        /// with its name, then recurses so the view mirrors the whole subtree with every level
        /// expanded.
        /// </summary>
        public static void ShowChildren(Layer node, UltraTreeNode treeNode)
        {
            treeNode.Expanded = true;
            for (int i = 0; i < node.childrenList.Count; i++)
            {
                Layer child = (Layer)node.childrenList[i];
                UltraTreeNode childTreeNode = treeNode.Nodes.Add(child.ID.ToString(), child.name);
                // The image number picks the icon for the layer type; types with no case here,
                // such as magnet layers, are added with no image set.
                switch ((LAYER_TYPE)child.type)
                {
                    case LAYER_TYPE.BEHAVIOR_LAYER:
                        childTreeNode.Override.NodeAppearance.Image = 0;
                        break;
                    case LAYER_TYPE.DELAY_LAYER:
                        childTreeNode.Override.NodeAppearance.Image = 1;
                        break;
                    case LAYER_TYPE.PATTERN_LAYER:
                        childTreeNode.Override.NodeAppearance.Image = 2;
                        break;
                    case LAYER_TYPE.REPEAT_LAYER:
                        childTreeNode.Override.NodeAppearance.Image = 3;
                        break;
                    case LAYER_TYPE.SHELL_LAYER:
                        childTreeNode.Override.NodeAppearance.Image = 4;
                        break;
                    case LAYER_TYPE.SOUND_LAYER:
                        childTreeNode.Override.NodeAppearance.Image = 5;
                        break;
                    case LAYER_TYPE.STAR_LAYER:
                        childTreeNode.Override.NodeAppearance.Image = 6;
                        break;
                    case LAYER_TYPE.SPHERE_LAYER:
                        childTreeNode.Override.NodeAppearance.Image = 7;
                        break;
                    case LAYER_TYPE.PLANE_LAYER:
                        childTreeNode.Override.NodeAppearance.Image = 8;
                        break;
                }
                ShowChildren(child, childTreeNode);
            }
        }




        /// <summary>
        /// Returns startName if no shell has that name; otherwise tries "startName - 1", "startName
        /// - 2" and so on until GetShell finds none. Example: if "Burst" and "Burst - 1" exist, the
        /// result is "Burst - 2".
        /// </summary>
        public static string ChooseUniqueEffectName(EffectLibrary library, string startName)
        {
            string name = startName;
            for (int i = 0; i < library.ShellLibrary.GetShellCount(); i++)
            {
                Shell shell = library.ShellLibrary.GetShell(i);
                if (shell.Name.Equals(startName))
                {
                    int k = 1;
                    for (; ; )
                    {
                        name = startName + " - " + k.ToString();
                        if (library.ShellLibrary.GetShell(name) == null)
                            break;
                        k++;
                    }
                    break;
                }
            }
            return name;
        }



        /// <summary>
        /// Same numbering scheme as ChooseUniqueEffectName, checked against the library's custom
        /// particles instead of its shells.
        /// </summary>
        public static string ChooseUniqueParticleName(EffectLibrary library, string startName)
        {
            string name = startName;
            for (int i = 0; i < library.CustomParticleCount; i++)
            {
                CustomParticle particle = library.get_CustomParticles(i);
                if (particle.name.Equals(startName))
                {
                    int k = 1;
                    for (; ; )
                    {
                        name = startName + " - " + k.ToString();
                        if (library.get_CustomParticles(name) == null)
                            break;
                        k++;
                    }
                    break;
                }
            }
            return name;
        }

        /// <summary>
        /// Builds a particle at the given position from the current particle settings in
        /// ToolFunctions static fields; the 16 palette entries are copied one by one, so later
        /// changes to ToolFunctions.particleColors do not reach this particle.
        /// </summary>
        public static LayerParticle CreateLayerParticle(float x, float y, float z)
        {
            LayerParticle layerParticle = new LayerParticle();
            layerParticle.colorIndex = ToolFunctions.colorIndex;
            layerParticle.duration = ToolFunctions.duration;
            layerParticle.particleName = ToolFunctions.particleName;
            layerParticle.size = ToolFunctions.particleSize;
            layerParticle.tailLength = ToolFunctions.tailLength;
            for (int i = 0; i < 16; i++)
            {
                layerParticle.colors[i] = ToolFunctions.particleColors[i];
            }
            layerParticle.x = x;
            layerParticle.y = y;
            layerParticle.z = z;

            return layerParticle;
        }


        /// <summary>
        /// Returns the effective color with its lowest and third bytes swapped and anything above
        /// 24 bits dropped, so 0x112233 becomes 0x332211; an index past the end of the color string
        /// gives 0.
        /// </summary>
        public static int GetEffectiveColorInverted(Shell shell, Layer layer)
        {
            int index = GetEffectiveColorIndex(shell, layer);
            List<int> colorString = shell.GetColorString();
            if (index < colorString.Count)
            {
                int inverted = (colorString[index] >> 16) & 0xFF;
                inverted += (colorString[index]) & 0xFF00;
                inverted += (colorString[index] & 0xFF) << 16;
                return inverted;
            }
            else
                return 0;
        }


        public static int GetEffectiveColor(Shell shell, Layer layer)
        {
            int index = GetEffectiveColorIndex(shell, layer);
            List<int> colorString = shell.GetColorString();
            if (index < colorString.Count)
                return colorString[index];
            else
                return 0;
        }

        /// <summary>
        /// Sums colorIndex over the star and shell layers on the path from this layer up to, but
        /// not counting, the layer with ID 0. Other layer types add nothing and pass on their
        /// parent's value. Example: a star layer with index 2 under a top-level shell layer with
        /// index 3 gives 3 + 2 = 5.
        /// </summary>
        public static int GetEffectiveColorIndex(Shell shell, Layer layer)
        {
            Layer father = shell.GetFatherLayer(layer.ID);

            // A father with ID 0 ends the recursion, so a top-level layer contributes only its own
            // index.
            if (father.ID == 0)
            {
                if (layer.type == (int)LAYER_TYPE.STAR_LAYER)
                {
                    StarLayer starLayer = (StarLayer)layer;
                    return starLayer.colorIndex;
                }
                if (layer.type == (int)LAYER_TYPE.SHELL_LAYER)
                {
                    ShellLayer shellLayer = (ShellLayer)layer;
                    return shellLayer.colorIndex;
                }
                return 0;
            }
            int fatherIndex = GetEffectiveColorIndex(shell, father);

            if (layer.type == (int)LAYER_TYPE.STAR_LAYER)
            {
                StarLayer starLayer = (StarLayer)layer;
                return starLayer.colorIndex + fatherIndex;
            }
            if (layer.type == (int)LAYER_TYPE.SHELL_LAYER)
            {
                ShellLayer shellLayer = (ShellLayer)layer;
                return shellLayer.colorIndex + fatherIndex;
            }
            return fatherIndex;

        }

        /// <summary>
        /// Reads time as whole seconds times 100 plus a remainder in thirtieths of a second,
        /// truncating the second part: 215 gives 2000 + 15000/30 = 2500 milliseconds, and 229 gives
        /// 2000 + 966 = 2966.
        /// </summary>
        public static int ConvertTimeToMilliseconds(int time)
        {
            return ((time / 100) * 1000) + (((time % 100) * 1000) / 30);
        }

        /// <summary>
        /// Returns the IDs of the main visible layers whose sphere size, truncated to int, equals
        /// that of the given layer, including that layer when it is among them; sizes 3.2 and 3.9
        /// both truncate to 3 and so match.
        /// </summary>
        public static List<int> GetLayerIDs(Shell shell, int layerID)
        {
            List<int> resultList = new List<int>();

            List<Layer> layers = shell.GetMainVisibleLayers();

            int currSize = (int)shell.GetLayer(layerID).GetSphereSize();

            for (int i = 0; i < layers.Count; i++)
            {
                int size = (int)layers[i].GetSphereSize();
                if (currSize == size)
                    resultList.Add(layers[i].ID);
            }

            return resultList;

        }

        /// <summary>
        /// Collects every shell layer under layer, grouped by the effect it refers to, and follows
        /// each newly seen effect into that effect's own layer tree, starting at its layer 0.
        /// </summary>
        public static void GetReferencedShells(List<ShellLayerReference> referencedShells, EffectLibrary library, string sourceEffectName, Layer layer)
        {

            if (layer.type == (int)LAYER_TYPE.SHELL_LAYER)
            {
                ShellLayer shellLayer = (ShellLayer)layer;
                ShellLayerReference slr = null;
                for (int i = 0; i < referencedShells.Count; i++)
                {
                    if (referencedShells[i].effectName.Equals(shellLayer.effectName))
                    {
                        slr = referencedShells[i];
                        break;
                    }
                }
                // The record is added before recursing, so an effect met again, even through a
                // chain that leads back to itself, only gains another source entry and is not
                // walked a second time.
                if (slr == null)
                {
                    slr = new ShellLayerReference();
                    slr.effectName = shellLayer.effectName;
                    slr.sourceLayers.Add(layer.ID);
                    slr.sourceEffects.Add(sourceEffectName);

                    referencedShells.Add(slr);
                    GetReferencedShells(referencedShells, library, shellLayer.effectName, library.ShellLibrary.GetShell(shellLayer.effectName).GetLayer(0));
                }
                else
                {
                    slr.sourceLayers.Add(layer.ID);
                    slr.sourceEffects.Add(sourceEffectName);
                }
            }
            // Children are visited with the same source name because they belong to the same
            // effect.
            for (int i = 0; i < layer.childrenList.Count; i++)
            {
                GetReferencedShells(referencedShells, library, sourceEffectName, (Layer)layer.childrenList[i]);
            }
        }
    }
}
