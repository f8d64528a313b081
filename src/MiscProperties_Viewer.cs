/*
 * A property-grid panel that displays the editable settings of effect shells, their layers,
 * particles, particle mixes and the particles placed on a layer, and writes every edit back. Each
 * Show method first fills the grid and gives each editable item a string Tag that encodes what the
 * item edits. propertyGrid_ValueChanged then reads that Tag and routes the new value to the right
 * place: a layer particle, the creation defaults kept in ToolFunctions, a particle mix in
 * effectsLibrary, or Shell.UpdateValue. After the change it calls the owner's delegates and
 * selects the layer in the tree. currentShell is set by ShowLayerProperties and read by the
 * handler, so a layer must be shown before its edits can be applied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VSDSupport;
using XtremePropertyGrid;

namespace FX_Generator_Components
{
    public partial class MiscProperties_Viewer : UserControl
    {
        /// <summary>
        /// Particle manager used to list behaviors, particles and sprays and to look them up by
        /// name or index. It is public and never assigned here, so the owner must set it before
        /// ShowLayerProperties, ShowParticleMixProperties or any edit that reaches it.
        /// </summary>
        public ParticleManager manager;
        /// <summary>
        /// Library of effects. It feeds the effect entries of the pattern and shell-layer combos
        /// and the particle mixes offered for star layers, and the handler looks up mixes by name
        /// in it. It is also the library passed to Shell.UpdateValue, so it must be set before any
        /// grid edit of a layer.
        /// </summary>
        public EffectLibrary effectsLibrary;
        /// <summary>
        /// Library of templates. It is read only while building the pattern combo, where its shell
        /// names are listed before those of effectsLibrary.
        /// </summary>
        public EffectLibrary templateLibrary;
        /// <summary>
        /// Shell whose layers are currently shown. ShowLayerProperties stores it, and the handler
        /// clones it, updates it and looks up layers in it. ShowLayerParticleProperties does not
        /// set it, so it relies on an earlier ShowLayerProperties call for the same shell.
        /// </summary>
        public Shell currentShell;
        /// <summary>
        /// Tree view of the effect. After a layer edit the handler calls SelectNode with the edited
        /// layer's ID, so the tree selection follows the grid.
        /// </summary>
        public EffectTreeStructure_Viewer treeStructure;
        /// <summary>
        /// Called after a layer or layer-particle edit with the shell name, the library that
        /// matches the shell's "category" information, the clone taken before the edit, and true.
        /// It is invoked without a null check, so it must be assigned before the grid can be
        /// edited.
        /// </summary>
        public Component_Delegates.PropertyChangeDelegate refreshEffect;
        /// <summary>
        /// Called instead of refreshEffect when the shell's own name item, tagged "0.name",
        /// changes. It receives the name from the pre-edit clone and the new name.
        /// </summary>
        public Component_Delegates.EffectNameChangeDelegate effectNameChange;
        
        /// <summary>
        /// Called after a mix is renamed. Its arguments are the old name, cut out of the item's
        /// tag, and the new name just written to the mix.
        /// </summary>
        public Component_Delegates.ParticleMixNameChangeDelegate particleMixNameChange;
        /// <summary>
        /// Called after one spray of a mix is replaced. Its arguments are the mix name and a clone
        /// of the mix taken before the replacement.
        /// </summary>
        public Component_Delegates.ParticleMixPropertyChangeDelegate particleMixPropertyChange;

        // Distributions that appear in the Effect Wizard
        public Distribution[] availableDistributions = 
        {
            new Distribution(0,      0,   360,180,SURFACE_TYPE.UNIT_SPHERE,CREATION_TYPE.CENTER_ROTATION), //Sphere
            new Distribution(180,    0,   180,180,SURFACE_TYPE.UNIT_SPHERE,CREATION_TYPE.CENTER_ROTATION), //HalfSphereLeft
            new Distribution(0,      0,   180,180,SURFACE_TYPE.UNIT_SPHERE,CREATION_TYPE.CENTER_ROTATION), //HalfSphereRight
            new Distribution(0,     90,   180,180,SURFACE_TYPE.UNIT_SPHERE,CREATION_TYPE.HORIZONTAL_ROTATION),  //HalfSphereTop
            new Distribution(0,    -90,   180,180,SURFACE_TYPE.UNIT_SPHERE,CREATION_TYPE.HORIZONTAL_ROTATION),  //HalfSphereBottom
            new Distribution(0,      0,   360,  0,SURFACE_TYPE.UNIT_CIRCLE,CREATION_TYPE.CENTER_ROTATION),      //HorizontalRing
            new Distribution(0,      0,     0,360,SURFACE_TYPE.UNIT_CIRCLE,CREATION_TYPE.CENTER_ROTATION),      //VerticalRing
            new Distribution(0,     90,    15, 15,SURFACE_TYPE.UNIT_CONE,CREATION_TYPE.CENTER_ROTATION),        //MineNarrow
            new Distribution(0,     90,    40, 40,SURFACE_TYPE.UNIT_CONE,CREATION_TYPE.CENTER_ROTATION),        //MineMedium
            new Distribution(0,     90,    60, 60,SURFACE_TYPE.UNIT_CONE,CREATION_TYPE.CENTER_ROTATION),        //MineWide
            new Distribution(0,     90,     1,  1,SURFACE_TYPE.UNIT_CIRCLE,CREATION_TYPE.WIDTH_BASED),          //Comet
        };

        /// <summary>
        /// The designer code creates the Properties container, so InitializeComponent must run
        /// before any line here touches Properties.propertyGrid. The remaining lines only set the
        /// toolbar and colors and attach the single ValueChanged handler, which receives every edit
        /// made in the grid.
        /// </summary>
        public MiscProperties_Viewer()
        {
            InitializeComponent();
            // The toolbar and colors belong to the grid inside the XPGContainer, which the
            // designer docks to fill the whole control.
            this.Properties.propertyGrid.ToolBarVisible = true;
            // General changes
            this.Properties.propertyGrid.LineColor = Color.FromArgb(64, 0, 128);
            // Category
            this.Properties.propertyGrid.ViewCategoryForeColor = Color.Yellow;
            // Normal item
            this.Properties.propertyGrid.ViewBackColor = Color.FromArgb(25, 25, 97);
            this.Properties.propertyGrid.ViewForeColor = Color.FromArgb(255, 128, 0);
            // Event
            this.Properties.propertyGrid.ValueChanged +=
            new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(propertyGrid_ValueChanged);
        }

        /// <summary>
        /// Maps a distribution to its position in availableDistributions, or to
        /// availableDistributions.Length when nothing matches. A preset matches when each of the
        /// four angles is within 1 inclusive of the stored value and both enum values are equal.
        /// The result is used directly as the value of the preset combo, so the order of the array
        /// must match the order of the "0" to "10" constraints added in ShowLayerProperties for
        /// both shell and star layers.
        /// </summary>
        public int GetDistributionPreset(double pan, double tilt, double swidth, double sheight, SURFACE_TYPE surfaceType, CREATION_TYPE creationType)
        {
            // The scan is linear and returns the first match. If two presets ever fell within the
            // tolerance of the same values, the earlier one would win.
            for (int i = 0; i < availableDistributions.Length; i++)
            {
                Distribution distribution = availableDistributions[i];

                // Example: a stored pan of 90.6 against a preset value of 90 gives 0.6, which
                // passes, while 91.5 gives 1.5, which fails. The Distribution fields surfaceType
                // and creationType are compared as ints, so the enum arguments are cast to match
                // them exactly, and the tolerance applies only to the four angles.
                if (Math.Abs(pan - distribution.alpha) <=1 && Math.Abs(tilt - distribution.beta) <= 1 &&
                        Math.Abs(swidth - distribution.width) <= 1 && Math.Abs(sheight - distribution.height) <= 1
                        && (int)surfaceType == distribution.surfaceType && (int)creationType == distribution.creationType)
                {
                    // Returns the array index, which equals the combo entry's string value after
                    // ToString, for example "7".
                    return i;
                }
            }

            // The "Custom" entry of the preset combo follows the presets; it is returned when no
            // preset matches.
            return availableDistributions.Length;
        }

        // If it changes something on the grid
        void propertyGrid_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            // The routing below depends on the edited item carrying a string tag built by one of
            // the Show methods. Tags are tested in this order: "layerParticle" prefix,
            // "creationProperties" prefix, "particleMix." prefix, and otherwise a layer path that
            // starts with a numeric layer ID. Layer paths begin with digits, so they never match
            // the first three prefixes.
            string tag = (string)((IPropertyGridItem)e.item).Tag;

            // If it changes a value from a LayerParticle, we'll use the "layerParticle" as identifier
            // layerParticle.<ID>.<index of the layerparticle>.<property name>
            if (tag.StartsWith("layerParticle"))
            {
                // Example: "layerParticle.4.2.size" splits into "layerParticle", "4", "2" and
                // "size", giving layer ID 4, particle index 2 and property "size".
                // RemoveEmptyEntries drops empty pieces left by doubled dots.
                string[] tagContent = tag.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                // General.ToInt32 turns the ID and index text from the tag back into numbers.
                // These are the same values ShowLayerParticleProperties wrote into the tag.
                int idLayer = General.ToInt32(tagContent[1]);
                int indexLayerParticle = General.ToInt32(tagContent[2]);
                
                // Gets the original state
                Layer layer = this.currentShell.GetLayer(idLayer);
                // Stays null unless the layer is a sphere or a plane layer, the two types whose
                // particles list is read here. For any other type the edit produces no change, no
                // refresh and no tree selection.
                VSDSupport.LayerParticle layerParticle = null;

                // These are two separate if statements rather than else-if, but a layer has one
                // type, so at most one of them assigns.
                if (layer.type == (int)Layer.LayerType.ltSphere)
                    layerParticle = ((SphereLayer)layer).particles[indexLayerParticle];
                if (layer.type == (int)Layer.LayerType.ltPlane)
                    layerParticle = ((PlaneLayer)layer).particles[indexLayerParticle];
                
                // Guards every step that follows, so an edit on a layer without particles changes
                // nothing.
                if (layerParticle != null)
                {
                    // The clone is taken before any field is written, so the state handed to
                    // refreshEffect is the state before the edit.
                    Shell originalState = this.currentShell.CloneShell();

                    // The property name is compared exactly against five names. A tag with any
                    // other name writes nothing, but refreshEffect and SelectNode still run.
                    if (tagContent[3].Equals("particleName"))
                        layerParticle.particleName = (string)((IPropertyGridItem)e.item).Value;
                    if (tagContent[3].Equals("size"))
                        layerParticle.size = (float)(double)((IPropertyGridItem)e.item).Value;
                    if (tagContent[3].Equals("tailLength"))
                        layerParticle.tailLength = (int)((IPropertyGridItem)e.item).Value;
                    if (tagContent[3].Equals("duration"))
                        layerParticle.duration = (int)((IPropertyGridItem)e.item).Value;
                    if (tagContent[3].Equals("colorIndex"))
                        layerParticle.colorIndex = (int)((IPropertyGridItem)e.item).Value;

                    // Layer-particle edits are refreshed against the library of the shell's
                    // category, as the other edits are.
                    this.refreshEffect(this.currentShell.Name, this.currentShell.GetInformationValue("category").Equals("template") ? ToolFunctions.templateLibrary : ToolFunctions.effectLibrary, originalState, true);
                    // Reselects the layer that owns the particle once the refresh has run, so the
                    // tree points back at that layer.
                    this.treeStructure.SelectNode(idLayer);
                }
            }
            // General effects creation properties, like colorIndex, duration, tailLight and particleSize
            else if (tag.StartsWith("creationProperties"))
            {
                // Creation properties only update the static defaults in ToolFunctions, which
                // ShowParticleProperties initialised. No shell is touched, so there is no clone,
                // no refresh and no tree selection in this branch.
                if (tag.Equals("creationProperties.colorIndex"))
                {
                    // Each tag is matched in full, so a tag with the right prefix and an unknown
                    // name is ignored.
                    ToolFunctions.colorIndex = (int)((IPropertyGridItem)e.item).Value;
                }
                else if (tag.Equals("creationProperties.duration"))
                {
                    ToolFunctions.duration = (int)((IPropertyGridItem)e.item).Value;
                }
                else if (tag.Equals("creationProperties.tailLength"))
                {
                    ToolFunctions.tailLength = (int)((IPropertyGridItem)e.item).Value;
                }
                else if (tag.Equals("creationProperties.particleSize"))
                {
                    // The particle size default is stored as an int, matching the number item that
                    // ShowParticleProperties creates for it.
                    ToolFunctions.particleSize = (int)((IPropertyGridItem)e.item).Value;
                }

            }
            // If it changes a particle mix
            else if (tag.StartsWith("particleMix."))
            {
                // Change the name
                if (tag.EndsWith(".name"))
                {
                    // Example: "particleMix.Red.name" becomes "Red.name" after the 12-character
                    // prefix is removed, then "Red" after the 5-character ".name" suffix is
                    // removed. Because only the prefix and suffix are cut, a mix name that
                    // contains dots stays whole. Spray tags end in a digit, so EndsWith(".name")
                    // selects only the name item.
                    string nameOld = tag.Substring(12);
                    nameOld = nameOld.Substring(0, nameOld.Length - 5);

                    // The mix is found by the name it had when the grid was built, which is the
                    // name stored in the tag, and it is renamed in place.
                    CustomParticle particle = this.effectsLibrary.get_CustomParticles(nameOld);
                    particle.name = (string)((IPropertyGridItem)e.item).Value;

                    // The owner learns about the rename only after the mix object already carries
                    // the new name.
                    this.particleMixNameChange(nameOld, particle.name);
                }
                else // Change one of the used particles
                {
                    // After the 12-character "particleMix." prefix the rest is
                    // "<mixName>.<sprayIndex>". The index is taken after the last dot, so a mix
                    // name may itself contain dots.
                    string tagContent = tag.Substring(12);
                    // Example: "particleMix.Blue.Mix.3" becomes "Blue.Mix.3", which yields spray
                    // index 3 and mix name "Blue.Mix".
                    int indexSpray = General.ToInt32(tagContent.Substring(tagContent.LastIndexOf(".") + 1));
                    tagContent = tagContent.Substring(0, tagContent.LastIndexOf("."));

                    // Looks up the mix in effectsLibrary by the name taken from the tag.
                    CustomParticle particle = this.effectsLibrary.get_CustomParticles(tagContent);
                    // The clone is taken before the spray is replaced, so
                    // particleMixPropertyChange receives the previous contents of the mix.
                    CustomParticle clone = particle.Clone();

                    // The combo value is the spray position j used when ShowParticleMixProperties
                    // added the constraints, so GetSprayName turns it back into the spray name
                    // that is stored in the mix.
                    particle.sprays[indexSpray] = this.manager.GetSprayName((int)((IPropertyGridItem)e.item).Value);
                    
                    // Notifies the owner with the mix name and the pre-edit clone.
                    this.particleMixPropertyChange(tagContent, clone);
                }
            }
            else
            {
                // Save the old state of the effect or the template on memory, to insert it on the undo queue
                Shell originalState = this.currentShell.CloneShell();

                // General change value, the tag is the path to reach the property on the object oriented representation
                this.currentShell.UpdateValue(tag, ((IPropertyGridItem)e.item).Value, this.effectsLibrary, this.manager, ToolFunctions.soundFiles);

                // Special case: If it updates the pre-set distribution
                if (tag.EndsWith(".presetsDistribution"))
                {
                    // The preset combo's constraints carry string data "0" to "11", so the value
                    // goes through ToString before it is parsed. "11" is the Custom entry, and it
                    // fails the bounds check below.
                    int indexDistribution = General.ToInt32(((IPropertyGridItem)e.item).Value.ToString());

                    // Removes the 20-character ".presetsDistribution" suffix. Example:
                    // "12.presetsDistribution" becomes "12", which is the layer ID.
                    string idLayerText = tag.Substring(0, tag.Length - 20);
                    int idLayer = General.ToInt32(idLayerText);
                    // Looks up the layer by that ID in the shell the grid is showing.
                    Layer layer = this.currentShell.GetLayer(idLayer);

                    // Preset choices are applied only to star layers; "Custom" (11) is no preset
                    // and keeps the layer's own values.
                    if (layer.type == (int)Layer.LayerType.ltStars && indexDistribution < availableDistributions.Length)
                    {
                        // The cast is safe because the layer type was checked just above.
                        StarLayer layerStar = (StarLayer)layer;
                        // All six preset fields are copied one by one into the layer's own
                        // distribution, so later edits to the layer do not alter the entry in
                        // availableDistributions. Opening, opening variation and accuracy are not
                        // part of a preset and keep their values.
                        layerStar.distribution.alpha = availableDistributions[indexDistribution].alpha;
                        layerStar.distribution.beta = availableDistributions[indexDistribution].beta;
                        layerStar.distribution.creationType = availableDistributions[indexDistribution].creationType;
                        layerStar.distribution.height = availableDistributions[indexDistribution].height;
                        layerStar.distribution.surfaceType = availableDistributions[indexDistribution].surfaceType;
                        layerStar.distribution.width = availableDistributions[indexDistribution].width;
                        // Reloads the properties
                        this.Clear_MiscProperties();
                        // Passing currentShell keeps it as the shell being shown, and false
                        // rebuilds the single-layer view with its Layer Settings category.
                        this.ShowLayerProperties(layer, this.currentShell, false);

                        // Sends the edited shell to the owner with the clone taken before
                        // UpdateValue ran.
                        this.refreshEffect(this.currentShell.Name, this.currentShell.GetInformationValue("category").Equals("template") ? ToolFunctions.templateLibrary : ToolFunctions.effectLibrary, originalState, true);
                    }
                }

                // Gets the information about changing the shell name. If it changed the name, we have to update
                // the treeview structure of the effects and templates list, to refresh the name
                if (tag.Equals("0.name"))
                {
                    // originalState was cloned before UpdateValue, so its Name is the old shell
                    // name and currentShell.Name is the new one. In this branch refreshEffect is
                    // not called.
                    this.effectNameChange(originalState.Name, this.currentShell.Name);
                }
                else if (this.currentShell.GetInformationValue("category").Equals("template"))
                {
                    // Shells whose "category" information equals "template" are refreshed against
                    // the template library.
                    this.refreshEffect(this.currentShell.Name, ToolFunctions.templateLibrary, originalState, true);
                }
                else
                {
                    // Every other shell, whatever its category value, is refreshed against the
                    // effect library.
                    this.refreshEffect(this.currentShell.Name, ToolFunctions.effectLibrary, originalState, true);
                }

                // Special case: if it changes the layerbehavior name, on the shell the change was made
                // but the behavior properties need to reflect these changes except the custom values,
                // which need to show valid information for the new behavior name
                if (tag.EndsWith("behaviorName"))
                {
                    // Example: "7.behaviorName" gives the text before the first dot, "7", so the
                    // behavior layer has ID 7.
                    int indexLayer = General.ToInt32(tag.Substring(0,tag.IndexOf(".")));
                    // The tag ending in behaviorName is built only for behavior layers in
                    // ShowLayerProperties, so the cast matches the layer type.
                    BehaviorLayer behaviorLayer = (BehaviorLayer)this.currentShell.GetLayer(indexLayer);

                    ((IPropertyGridItems)((IPropertyGridItem)e.item).Childs).Clear();
                    // A different behavior can have a different ParamCount, so the old children of
                    // the behavior combo are removed and rebuilt: first the activation time, then
                    // one number item per parameter.
                    XtremePropertyGrid.PropertyGridItem gActivationTime = ((IPropertyGridItem)e.item).AddChildItem(PropertyItemType.PropertyItemNumber,ToolFunctions.GetResourceMessage("MainForm_Properties_ActivationTime"),behaviorLayer.activationTime);
                    gActivationTime.Tag = behaviorLayer.ID.ToString() + ".activationTime";
                    // ParamCount comes back as text and is parsed. Parameter names are looked up
                    // with 1-based keys Param1 to ParamN, while customValues is read with 0-based
                    // indices.
                    int numbParams = General.ToInt32(this.manager.GetBehaviorInformationValue(behaviorLayer.behaviorName, "ParamCount"));

                    for (int i = 0; i < numbParams; i++)
                    {
                        // Example: with ParamCount 2 the items are labelled with the names stored
                        // under Param1 and Param2 and show customValues[0] and customValues[1].
                        string paramName = this.manager.GetBehaviorInformationValue(behaviorLayer.behaviorName, "Param" + (i + 1).ToString());
                        XtremePropertyGrid.PropertyGridItem gCustomValue = ((IPropertyGridItem)e.item).AddChildItem(PropertyItemType.PropertyItemNumber,paramName,behaviorLayer.customValues[i]);
                        // Example tag for layer ID 5 and i = 2: "5.customValues2". There is no dot
                        // before the index, unlike the other property paths.
                        gCustomValue.Tag = behaviorLayer.ID.ToString() + ".customValues" + i.ToString();
                    }
                    // Returning here skips the tree selection below.
                    return;
                }

                // Gets the information to refresh the tree: the layer ID is the text before the
                // first dot of the tag
                string idLayerT1 = tag.Substring(0, tag.IndexOf("."));
                // Example: "12.distribution.alpha" gives "12", so layer 12 is selected. The
                // shell's own items use "0.", so they resolve to GetLayer(0).
                int idLayerT = General.ToInt32(idLayerT1);
                Layer layerT = this.currentShell.GetLayer(idLayerT);

                // Selects by the ID of the layer that was found, which keeps the tree in step with
                // the grid after the edit.
                treeStructure.SelectNode(layerT.ID);
            }
        }

        /// <summary>
        /// Removes every category from the grid. ShowLayerProperties adds categories without
        /// clearing, so callers must run this first or the new categories are added after the old
        /// ones.
        /// </summary>
        public void Clear_MiscProperties()
        {
            ((IPropertyGridItems)this.Properties.propertyGrid.Categories).Clear();
        }

        // Function used to show information about layers
        public void ShowLayerProperties(Layer nodeLayer, Shell shell, bool recursive)
         {
            // Adds items to the grid without clearing it first. When recursive is false, each
            // section becomes a top-level category and a Layer Settings category with the name is
            // added. When recursive is true, each layer gets a category titled with its name, its
            // sections are nested inside it, and its children are shown after it. CategorieGeneric
            // holds that per-layer category; it stays null when recursive is false and for the
            // shell node.
            PropertyGridItem CategorieGeneric = null;

            // Stored so that propertyGrid_ValueChanged applies later edits to this shell.
            this.currentShell = shell;

            // If the layer is required by itself, and not for one from shell
            if(nodeLayer.type != (int)Layer.LayerType.ltShell)
            {
                // The shell itself is excluded from the branch above, and it gets its own category
                // in the switch instead.
                if (!recursive)
                {
                    // Layer Settings
                    XtremePropertyGrid.PropertyGridItem cGeneral = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_LayerSettings"));
                    cGeneral.Expanded = true;
                    cGeneral.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_LayerSettings_Description");
                    XtremePropertyGrid.PropertyGridItem gName = cGeneral.AddChildItem(PropertyItemType.PropertyItemString, ToolFunctions.GetResourceMessage("MainForm_Properties_LayerName"), nodeLayer.name);
                    // Example tag for layer ID 3: "3.name". The handler passes it to
                    // Shell.UpdateValue and then selects layer 3.
                    gName.Tag = nodeLayer.ID.ToString() + ".name";
                    gName.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_LayerName_Description");
                }
                else
                {
                    // In recursive mode the layer's name is the category header, and no separate
                    // name item is shown.
                    CategorieGeneric = this.Properties.propertyGrid.AddCategory(nodeLayer.name);
                    CategorieGeneric.Expanded = true;
                }
            }
            
            // Depending of the node
            switch (nodeLayer.type)
            {
                // Behavior layer: a combo of every behavior known to the manager, with the
                // behavior's activation time and parameters nested under the combo.
                case (int)Layer.LayerType.ltBehavior:
                    {
                        BehaviorLayer layerBehavior = (BehaviorLayer)nodeLayer;
                        // LayerBehavior properties
                        XtremePropertyGrid.PropertyGridItem categoryBehavior = null;

                        if (!recursive)
                        {
                            categoryBehavior = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_BehaviorProperties"));
                        }
                        else
                        {
                            // Nested sections are added as category items under the layer's own
                            // category, with a placeholder value of 0.
                            categoryBehavior = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_BehaviorProperties"), 0);
                        }
                        categoryBehavior.Expanded = true;
                        categoryBehavior.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_BehaviorProperties_Description");
                        
                        XtremePropertyGrid.PropertyGridItem opBehavior = categoryBehavior.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_Behavior"), "");
                        // The behaviorName suffix is what makes the handler rebuild this combo's
                        // children after a change.
                        opBehavior.Tag = layerBehavior.ID.ToString() + ".behaviorName";
                        opBehavior.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_Behavior_Description");
                        opBehavior.Expanded = true;
                        for (int i = 0; i < manager.GetBehaviorCount(); i++)
                        {
                            // The combo's values are behavior indices 0 to GetBehaviorCount()-1,
                            // in the order the manager lists them.
                            opBehavior.Constraints.Add(manager.GetBehaviorName(i), i);
                        }
                        // Selects the current behavior by the index the manager returns for its
                        // name.
                        opBehavior.Value = manager.SearchBehavior(layerBehavior.behaviorName);

                        // The activation time and parameters are children of the combo item, not
                        // of the category. These are the children the handler clears and rebuilds
                        // when the behavior changes.
                        XtremePropertyGrid.PropertyGridItem gActivationTime = opBehavior.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_ActivationTime"), layerBehavior.activationTime);
                        gActivationTime.Tag = layerBehavior.ID.ToString() + ".activationTime";
                        gActivationTime.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ActivationTime_Description");

                        // ParamCount is read as text and parsed. The loop reads customValues[0] to
                        // customValues[n-1], so the layer must hold at least that many values.
                        int numbParams = General.ToInt32(manager.GetBehaviorInformationValue(layerBehavior.behaviorName, "ParamCount"));
                        for (int i = 0; i < numbParams; i++)
                        {
                            string paramName = manager.GetBehaviorInformationValue(layerBehavior.behaviorName,"Param" + (i+1).ToString());
                            XtremePropertyGrid.PropertyGridItem gCustomValue = opBehavior.AddChildItem(PropertyItemType.PropertyItemNumber,paramName,layerBehavior.customValues[i]);
                            // Same tag format as the handler's rebuild, for example
                            // "5.customValues0".
                            gCustomValue.Tag = layerBehavior.ID.ToString() + ".customValues" + i.ToString();
                        }
                        break;
                    }
                // Delay layer: a duration and a flag for SD-driven duration, both edited through
                // Shell.UpdateValue.
                case (int)Layer.LayerType.ltDelay:
                    {
                        DelayLayer layerDelay = (DelayLayer)nodeLayer;
                        // LayerDelay properties
                        XtremePropertyGrid.PropertyGridItem category = null;

                        if (!recursive)
                        {
                            category = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_DelayProperties"));
                        }
                        else
                        {
                            category = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_DelayProperties"), 0);
                        }
                        category.Expanded = true;
                        category.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_DelayProperties_Description");

                        XtremePropertyGrid.PropertyGridItem gDuration = category.AddChildItem(PropertyItemType.PropertyItemNumber,ToolFunctions.GetResourceMessage("MainForm_Properties_Duration"),layerDelay.duration);
                        gDuration.Tag = layerDelay.ID.ToString() + ".duration";
                        gDuration.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_Duration_Description");

                        // A bool item, tagged so that UpdateValue writes the layer's SDDuration.
                        XtremePropertyGrid.PropertyGridItem gSDDuration = category.AddChildItem(PropertyItemType.PropertyItemBool,ToolFunctions.GetResourceMessage("MainForm_Properties_DelayTimeSDDriven"),layerDelay.SDDuration);
                        gSDDuration.Tag = layerDelay.ID.ToString() + ".SDDuration";
                        gSDDuration.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_DelayTimeSDDriven_Description");
                        break;
                    }
                // Pattern layer: the inner effect combo, caliber, particle duration, pan, tilt and
                // height.
                case (int)Layer.LayerType.ltPattern:
                    {
                        PatternLayer layerPattern = (PatternLayer)nodeLayer;
                        // LayerPattern properties
                        XtremePropertyGrid.PropertyGridItem category = null;

                        if (!recursive)
                        {
                            category = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_PatternProperties"));
                        }
                        else
                        {
                            category = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_PatternProperties"), 0);
                        }
                        category.Expanded = true;
                        category.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PatternProperties_Description");

                        // Pattern name
                        XtremePropertyGrid.PropertyGridItem patternName = category.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_InternalEffectName"),"");
                        patternName.Tag = layerPattern.ID.ToString() + ".patternName";
                        patternName.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_InternalEffectName_Description");

                        // indexValue keeps counting across both loops, so the combo value is a
                        // position in one list of templates followed by effects. indexValueList
                        // records the position of the pattern's current name.
                        int indexValueList = 0;
                        int indexValue = 0;
                        // Templates shells
                        for (int i = 0; i < this.templateLibrary.ShellLibrary.GetShellCount(); i++)
                        {
                            // Example: with three templates and two effects, the templates take
                            // values 0 to 2 and the second effect takes value 4.
                            patternName.Constraints.Add(this.templateLibrary.ShellLibrary.GetShell(i).Name, indexValue);

                            // A later match overwrites an earlier one, so if a name exists in both
                            // libraries, the effect entry is the one selected.
                            if (this.templateLibrary.ShellLibrary.GetShell(i).Name.Equals(layerPattern.patternName))
                            {
                                indexValueList = indexValue;
                            }

                            indexValue += 1;
                        }

                        // Effects shells
                        for (int i = 0; i < this.effectsLibrary.ShellLibrary.GetShellCount(); i++)
                        {
                            patternName.Constraints.Add(this.effectsLibrary.ShellLibrary.GetShell(i).Name, indexValue);

                            if (this.effectsLibrary.ShellLibrary.GetShell(i).Name.Equals(layerPattern.patternName))
                            {
                                indexValueList = indexValue;
                            }

                            indexValue += 1;
                        }

                        // If no name matches, the value stays 0, which is the first template.
                        patternName.Value = indexValueList;

                        // Caliber of the pattern
                        XtremePropertyGrid.PropertyGridItem caliberPattern = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_PatternCaliber"), (double)layerPattern.caliber);
                        // The caliber is shown as a double item, with the value cast to double for
                        // it.
                        caliberPattern.Tag = layerPattern.ID.ToString() + ".caliber";
                        caliberPattern.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PatternCaliber_Description");

                        // Duration (or life time)of the pattern
                        XtremePropertyGrid.PropertyGridItem lifeTime = category.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_PatternDuration"), (double)layerPattern.particleDuration);
                        // The duration is shown as a number item, but the value is passed as a
                        // double.
                        lifeTime.Tag = layerPattern.ID.ToString() + ".particleDuration";
                        lifeTime.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PatternDuration_Description");

                        // PAN of the pattern
                        XtremePropertyGrid.PropertyGridItem alphaPattern = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_PatternPAN"), (double)layerPattern.alpha);
                        alphaPattern.Tag = layerPattern.ID.ToString() + ".alpha";
                        alphaPattern.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PatternPAN_Description");

                        // TILT of the pattern
                        XtremePropertyGrid.PropertyGridItem betaPattern = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_PatternTILT"), (double)layerPattern.beta);
                        betaPattern.Tag = layerPattern.ID.ToString() + ".beta";
                        betaPattern.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PatternTILT_Description");

                        // Height of the pattern
                        XtremePropertyGrid.PropertyGridItem heightPattern = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_Height"), (double)layerPattern.height);
                        heightPattern.Tag = layerPattern.ID.ToString() + ".height";
                        heightPattern.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_Height_Description");

                        break;
                    }
                // Repeat layer: a count and a flag for SD-driven count.
                case (int)Layer.LayerType.ltRepeat:
                    {
                        RepeatLayer layerRepeat = (RepeatLayer)nodeLayer;
                        // LayerRepeat properties
                        XtremePropertyGrid.PropertyGridItem category = null;

                        if (!recursive)
                        {
                            category = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_RepeatProperties"));
                        }
                        else
                        {
                            category = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_RepeatProperties"), 0);
                        }
                        category.Expanded = true;
                        category.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_RepeatProperties_Description");

                        XtremePropertyGrid.PropertyGridItem gCount = category.AddChildItem(PropertyItemType.PropertyItemNumber,ToolFunctions.GetResourceMessage("MainForm_Properties_Count"), layerRepeat.count);
                        gCount.Tag = layerRepeat.ID.ToString() + ".count";
                        gCount.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_Count_Description");

                        XtremePropertyGrid.PropertyGridItem gSDCount = category.AddChildItem(PropertyItemType.PropertyItemBool, ToolFunctions.GetResourceMessage("MainForm_Properties_CountSDDriven"), layerRepeat.SDCount);
                        gSDCount.Tag = layerRepeat.ID.ToString() + ".SDCount";
                        gSDCount.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_CountSDDriven_Description");

                        break;
                    }
                // The shell itself: this category is added at the top level whatever the recursive
                // flag is, and its tags use the prefix "0." instead of a layer ID.
                case (int)Layer.LayerType.ltShell:
                    {
                        // Shell properties
                        XtremePropertyGrid.PropertyGridItem category = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_EffectProperties"));
                        category.Expanded = true;
                        category.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_EffectProperties_Description");

                        // Name of Shell
                        XtremePropertyGrid.PropertyGridItem gName = category.AddChildItem(PropertyItemType.PropertyItemString, ToolFunctions.GetResourceMessage("MainForm_Properties_EffectName"), shell.Name);
                        // The handler checks for exactly "0.name" to report a shell rename through
                        // effectNameChange.
                        gName.Tag = "0.name";
                        gName.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_EffectName_Description");

                        // BaseCaliber Properties
                        XtremePropertyGrid.PropertyGridItem gbCaliber = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_ReferenceCaliber"), shell.BaseCaliber);
                        gbCaliber.Tag = "0.baseCaliber";
                        gbCaliber.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ReferenceCaliber_Description");

                        // Travel Height Properties
                        XtremePropertyGrid.PropertyGridItem gtHeight = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_TravelHeight"), 0);
                        // Travel height is shown as a fixed, read-only 0 and is given no tag.
                        gtHeight.ReadOnly = true;
                        gtHeight.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_TravelHeight_Description");

                        // Effect Category
                        XtremePropertyGrid.PropertyGridItem gEffectCategory = category.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_EffectCategory"), 0);
                        // The constraint data are the Shell.VSD_Type values themselves, so the
                        // value can be compared directly with ShellType.
                        gEffectCategory.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Shell"),(int)Shell.VSD_Type.Shell);
                        gEffectCategory.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_GroundEffect"),(int)Shell.VSD_Type.GroundEffect);

                        // If ShellType is neither of the two types, the combo keeps the 0 it was
                        // created with.
                        if (shell.ShellType == (int)Shell.VSD_Type.Shell)
                        {
                            gEffectCategory.Value = (int)Shell.VSD_Type.Shell;
                        }
                        else if(shell.ShellType == (int)Shell.VSD_Type.GroundEffect)
                        {
                            gEffectCategory.Value = (int)Shell.VSD_Type.GroundEffect;
                        }

                        gEffectCategory.Tag = "0.shellType";
                        gEffectCategory.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_EffectCategory_Description");

                        // Description
                        XtremePropertyGrid.PropertyGridItem gDescription = category.AddChildItem(PropertyItemType.PropertyItemString, ToolFunctions.GetResourceMessage("MainForm_Properties_DescriptionNotes"), shell.Description);
                        gDescription.Tag = "0.description";
                        gDescription.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_DescriptionNotes_Description");

                        break;
                    }
                // Shell layer: the inner effect, counts, timing, caliber, opening and color index,
                // followed by a distribution section.
                case (int)Layer.LayerType.ltShellLayer:
                    {
                        ShellLayer layerShell = (ShellLayer)nodeLayer;

                        // ShellLayer properties
                        XtremePropertyGrid.PropertyGridItem category = null;

                        if (!recursive)
                        {
                            category = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_EffectProperties"));
                        }
                        else
                        {
                            category = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_EffectProperties"), 0);
                        }
                        category.Expanded = true;
                        category.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_EffectProperties_Description");

                        // Name of Shell
                        XtremePropertyGrid.PropertyGridItem shellname = category.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_InternalEffectName"),"");
                        shellname.Tag = layerShell.ID.ToString() + ".effectName";
                        shellname.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_InternalEffectName_Description");

                        // This combo lists effects only. Each value is the effect's position in
                        // effectsLibrary, and the value falls back to 0, the first effect, when no
                        // name matches.
                        int indexValueList = 0;
                        int indexValue = 0;
                        for (int i = 0; i < this.effectsLibrary.ShellLibrary.GetShellCount(); i++)
                        {
                            shellname.Constraints.Add(this.effectsLibrary.ShellLibrary.GetShell(i).Name, indexValue);

                            // A later effect with the same name overwrites an earlier match.
                            if (this.effectsLibrary.ShellLibrary.GetShell(i).Name.Equals(layerShell.effectName))
                            {
                                indexValueList = indexValue;
                            }

                            indexValue += 1;
                        }

                        shellname.Value = indexValueList;

                        // Effect Count
                        XtremePropertyGrid.PropertyGridItem gEffectCount = category.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_NumberOfEffects"), layerShell.effectCount);
                        gEffectCount.Tag = layerShell.ID.ToString() + ".effectCount";
                        gEffectCount.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_NumberOfEffects_Description");

                        // Caliber Related
                        XtremePropertyGrid.PropertyGridItem gCaliberRelated = category.AddChildItem(PropertyItemType.PropertyItemBool, ToolFunctions.GetResourceMessage("MainForm_Properties_CaliberRelated"), layerShell.caliberRelated);
                        gCaliberRelated.Tag = layerShell.ID.ToString() + ".caliberRelated";
                        gCaliberRelated.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_CaliberRelated_Description");

                        // Pre-fire time
                        XtremePropertyGrid.PropertyGridItem pft = category.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_PreFireTime"), layerShell.pft);
                        pft.Tag = layerShell.ID.ToString() + ".pft";
                        pft.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PreFireTime_Description");

                        // Duration
                        XtremePropertyGrid.PropertyGridItem gEffectDuration = category.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_DurationOfTheEffects"), layerShell.effectDuration);
                        gEffectDuration.Tag = layerShell.ID.ToString() + ".effectDuration";
                        gEffectDuration.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_DurationOfTheEffects_Description");

                        // BaseCaliber
                        XtremePropertyGrid.PropertyGridItem gbCaliber = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_CaliberOfTheEffects"), (double)layerShell.caliber);
                        gbCaliber.Tag = layerShell.ID.ToString() + ".caliber";
                        gbCaliber.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_CaliberOfTheEffects_Description");

                        // Height
                        XtremePropertyGrid.PropertyGridItem gTravelDistance = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_TravelDistance"), (double)layerShell.distribution.opening);
                        // The travel distance item edits distribution.opening. The tag carries the
                        // field path, not the label.
                        gTravelDistance.Tag = layerShell.ID.ToString() + ".distribution.opening";
                        gTravelDistance.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_TravelDistance_Description");

                        // Height Variation
                        XtremePropertyGrid.PropertyGridItem heightVar = category.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_ShellsHeightVariation"), layerShell.distribution.openingVariation);
                        // Height variation edits distribution.openingVariation and is shown as a
                        // number item.
                        heightVar.Tag = layerShell.ID.ToString() + ".distribution.openingVariation";
                        heightVar.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ShellsHeightVariation_Description");

                        XtremePropertyGrid.PropertyGridItem colorIndex = category.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_ColorIndex"), layerShell.colorIndex);
                        colorIndex.Tag = layerShell.ID.ToString() + ".colorIndex";
                        colorIndex.InplaceButtons.Add(100);
                        colorIndex.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ColorIndex_Description");

                        //---------------------------------------
                        // ShellLayer Distribution           
                        XtremePropertyGrid.PropertyGridItem categoryD = null;

                        // The distribution settings form a second category. In recursive mode it
                        // sits under the same per-layer category as the effect properties.
                        if (!recursive)
                        {
                            categoryD = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_DistributionSettings"));
                        }
                        else
                        {
                            categoryD = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_DistributionSettings"), 0);
                        }
                        categoryD.Expanded = true;
                        categoryD.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_DistributionSettings_Description");

                        // Preset Distribution
                        int indexPresetDistribution = GetDistributionPreset(layerShell.distribution.alpha, layerShell.distribution.beta, layerShell.distribution.width, layerShell.distribution.height,
                            (SURFACE_TYPE)layerShell.distribution.surfaceType, (CREATION_TYPE)layerShell.distribution.creationType);
                        // The starting value is the preset index as a string, matching the string
                        // constraint data. When no preset matches it is "11", Custom.
                        XtremePropertyGrid.PropertyGridItem gPresetDistribution = categoryD.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_PresetsDistributions"), indexPresetDistribution.ToString());
                        gPresetDistribution.Tag = layerShell.ID.ToString() + ".presetsDistribution";
                        // These twelve entries must stay in the order of availableDistributions
                        // followed by Custom, because GetDistributionPreset returns array
                        // positions. The handler copies preset values only into star layers.
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Sphere"),"0");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HalfSphereLeft"), "1");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HalfSphereRight"), "2");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HalfSphereTop"), "3");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HalfSphereBottom"),"4");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HorizontalRing"),"5");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_VerticalRing"), "6");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_MineNarrow"), "7");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_MineMedium"), "8");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_MineWide"), "9");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Comet"), "10");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Custom"), "11");        
                        gPresetDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PresetsDistributions_Description");

                        XtremePropertyGrid.PropertyGridItem gAccuracyDistribution = categoryD.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_AccuracyOfTheDistribution"), layerShell.distribution.distributionAccuracy);
                        gAccuracyDistribution.Tag = layerShell.ID.ToString() + ".distribution.distributionAccuracy";
                        gAccuracyDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_AccuracyOfTheDistribution_Description");

                        // Layer Color
                        XtremePropertyGrid.PropertyGridItem gColor = categoryD.AddChildItem(PropertyItemType.PropertyItemColor, ToolFunctions.GetResourceMessage("MainForm_Properties_ColorDisplayedForLayer"), ShellFunctions.GetEffectiveColorInverted(shell, layerShell));
                        // The color is computed by ShellFunctions.GetEffectiveColorInverted from
                        // the shell and the layer, and the item is read-only.
                        gColor.Tag = layerShell.ID.ToString() + ".layerColor";
                        gColor.ReadOnly = true;
                        gColor.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ColorDisplayedForLayer_Description");

                        // The advanced settings expose the raw values that a preset sets: pan,
                        // tilt, width, height, surface type and creation type.
                        XtremePropertyGrid.PropertyGridItem AdvancedDistributionSettings = categoryD.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_AdvancedSettings"), 0);
                        AdvancedDistributionSettings.Expanded = true;
                        AdvancedDistributionSettings.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_AdvancedSettings_Description");

                        // PAN starting point
                        XtremePropertyGrid.PropertyGridItem gPANDistribution = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_StartingPointPAN"), (double)layerShell.distribution.alpha);
                        gPANDistribution.Tag = layerShell.ID.ToString() + ".distribution.alpha";
                        gPANDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_StartingPointPAN_Description");

                        // TILT starting point
                        XtremePropertyGrid.PropertyGridItem gTILTDistribution = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_StartingPointTILT"), (double)layerShell.distribution.beta);
                        gTILTDistribution.Tag = layerShell.ID.ToString() + ".distribution.beta";
                        gTILTDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_StartingPointTILT_Description");

                        // distribution width
                        XtremePropertyGrid.PropertyGridItem gWSDistribution = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceWidth"), layerShell.distribution.width);
                        gWSDistribution.Tag = layerShell.ID.ToString() + ".distribution.width";
                        gWSDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceWidth_Description");

                        // distribution height
                        XtremePropertyGrid.PropertyGridItem gHSDistribution = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceHeight"), layerShell.distribution.height);
                        gHSDistribution.Tag = layerShell.ID.ToString() + ".distribution.height";
                        gHSDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceHeight_Description");

                        // surface type
                        XtremePropertyGrid.PropertyGridItem gSTypeDistribution = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceType"), 0);
                        // Positions 0, 1 and 2 are mapped to the sphere, cone and circle enum
                        // values one by one rather than by casting. A surface type outside these
                        // three leaves the combo at 0.
                        gSTypeDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Sphere"), 0);
                        gSTypeDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Cone"), 1);
                        gSTypeDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Circle"), 2);

                        if (layerShell.distribution.surfaceType == (int)SURFACE_TYPE.UNIT_SPHERE)
                        {
                            gSTypeDistribution.Value = 0;
                        }
                        else if (layerShell.distribution.surfaceType == (int)SURFACE_TYPE.UNIT_CONE)
                        {
                            gSTypeDistribution.Value = 1;
                        }
                        else if (layerShell.distribution.surfaceType == (int)SURFACE_TYPE.UNIT_CIRCLE)
                        {
                            gSTypeDistribution.Value = 2;
                        }

                        gSTypeDistribution.Tag = layerShell.ID.ToString() + ".distribution.surfaceType";
                        gSTypeDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceType_Description");

                        // creation type
                        XtremePropertyGrid.PropertyGridItem gCTypeDistribution = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_CreationType"), 0);
                        // The four creation types are mapped to positions 0 to 3 one by one. An
                        // unlisted type leaves the combo at 0.
                        gCTypeDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_AroundTheCenter"), "0");
                        gCTypeDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HorizontalRevolving"), "1");
                        gCTypeDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_VerticalRevolving"), "2");
                        gCTypeDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_DepthRevolving"), "3");

                        if (layerShell.distribution.creationType == (int)CREATION_TYPE.CENTER_ROTATION)
                        {
                            gCTypeDistribution.Value = 0;
                        }
                        else if (layerShell.distribution.creationType == (int)CREATION_TYPE.HORIZONTAL_ROTATION)
                        {
                            gCTypeDistribution.Value = 1;
                        }
                        else if (layerShell.distribution.creationType == (int)CREATION_TYPE.VERTICAL_ROTATION)
                        {
                            gCTypeDistribution.Value = 2;
                        }
                        else if (layerShell.distribution.creationType == (int)CREATION_TYPE.WIDTH_BASED)
                        {
                            gCTypeDistribution.Value = 3;
                        }

                        gCTypeDistribution.Tag = layerShell.ID.ToString() + ".distribution.creationType";
                        gCTypeDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_CreationType_Description");

                        break;
                    }
                // Sound layer: one combo listing the sound file names gathered when the control
                // loaded.
                case (int)Layer.LayerType.ltSound:
                    {
                        SoundLayer layerSound = (SoundLayer)nodeLayer;
                        // SoundLayer properties
                        XtremePropertyGrid.PropertyGridItem category = null;

                        if (!recursive)
                        {
                            category = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_SoundEffectProperties"));
                        }
                        else
                        {
                            category = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_SoundEffectProperties"), 0);
                        }
                        category.Expanded = true;
                        category.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_SoundEffectProperties_Description");

                        // Filename of sound
                        XtremePropertyGrid.PropertyGridItem gFilename = category.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_SoundEffect"),"");
                        gFilename.Tag = layerSound.ID.ToString() + ".filename";
                        gFilename.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_SoundEffect_Description");

                        int indexValue = 0;
                        // The combo value is the index in ToolFunctions.soundFiles. Those entries
                        // are bare file names, so the layer's filename is compared as a bare name.
                        for (int i = 0; i < ToolFunctions.soundFiles.Length; i++)
                        {
                            gFilename.Constraints.Add(ToolFunctions.soundFiles[i], i);

                            if(ToolFunctions.soundFiles[i].Equals(layerSound.filename))
                            {
                                indexValue = i;
                            }
                        }

                        // If no file name matches, the first file is selected.
                        gFilename.Value = indexValue;
                        break;
                    }
                // Star layer: the particle or mix, tail, count, size, duration and color, followed
                // by a distribution section like the shell layer's.
                case (int)Layer.LayerType.ltStars:
                    {
                        StarLayer layerStars = (StarLayer)nodeLayer;

                        // StarLayer properties
                        XtremePropertyGrid.PropertyGridItem category = null;

                        if (!recursive)
                        {
                            category = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_StarProperties"));
                        }
                        else
                        {
                            category = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_StarProperties"), 0);
                        }
                        category.Expanded = true;
                        category.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_StarProperties_Description");

                        XtremePropertyGrid.PropertyGridItem gParticleType = category.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_StarType"),"");
                        gParticleType.Tag = layerStars.ID.ToString() + ".particleName";
                        gParticleType.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_StarType_Description");

                        for (int i = 0; i < manager.GetParticleCount(); i++)
                        {
                            // Built-in particles take values 0 to GetParticleCount()-1.
                            gParticleType.Constraints.Add(manager.GetParticleName(i), i);
                        }

                        for (int i = 0; i < this.effectsLibrary.CustomParticleCount; i++)
                        {
                            // Mixes take 10000 plus their index. Example: the third mix has value
                            // 10002. The two ranges stay separate as long as the manager has fewer
                            // than 10000 particles.
                            gParticleType.Constraints.Add((this.effectsLibrary.get_CustomParticles(i)).name, 10000 + i);
                        }

                        // The manager is searched first; -1 means the name is not a built-in
                        // particle.
                        int searchIndex = manager.SearchParticle(layerStars.particleName);
                        // If it didn't found it, it'll be a particle mixture
                        if (searchIndex == -1)
                        {
                            for (int i = 0; i < this.effectsLibrary.CustomParticleCount; i++)
                            {
                                // The first mix with that name sets the value and ends the search.
                                if ((this.effectsLibrary.get_CustomParticles(i)).name.Equals(layerStars.particleName))
                                {
                                    searchIndex = 10000 + i;
                                    break;
                                }
                            }
                        }
                        
                        // If the name is found in neither place, the value stays -1, which matches
                        // no entry in the combo.
                        gParticleType.Value = searchIndex;
                        
                        // TailLength
                        XtremePropertyGrid.PropertyGridItem gtailLength = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_TailLength"), (double)layerStars.sprayCustomData.sprayAmplitude);
                        // The tail length item edits sprayCustomData.sprayAmplitude.
                        gtailLength.Tag = layerStars.ID.ToString() + ".sprayCustomData.sprayAmplitude";
                        gtailLength.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_TailLength_Description");

                        // Number of stars
                        XtremePropertyGrid.PropertyGridItem gParticleValues = category.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_NumberOfStars"), layerStars.particleCount);
                        gParticleValues.Tag = layerStars.ID.ToString() + ".particleCount";
                        gParticleValues.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_NumberOfStars_Description");

                        // Quantity related to caliber
                        XtremePropertyGrid.PropertyGridItem gCaliberR = category.AddChildItem(PropertyItemType.PropertyItemBool, ToolFunctions.GetResourceMessage("MainForm_Properties_QuantityRelatedToCaliber"), layerStars.caliberRelated);
                        gCaliberR.Tag = layerStars.ID.ToString() + ".caliberRelated";
                        gCaliberR.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_QuantityRelatedToCaliber_Description");

                        // Star size
                        XtremePropertyGrid.PropertyGridItem gStarSize = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_StarSize"), (double)layerStars.particleSize);
                        gStarSize.Tag = layerStars.ID.ToString() + ".particleSize";
                        gStarSize.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_StarSize_Description");

                        // Duration
                        XtremePropertyGrid.PropertyGridItem gParticleDuration = category.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_StarDuration"), layerStars.particleDuration);
                        gParticleDuration.Tag = layerStars.ID.ToString() + ".particleDuration";
                        gParticleDuration.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_StarDuration_Description");

                        // Duration SD Driven
                        XtremePropertyGrid.PropertyGridItem gParticleSDDuration = category.AddChildItem(PropertyItemType.PropertyItemBool, ToolFunctions.GetResourceMessage("MainForm_Properties_DurationSDDriven"), layerStars.SDDuration);
                        gParticleSDDuration.Tag = layerStars.ID.ToString() + ".SDDuration";
                        gParticleSDDuration.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_DurationSDDriven_Description");

                        // Color Index
                        XtremePropertyGrid.PropertyGridItem gColorIndex = category.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_ColorIndex"), layerStars.colorIndex);
                        gColorIndex.Tag = layerStars.ID.ToString() + ".colorIndex";
                        // The color index item gets an in-place button, just like the shell
                        // layer's color index.
                        gColorIndex.InplaceButtons.Add(100);
                        gColorIndex.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ColorIndex_Description");

                        //---------------------------------------
                        // StarsLayer Distribution           
                        XtremePropertyGrid.PropertyGridItem categoryD = null;

                        if (!recursive)
                        {
                            categoryD = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_DistributionSettings"));
                        }
                        else
                        {
                            categoryD = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_DistributionSettings"), 0);
                        }
                        categoryD.Expanded = true;
                        categoryD.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_DistributionSettings_Description");

                        // Preset Distribution
                        int indexPresetDistribution = GetDistributionPreset(layerStars.distribution.alpha, layerStars.distribution.beta, layerStars.distribution.width, layerStars.distribution.height,
                                (SURFACE_TYPE)layerStars.distribution.surfaceType, (CREATION_TYPE)layerStars.distribution.creationType);
                        // For star layers the handler applies the chosen preset and rebuilds the
                        // grid.
                        XtremePropertyGrid.PropertyGridItem gPresetDistribution = categoryD.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_PresetsDistributions"),indexPresetDistribution.ToString());
                        gPresetDistribution.Tag = layerStars.ID.ToString() + ".presetsDistribution";
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Sphere"), "0");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HalfSphereLeft"), "1");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HalfSphereRight"), "2");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HalfSphereTop"), "3");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HalfSphereBottom"), "4");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HorizontalRing"), "5");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_VerticalRing"), "6");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_MineNarrow"), "7");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_MineMedium"), "8");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_MineWide"), "9");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Comet"), "10");
                        gPresetDistribution.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Custom"), "11");
                        gPresetDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PresetsDistributions_Description");


                        // Unlike the shell layer, star layers also show the opening and its
                        // variation in the distribution section.
                        XtremePropertyGrid.PropertyGridItem gOpeningDistribution = categoryD.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_OpeningInMeters"), (double)layerStars.distribution.opening);
                        gOpeningDistribution.Tag = layerStars.ID.ToString() + ".distribution.opening";
                        gOpeningDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_OpeningInMeters_Description");

                        // Height variation
                        XtremePropertyGrid.PropertyGridItem gOpeningVariation = categoryD.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_OpeningVariation"), layerStars.distribution.openingVariation);
                        gOpeningVariation.Tag = layerStars.ID.ToString() + ".distribution.openingVariation";
                        gOpeningVariation.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_OpeningVariation_Description");

                        XtremePropertyGrid.PropertyGridItem gAccuracyDistribution = categoryD.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_AccuracyOfTheDistribution"), layerStars.distribution.distributionAccuracy);
                        gAccuracyDistribution.Tag = layerStars.ID.ToString() + ".distribution.distributionAccuracy";
                        gAccuracyDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_AccuracyOfTheDistribution_Description");

                        // Layer Color
                        XtremePropertyGrid.PropertyGridItem gColor = categoryD.AddChildItem(PropertyItemType.PropertyItemColor, ToolFunctions.GetResourceMessage("MainForm_Properties_ColorDisplayedForLayer"), ShellFunctions.GetEffectiveColorInverted(shell, layerStars));
                        gColor.Tag = layerStars.ID.ToString() + ".layerColor";
                        gColor.ReadOnly = true;
                        gColor.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ColorDisplayedForLayer_Description");

                        XtremePropertyGrid.PropertyGridItem AdvancedDistributionSettings = categoryD.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_AdvancedSettings"), 0);
                        AdvancedDistributionSettings.Expanded = true;
                        AdvancedDistributionSettings.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_AdvancedSettings_Description");

                        // PAN starting point
                        XtremePropertyGrid.PropertyGridItem gPANSD = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_StartingPointPAN"), (double)layerStars.distribution.alpha);
                        gPANSD.Tag = layerStars.ID.ToString() + ".distribution.alpha";
                        gPANSD.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_StartingPointPAN_Description");

                        // TILT starting point
                        XtremePropertyGrid.PropertyGridItem gTILTSD = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_StartingPointTILT"), (double)layerStars.distribution.beta);
                        gTILTSD.Tag = layerStars.ID.ToString() + ".distribution.beta";
                        gTILTSD.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_StartingPointTILT_Description");

                        // distribution width
                        XtremePropertyGrid.PropertyGridItem gWSSD = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceWidth"), layerStars.distribution.width);
                        gWSSD.Tag = layerStars.ID.ToString() + ".distribution.width";
                        gWSSD.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceWidth_Description");

                        // distribution height
                        XtremePropertyGrid.PropertyGridItem gHSSD = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceHeight"), layerStars.distribution.height);
                        gHSSD.Tag = layerStars.ID.ToString() + ".distribution.height";
                        gHSSD.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceHeight_Description");

                        // surface type
                        XtremePropertyGrid.PropertyGridItem gSTypeSD = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceType"), 0);
                        gSTypeSD.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Sphere"), 0);
                        gSTypeSD.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Cone"), 1);
                        gSTypeSD.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_Circle"), 2);

                        if (layerStars.distribution.surfaceType == (int)SURFACE_TYPE.UNIT_SPHERE)
                        {
                            gSTypeSD.Value = 0;
                        }
                        else if (layerStars.distribution.surfaceType == (int)SURFACE_TYPE.UNIT_CONE)
                        {
                            gSTypeSD.Value = 1;
                        }
                        else if (layerStars.distribution.surfaceType == (int)SURFACE_TYPE.UNIT_CIRCLE)
                        {
                            gSTypeSD.Value = 2;
                        }

                        gSTypeSD.Tag = layerStars.ID.ToString() + ".distribution.surfaceType";
                        gSTypeSD.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_SurfaceType_Description");

                        // creation type
                        XtremePropertyGrid.PropertyGridItem gCTypeSD = AdvancedDistributionSettings.AddChildItem(PropertyItemType.PropertyItemCombo, ToolFunctions.GetResourceMessage("MainForm_Properties_CreationType"), 0);
                        gCTypeSD.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_AroundTheCenter"), "0");
                        gCTypeSD.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_HorizontalRevolving"), "1");
                        gCTypeSD.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_VerticalRevolving"), "2");
                        gCTypeSD.Constraints.Add(ToolFunctions.GetResourceMessage("MainForm_PropertyValues_DepthRevolving"), "3");

                        if (layerStars.distribution.creationType == (int)CREATION_TYPE.CENTER_ROTATION)
                        {
                            gCTypeSD.Value = 0;
                        }
                        else if (layerStars.distribution.creationType == (int)CREATION_TYPE.HORIZONTAL_ROTATION)
                        {
                            gCTypeSD.Value = 1;
                        }
                        else if (layerStars.distribution.creationType == (int)CREATION_TYPE.VERTICAL_ROTATION)
                        {
                            gCTypeSD.Value = 2;
                        }
                        else if (layerStars.distribution.creationType == (int)CREATION_TYPE.WIDTH_BASED)
                        {
                            gCTypeSD.Value = 3;
                        }

                        gCTypeSD.Tag = layerStars.ID.ToString() + ".distribution.creationType";
                        gCTypeSD.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_CreationType_Description");

                        break;
                    }
                // Sphere layer: only a distribution section is shown. Its particles are edited
                // through ShowLayerParticleProperties.
                case (int)Layer.LayerType.ltSphere:
                    {
                        SphereLayer layerSphere = (SphereLayer)nodeLayer;

                        //---------------------------------------
                        // SphereLayer Distribution           
                        XtremePropertyGrid.PropertyGridItem categoryD = null;

                        if (!recursive)
                        {
                            categoryD = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_DistributionSettings"));
                        }
                        else
                        {
                            categoryD = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_DistributionSettings"), 0);
                        }
                        categoryD.Expanded = true;
                        categoryD.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_DistributionSettings_Description");

                        // The opening is passed as stored, without the double cast used for the
                        // same item on star layers.
                        XtremePropertyGrid.PropertyGridItem gOpeningDistribution = categoryD.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_OpeningInMeters"), layerSphere.distribution.opening);
                        gOpeningDistribution.Tag = layerSphere.ID.ToString() + ".distribution.opening";
                        gOpeningDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_OpeningInMeters_Description");

                        // Height variation
                        XtremePropertyGrid.PropertyGridItem gOpeningVariation = categoryD.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_OpeningVariation"), layerSphere.distribution.openingVariation);
                        gOpeningVariation.Tag = layerSphere.ID.ToString() + ".distribution.openingVariation";
                        gOpeningVariation.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_OpeningVariation_Description");

                        XtremePropertyGrid.PropertyGridItem gAccuracyDistribution = categoryD.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_AccuracyOfTheDistribution"), layerSphere.distribution.distributionAccuracy);
                        gAccuracyDistribution.Tag = layerSphere.ID.ToString() + ".distribution.distributionAccuracy";
                        gAccuracyDistribution.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_AccuracyOfTheDistribution_Description");

                        // Layer Color
                        XtremePropertyGrid.PropertyGridItem gColor = categoryD.AddChildItem(PropertyItemType.PropertyItemColor, ToolFunctions.GetResourceMessage("MainForm_Properties_ColorDisplayedForLayer"), ShellFunctions.GetEffectiveColorInverted(shell, layerSphere));
                        gColor.Tag = layerSphere.ID.ToString() + ".layerColor";
                        gColor.ReadOnly = true;
                        gColor.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ColorDisplayedForLayer_Description");

                        break;
                    }
                // Plane layer: the origin pan and tilt, the distance from the origin, and the
                // width and height of the plane.
                case (int)Layer.LayerType.ltPlane:
                    {
                        PlaneLayer layerPlane = (PlaneLayer)nodeLayer;
                        // LayerPlane properties
                        XtremePropertyGrid.PropertyGridItem category = null;

                        if (!recursive)
                        {
                            category = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneProperties"));
                        }
                        else
                        {
                            category = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneProperties"), 0);
                        }
                        category.Expanded = true;
                        category.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneProperties_Description");

                        XtremePropertyGrid.PropertyGridItem gPlaneOriginPan = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneOriginPAN"), layerPlane.planeOriginPan);
                        gPlaneOriginPan.Tag = layerPlane.ID.ToString() + ".planeOriginPan";
                        gPlaneOriginPan.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneOriginPAN_Description");

                        XtremePropertyGrid.PropertyGridItem gPlaneOriginTilt = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneOriginTILT"), layerPlane.planeOriginTilt);
                        gPlaneOriginTilt.Tag = layerPlane.ID.ToString() + ".planeOriginTilt";
                        gPlaneOriginTilt.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneOriginTILT_Description");

                        XtremePropertyGrid.PropertyGridItem gGroundDistance = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneDistanceFromOrigin"), layerPlane.planeDistance);
                        gGroundDistance.Tag = layerPlane.ID.ToString() + ".planeDistance";
                        gGroundDistance.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneDistanceFromOrigin_Description");

                        XtremePropertyGrid.PropertyGridItem gGroundWidth = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneWidth"), layerPlane.planeSizeWidth);
                        gGroundWidth.Tag = layerPlane.ID.ToString() + ".planeSizeWidth";
                        gGroundWidth.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneWidth_Description");

                        XtremePropertyGrid.PropertyGridItem gGroundHeight = category.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneHeight"), layerPlane.planeSizeHeight);
                        gGroundHeight.Tag = layerPlane.ID.ToString() + ".planeSizeHeight";
                        gGroundHeight.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_PlaneHeight_Description");

                        break;
                    }
                // Magnet layer: its labels are fixed English text rather than resource messages,
                // and its items have no descriptions.
                case (int)Layer.LayerType.ltMagnet:
                    {
                        MagnetLayer layerMagnet = (MagnetLayer)nodeLayer;
                        // LayerMagnet properties
                        XtremePropertyGrid.PropertyGridItem category = null;

                        if (!recursive)
                        {
                            category = this.Properties.propertyGrid.AddCategory("Magnet Properties");
                        }
                        else
                        {
                            category = CategorieGeneric.AddChildItem(PropertyItemType.PropertyItemCategory, "Magnet Properties", 0);
                        }
                        category.Expanded = true;

                        XtremePropertyGrid.PropertyGridItem gMagnetType = category.AddChildItem(PropertyItemType.PropertyItemCombo, "Magnet Type", 0);
                        gMagnetType.Constraints.Add("Attractor", "0");
                        gMagnetType.Constraints.Add("Rejecter", "1");
                        // magnetType is compared with the enum directly. A type that is neither
                        // attractor nor rejecter leaves the combo at 0.
                        if (layerMagnet.magnetType == MAGNET_TYPE.ATTRACTOR)
                        {
                            gMagnetType.Value = 0;
                        }
                        else if (layerMagnet.magnetType == MAGNET_TYPE.REJECTER)
                        {
                            gMagnetType.Value = 1;
                        }
                        gMagnetType.Tag = layerMagnet.ID.ToString() + ".magnetType";

                        XtremePropertyGrid.PropertyGridItem gPan = category.AddChildItem(PropertyItemType.PropertyItemDouble, "Magnet Direction PAN", layerMagnet.directionPan);
                        gPan.Tag = layerMagnet.ID.ToString() + ".directionPan";

                        XtremePropertyGrid.PropertyGridItem gTilt = category.AddChildItem(PropertyItemType.PropertyItemDouble, "Magnet Direction TILT", layerMagnet.directionTilt);
                        gTilt.Tag = layerMagnet.ID.ToString() + ".directionTilt";

                        XtremePropertyGrid.PropertyGridItem gStrength = category.AddChildItem(PropertyItemType.PropertyItemDouble, "Magnet Strength", layerMagnet.strength);
                        gStrength.Tag = layerMagnet.ID.ToString() + ".strength";
 
                        break;
                    }
            }

            // Children are shown depth first, each after its parent. Every child adds its own
            // top-level category, so nested layers appear one after another rather than inside the
            // parent's category.
            if (recursive)
            {
                for (int i = 0; i < nodeLayer.childrenList.Count; i++)
                {
                    // The same shell is passed down, so currentShell stays the shell being shown.
                    ShowLayerProperties((Layer)nodeLayer.childrenList[i], shell, true);
                }
            }
        }

        // Function to show information about a particle
        public void ShowParticleProperties(string nameParticle, ParticleManager manager)
        {
            ((IPropertyGridItems)this.Properties.propertyGrid.Categories).Clear();
            // Unlike ShowLayerProperties, this method clears the grid itself. The first category
            // holds read-only information about the particle, and these items carry no tag.
            XtremePropertyGrid.PropertyGridItem cGeneral = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleProperties"));
            cGeneral.Expanded = true;
            cGeneral.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleProperties_Description");
            
            XtremePropertyGrid.PropertyGridItem particleName = cGeneral.AddChildItem(PropertyItemType.PropertyItemString, ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleName"), nameParticle);
            particleName.ReadOnly = true;
            particleName.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleName_Description");

            // The number of colors the particle uses, as reported by the manager.
            XtremePropertyGrid.PropertyGridItem particleColorsUsed = cGeneral.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_UsedColors"), manager.GetParticleColorsUsed(nameParticle));
            particleColorsUsed.ReadOnly = true;
            particleColorsUsed.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_UsedColors_Description");
            
            // Whether the particle has custom data, which is shown as "with tail". The same call
            // sets the tail default below.
            XtremePropertyGrid.PropertyGridItem particleWithTail = cGeneral.AddChildItem(PropertyItemType.PropertyItemBool, ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleWithTail"), manager.HaveParticleCustomData(nameParticle));
            particleWithTail.ReadOnly = true;
            particleWithTail.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleWithTail_Description");

            // The creation properties carry "creationProperties." tags, so edits to them only
            // change the ToolFunctions defaults.
            XtremePropertyGrid.PropertyGridItem creationProperties = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_CreationProperties"));
            creationProperties.Expanded = true;
            creationProperties.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_CreationProperties_Description");

            // Color Index
            XtremePropertyGrid.PropertyGridItem colorIndex = creationProperties.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_ColorIndex"), 0);
            colorIndex.Tag = "creationProperties.colorIndex";
            colorIndex.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ColorIndex_Description");

            XtremePropertyGrid.PropertyGridItem particleSize = creationProperties.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleSize"), 10);
            particleSize.Tag = "creationProperties.particleSize";
            particleSize.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleSize_Description");

            // Example: a particle with custom data starts with a tail length of 30, and one
            // without starts with 0.
            XtremePropertyGrid.PropertyGridItem tailLength = creationProperties.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_TailLength"), manager.HaveParticleCustomData(nameParticle) ? 30 : 0);
            tailLength.Tag = "creationProperties.tailLength";
            tailLength.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_TailLength_Description");

            XtremePropertyGrid.PropertyGridItem duration = creationProperties.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_Duration"), 3000);
            duration.Tag = "creationProperties.duration";
            duration.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_Duration_Description");

            // The statics are reset to the same defaults that the grid items show, so the grid and
            // ToolFunctions agree until the handler applies an edit.
            ToolFunctions.colorIndex = 0;
            ToolFunctions.particleSize = 10;
            ToolFunctions.tailLength = manager.HaveParticleCustomData(nameParticle) ? 30 : 0;
            ToolFunctions.duration = 3000;
            ToolFunctions.particleName = nameParticle;

            // Resets all 16 entries of particleColors to the same value. The array must have at
            // least 16 entries.
            for (int i = 0; i < 16; i++)
            {
                ToolFunctions.particleColors[i] = 16777215;
            }
        }

        // Function to show information about a particle mix
        public void ShowParticleMixProperties(string nameParticleMix, EffectLibrary library, ParticleManager manager)
        {
            ((IPropertyGridItems)this.Properties.propertyGrid.Categories).Clear();
            // The mix is looked up by name in the library passed in, not in the effectsLibrary
            // field. The handler, however, uses effectsLibrary for mix edits.
            CustomParticle customParticle = library.get_CustomParticles(nameParticleMix);

            // If the name is not found, the grid is left empty after the clear.
            if (customParticle != null)
            {
                XtremePropertyGrid.PropertyGridItem cGeneral = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleProperties"));
                cGeneral.Expanded = true;
                cGeneral.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleProperties_Description");

                XtremePropertyGrid.PropertyGridItem particleName = cGeneral.AddChildItem(PropertyItemType.PropertyItemString, ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleName"), customParticle.name);
                // Example tag for the mix "Red": "particleMix.Red.name".
                particleName.Tag = "particleMix." + nameParticleMix + ".name";
                particleName.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleName_Description");

                XtremePropertyGrid.PropertyGridItem spraysCategory = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleSprays"));
                spraysCategory.Expanded = true;
                spraysCategory.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleSprays_Description");

                for (int i = 0; i < customParticle.sprays.Count; i++)
                {
                    // Labels are 1-based, so the first spray shows as "Spray 1", while its tag
                    // index is 0.
                    XtremePropertyGrid.PropertyGridItem spray = spraysCategory.AddChildItem(PropertyItemType.PropertyItemCombo, "Spray "+(i+1).ToString(), 0);

                    for (int j = 0; j < manager.GetSprayCount(); j++)
                    {
                        // Every spray item lists all sprays known to the manager, with the spray's
                        // index as its value.
                        spray.Constraints.Add(manager.GetSprayName(j), j);
                    }

                    // Selects the spray's current entry by the index the manager returns for the
                    // stored name.
                    spray.Value = manager.SearchSpray(((string)customParticle.sprays[i]));
                    // Example: the first spray of "Red" is tagged "particleMix.Red.0".
                    spray.Tag = "particleMix." + nameParticleMix + "." + i;
                }
            }
        }

        public void ShowLayerParticleProperties(Layer layer, int particleIndex)
        {
            // Only sphere and plane layers are read for particles. For any other type particle
            // stays null.
            VSDSupport.LayerParticle particle = null;

            if (layer.type == (int)Layer.LayerType.ltSphere)
                particle = ((SphereLayer)layer).particles[particleIndex];
            if (layer.type == (int)Layer.LayerType.ltPlane)
                particle = ((PlaneLayer)layer).particles[particleIndex];

            // When particle is null, the grid is not cleared and keeps its previous contents.
            if (particle != null)
            {
                ((IPropertyGridItems)this.Properties.propertyGrid.Categories).Clear();
                XtremePropertyGrid.PropertyGridItem cGeneral = this.Properties.propertyGrid.AddCategory(ToolFunctions.GetResourceMessage("MainForm_Properties_LayerParticleProperties"));

                cGeneral.Expanded = true;
                XtremePropertyGrid.PropertyGridItem particleName = cGeneral.AddChildItem(PropertyItemType.PropertyItemString, ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleName"), particle.particleName);
                // Example for layer ID 4 and particle 2: "layerParticle.4.2.particleName", which
                // the handler splits back into ID, index and property name.
                particleName.Tag = "layerParticle."+layer.ID.ToString()+"."+particleIndex.ToString()+".particleName";
                particleName.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleName_Description");

                // The size is shown as a double item, which is why the handler unboxes it as
                // double.
                XtremePropertyGrid.PropertyGridItem particleSize = cGeneral.AddChildItem(PropertyItemType.PropertyItemDouble, ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleSize"), (double)particle.size);
                particleSize.Tag = "layerParticle." + layer.ID.ToString() + "." + particleIndex.ToString() + ".size";
                particleSize.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ParticleSize_Description");

                // Tail length and duration are cast to int, so the handler's int unboxing matches
                // these items.
                XtremePropertyGrid.PropertyGridItem particleTail = cGeneral.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_TailLength"), (int)particle.tailLength);
                particleTail.Tag = "layerParticle." + layer.ID.ToString() + "." + particleIndex.ToString() + ".tailLength";
                particleTail.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_TailLength_Description");

                XtremePropertyGrid.PropertyGridItem duration = cGeneral.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_Duration"), (int)particle.duration);
                duration.Tag = "layerParticle." + layer.ID.ToString() + "." + particleIndex.ToString() + ".duration";
                duration.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_Duration_Description");

                XtremePropertyGrid.PropertyGridItem colorIndex = cGeneral.AddChildItem(PropertyItemType.PropertyItemNumber, ToolFunctions.GetResourceMessage("MainForm_Properties_ColorIndex"), particle.colorIndex);
                colorIndex.Tag = "layerParticle." + layer.ID.ToString() + "." + particleIndex.ToString() + ".colorIndex";
                colorIndex.Description = ToolFunctions.GetResourceMessage("MainForm_Properties_ColorIndex_Description");
            }
        }

        public void SetReadOnly()
        {
            // Delegates to the XPGContainer to mark the grid's items read-only.
            this.Properties.SetReadOnlyToAllItems(true);
        }

        // Event triggered when MiscProperties loads
        private void MiscProperties_Viewer_Load(object sender, EventArgs e)
        {
            // Runs on the control's Load event, which the designer wires up. It fills
            // ToolFunctions.soundFiles, which the sound layer combo lists and the handler passes
            // to UpdateValue.
            try
            {
                // Read all the sound files on the folder
                ToolFunctions.soundFiles = Directory.GetFiles(Application.StartupPath + "\\Resources\\Sounds");

                // Each entry is replaced in place by its file name without the folder, for example
                // the full path of "boom.wav" becomes just "boom.wav". The combo shows these names
                // and compares them against the layer's filename.
                for (int i = 0; i < ToolFunctions.soundFiles.Length; i++)
                {
                    // Only the file name is kept, so the list holds file names without folders.
                    string fileName = Path.GetFileName(ToolFunctions.soundFiles[i]);
                    ToolFunctions.soundFiles[i] = fileName;
                }
            }
            catch (Exception) { }
        }
    }
}
