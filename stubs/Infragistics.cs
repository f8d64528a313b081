// Stand-in for the Infragistics WinForms controls (commercial, served by no registry), built on
// System.Windows.Forms with the members that FX_Generator_Components calls. Properties that only
// style the real controls are kept and change nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { Default, None, Solid }

    public class Appearance
    {
        internal Action<object> imageChanged;
        private object image;

        public object Image
        {
            get { return image; }
            set { image = value; if (imageChanged != null) imageChanged(value); }
        }
    }

    public class ValueListItem
    {
        public object DataValue;
        public string DisplayText;
    }
}

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabScrollButtons { Default, None, Always }
    public enum ScrollButtonTypes { Default, None }
}

namespace Infragistics.Win.Misc
{
    public class UltraLabel : Label { }
}

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraCheckEditor : CheckBox { }

    /// <summary>A row of radio buttons, one per item; CheckedIndex is the checked one.</summary>
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        public List<ValueListItem> Items = new List<ValueListItem>();
        public new UIElementBorderStyle BorderStyle;
        public Appearance ItemAppearance;
        public int ItemSpacingHorizontal;
        public int ItemSpacingVertical;
        public event EventHandler ValueChanged;
        private int checkedIndex = -1;

        public int CheckedIndex
        {
            get { return checkedIndex; }
            set
            {
                if (value == checkedIndex)
                    return;
                checkedIndex = value;
                if (value >= 0 && value < Controls.Count)
                    ((RadioButton)Controls[value]).Checked = true;
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            Controls.Clear();
            int x = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                int index = i;
                RadioButton button = new RadioButton { Text = Items[i].DisplayText, AutoSize = true, Location = new Point(x, 0), Checked = i == checkedIndex };
                button.CheckedChanged += (s, e) => { if (button.Checked) CheckedIndex = index; };
                Controls.Add(button);
                x += button.PreferredSize.Width + ItemSpacingHorizontal;
            }
        }
    }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Wizard }

    public class UltraTab
    {
        public string Key;
        public string Text;
        public UltraTabPageControl TabPage;
    }

    public class UltraTabPageControl : Panel { }

    public class UltraTabSharedControlsPage : Panel { }

    public class UltraTabsCollection : List<UltraTab> { }

    /// <summary>Shows the page of the selected tab over its whole area and hides the others (the Wizard style has no tab headers).</summary>
    public class UltraTabControl : Control, ISupportInitialize
    {
        public UltraTabsCollection Tabs = new UltraTabsCollection();
        public UltraWinTabs.TabScrollButtons ScrollButtons;
        public UltraWinTabs.ScrollButtonTypes ScrollButtonTypes;
        public UltraTabSharedControlsPage SharedControlsPage;
        public DefaultableBoolean ShowPartialTabs;
        public DefaultableBoolean ShowTabListButton;
        public bool ShowToolTips;
        public UltraTabControlStyle Style;
        public bool SupportThemes;
        private UltraTab selectedTab;

        public UltraTab SelectedTab
        {
            get { return selectedTab; }
            set
            {
                selectedTab = value;
                foreach (UltraTab tab in Tabs)
                {
                    tab.TabPage.Visible = tab == value;
                    tab.TabPage.Bounds = ClientRectangle;
                }
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            if (selectedTab == null && Tabs.Count > 0)
                SelectedTab = Tabs[0];
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (selectedTab != null)
                selectedTab.TabPage.Bounds = ClientRectangle;
        }
    }
}

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeNodesCollection
    {
        private readonly TreeNodeCollection nodes;

        internal UltraTreeNodesCollection(TreeNodeCollection nodes) { this.nodes = nodes; }

        /// <summary>Adds a child node with that key and text, and returns it.</summary>
        public UltraTreeNode Add(string key, string text)
        {
            UltraTreeNode node = new UltraTreeNode { Name = key, Text = text };
            nodes.Add(node);
            return node;
        }

        public void Clear() { nodes.Clear(); }
    }

    public class UltraTreeNodeOverride
    {
        public Appearance NodeAppearance = new Appearance();
    }

    public class UltraTreeNode : TreeNode
    {
        public UltraTreeNodeOverride Override = new UltraTreeNodeOverride();

        public UltraTreeNode()
        {
            // This stub casts the image to an int and uses it as an image index, so an Image
            // object would throw here, whereas the Infragistics Appearance.Image also accepts an
            // Image.
            Override.NodeAppearance.imageChanged = image => { ImageIndex = SelectedImageIndex = (int)image; };
        }

        public new UltraTreeNodesCollection Nodes { get { return new UltraTreeNodesCollection(base.Nodes); } }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }
    }

    /// <summary>
    /// UltraTree in this stub is a WinForms TreeView, so the casts to TreeView elsewhere work; the
    /// Infragistics UltraTree is not a TreeView.
    /// </summary>
    public class UltraTree : TreeView
    {
        public new UltraTreeNodesCollection Nodes { get { return new UltraTreeNodesCollection(base.Nodes); } }
    }
}
