// Stand-in for the Xtreme property grid (an ActiveX control, with its AxXtremePropertyGrid
// wrapper; there is no COM here and no registry serves it) and for VSDComponents.XPGContainer,
// the maker's control that holds it. Built on a WinForms DataGridView: one row per item,
// a caption and a value, nested items indented under their parent. A change the user makes
// to an item that is not read-only is stored in the item's own type and raises ValueChanged.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using XtremePropertyGrid;

namespace XtremePropertyGrid
{
    public enum PropertyItemType
    {
        PropertyItemCategory, PropertyItemString, PropertyItemNumber, PropertyItemDouble,
        PropertyItemBool, PropertyItemCombo, PropertyItemColor
    }

    public interface IPropertyGridItems
    {
        int Count { get; }
        PropertyGridItem this[int index] { get; }
        void Clear();
    }

    public interface IPropertyGridItem
    {
        PropertyItemType Type { get; }
        string Caption { get; }
        object Value { get; set; }
        object Tag { get; set; }
        string Description { get; set; }
        bool Expanded { get; set; }
        bool ReadOnly { get; set; }
        PropertyGridItems Childs { get; }
        PropertyGridItemConstraints Constraints { get; }
        PropertyGridInplaceButtons InplaceButtons { get; }
        PropertyGridItem AddChildItem(PropertyItemType type, string caption, object value);
    }

    public class PropertyGridItems : IPropertyGridItems
    {
        internal readonly List<PropertyGridItem> items = new List<PropertyGridItem>();
        private readonly Action changed;

        internal PropertyGridItems(Action changed) { this.changed = changed; }

        public int Count { get { return items.Count; } }
        public PropertyGridItem this[int index] { get { return items[index]; } }

        public void Clear()
        {
            items.Clear();
            changed();
        }

        internal PropertyGridItem Add(PropertyItemType type, string caption, object value)
        {
            PropertyGridItem item = new PropertyGridItem(type, caption, value, changed);
            items.Add(item);
            changed();
            return item;
        }
    }

    public class PropertyGridItemConstraint
    {
        public string Caption;
        public object Data;
    }

    public class PropertyGridItemConstraints : List<PropertyGridItemConstraint>
    {
        public void Add(string caption, object data) { Add(new PropertyGridItemConstraint { Caption = caption, Data = data }); }
    }

    public class PropertyGridInplaceButtons : List<int> { }

    public class PropertyGridItem : IPropertyGridItem
    {
        private readonly Action changed;
        private object value;

        internal PropertyGridItem(PropertyItemType type, string caption, object value, Action changed)
        {
            Type = type;
            Caption = caption;
            this.value = value;
            this.changed = changed;
            Childs = new PropertyGridItems(changed);
            Constraints = new PropertyGridItemConstraints();
            InplaceButtons = new PropertyGridInplaceButtons();
        }

        public PropertyItemType Type { get; private set; }
        public string Caption { get; private set; }
        public object Value { get { return value; } set { this.value = value; changed(); } }
        public object Tag { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Expanded is stored but never read: AddRows always lists every child under its parent,
        /// whereas the Xtreme property grid hides the children of an item that is not expanded.
        /// </summary>
        public bool Expanded { get; set; }
        public bool ReadOnly { get; set; }
        public PropertyGridItems Childs { get; private set; }
        public PropertyGridItemConstraints Constraints { get; private set; }
        /// <summary>
        /// Nothing reads this list, so no item shows inplace buttons in this stub, unlike the
        /// Xtreme property grid, which draws an item's inplace buttons in its row.
        /// </summary>
        public PropertyGridInplaceButtons InplaceButtons { get; private set; }

        public PropertyGridItem AddChildItem(PropertyItemType type, string caption, object value)
        {
            return Childs.Add(type, caption, value);
        }

        /// <summary>The caption of the constraint whose data is the value (a combo's value may be the data or its text).</summary>
        internal string ValueCaption()
        {
            PropertyGridItemConstraint chosen = Constraints.Find(c => Convert.ToString(c.Data) == Convert.ToString(value));
            return chosen == null ? null : chosen.Caption;
        }
    }
}

namespace AxXtremePropertyGrid
{
    public class _DPropertyGridEvents_ValueChangedEvent
    {
        public object item;
        public _DPropertyGridEvents_ValueChangedEvent(object item) { this.item = item; }
    }

    public delegate void _DPropertyGridEvents_ValueChangedEventHandler(object sender, _DPropertyGridEvents_ValueChangedEvent e);

    public class AxPropertyGrid : UserControl
    {
        public event _DPropertyGridEvents_ValueChangedEventHandler ValueChanged;
        /// <summary>
        /// ToolBarVisible is a plain field that nothing reads, so this stub never shows a toolbar,
        /// unlike the Xtreme property grid, whose ToolBarVisible shows or hides its toolbar.
        /// </summary>
        public bool ToolBarVisible;
        public Color ViewCategoryForeColor = Color.Black;
        public readonly DataGridView View = new DataGridView();
        private readonly PropertyGridItems categories;
        private bool building, raising, pending;

        public AxPropertyGrid()
        {
            categories = new PropertyGridItems(Changed);
            View.Dock = DockStyle.Fill;
            View.AllowUserToAddRows = false;
            View.AllowUserToDeleteRows = false;
            View.RowHeadersVisible = false;
            View.ColumnHeadersVisible = false;
            View.Columns.Add(new DataGridViewTextBoxColumn { Name = "Caption", ReadOnly = true, Width = 160 });
            View.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            View.CellValueChanged += View_CellValueChanged;
            View.CurrentCellDirtyStateChanged += (s, e) => { if (View.CurrentCell is DataGridViewCheckBoxCell || View.CurrentCell is DataGridViewComboBoxCell) View.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            View.DataError += (s, e) => { e.ThrowException = false; };
            Controls.Add(View);
        }

        public Color LineColor { get { return View.GridColor; } set { View.GridColor = value; } }
        public Color ViewBackColor { get { return View.BackgroundColor; } set { View.BackgroundColor = View.DefaultCellStyle.BackColor = value; } }
        public Color ViewForeColor { get { return View.DefaultCellStyle.ForeColor; } set { View.DefaultCellStyle.ForeColor = value; } }

        public PropertyGridItems Categories { get { return categories; } }

        public PropertyGridItem AddCategory(string caption)
        {
            return categories.Add(PropertyItemType.PropertyItemCategory, caption, null);
        }

        /// <summary>Every item, depth first.</summary>
        internal IEnumerable<PropertyGridItem> AllItems()
        {
            Stack<PropertyGridItem> stack = new Stack<PropertyGridItem>();
            for (int i = categories.Count - 1; i >= 0; i--)
                stack.Push(categories[i]);
            while (stack.Count > 0)
            {
                PropertyGridItem item = stack.Pop();
                yield return item;
                for (int i = item.Childs.Count - 1; i >= 0; i--)
                    stack.Push(item.Childs[i]);
            }
        }

        private void Changed()
        {
            if (raising || building)
                pending = true;
            else
                Rebuild();
        }

        internal void Rebuild()
        {
            building = true;
            pending = false;
            View.Rows.Clear();
            foreach (PropertyGridItem item in categories.items)
                AddRows(item, 0);
            building = false;
        }

        private void AddRows(PropertyGridItem item, int depth)
        {
            DataGridViewRow row = new DataGridViewRow();
            DataGridViewCell valueCell;
            switch (item.Type)
            {
                case PropertyItemType.PropertyItemBool:
                    valueCell = new DataGridViewCheckBoxCell { Value = Convert.ToBoolean(item.Value) };
                    break;
                case PropertyItemType.PropertyItemCombo:
                    DataGridViewComboBoxCell combo = new DataGridViewComboBoxCell { FlatStyle = FlatStyle.Flat };
                    foreach (PropertyGridItemConstraint constraint in item.Constraints)
                        combo.Items.Add(constraint.Caption);
                    combo.Value = item.ValueCaption();
                    valueCell = combo;
                    break;
                default:
                    valueCell = new DataGridViewTextBoxCell { Value = item.Type == PropertyItemType.PropertyItemCategory ? null : Convert.ToString(item.Value) };
                    break;
            }
            row.Cells.Add(new DataGridViewTextBoxCell { Value = new string(' ', depth * 3) + item.Caption });
            row.Cells.Add(valueCell);
            row.Tag = item;
            row.Cells[0].ToolTipText = item.Description;
            // A colour item only shows its colour as the cell's back colour and its cell is made
            // read-only below, so the user cannot pick a colour in this stub, whereas the Xtreme
            // property grid offers a colour picker for such items.
            if (item.Type == PropertyItemType.PropertyItemColor)
                valueCell.Style.BackColor = ColorTranslator.FromOle(Convert.ToInt32(item.Value));
            if (item.Type == PropertyItemType.PropertyItemCategory)
                row.DefaultCellStyle.ForeColor = ViewCategoryForeColor;
            View.Rows.Add(row);
            valueCell.ReadOnly = item.ReadOnly || item.Type == PropertyItemType.PropertyItemCategory || item.Type == PropertyItemType.PropertyItemColor;
            foreach (PropertyGridItem child in item.Childs.items)
                AddRows(child, depth + 1);
        }

        /// <summary>Stores the user's change in the item's own type and raises ValueChanged with the item.</summary>
        private void View_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (building || e.RowIndex < 0 || e.ColumnIndex != 1)
                return;
            PropertyGridItem item = (PropertyGridItem)View.Rows[e.RowIndex].Tag;
            object cellValue = View.Rows[e.RowIndex].Cells[1].Value;
            object newValue;
            try
            {
                switch (item.Type)
                {
                    case PropertyItemType.PropertyItemNumber: newValue = int.Parse(Convert.ToString(cellValue)); break;
                    case PropertyItemType.PropertyItemDouble: newValue = double.Parse(Convert.ToString(cellValue)); break;
                    case PropertyItemType.PropertyItemBool: newValue = Convert.ToBoolean(cellValue); break;
                    case PropertyItemType.PropertyItemCombo: newValue = item.Constraints.Find(c => c.Caption == (string)cellValue).Data; break;
                    default: newValue = Convert.ToString(cellValue); break;
                }
            }
            catch (Exception)
            {
                // Text that is not a number of the item's type is not taken: the old value shows again.
                pending = true;
                ScheduleRebuild();
                return;
            }
            raising = true;
            item.Value = newValue;
            try
            {
                if (ValueChanged != null)
                    ValueChanged(this, new _DPropertyGridEvents_ValueChangedEvent(item));
            }
            finally
            {
                raising = false;
                ScheduleRebuild();
            }
        }

        private void ScheduleRebuild()
        {
            if (!pending)
                return;
            if (IsHandleCreated)
                BeginInvoke(new Action(() => { if (pending) Rebuild(); }));
            else
                Rebuild();
        }
    }
}

namespace VSDComponents
{
    public class XPGContainer : UserControl
    {
        public AxXtremePropertyGrid.AxPropertyGrid propertyGrid = new AxXtremePropertyGrid.AxPropertyGrid();

        public XPGContainer()
        {
            propertyGrid.Dock = DockStyle.Fill;
            Controls.Add(propertyGrid);
        }

        public void SetReadOnlyToAllItems(bool readOnly)
        {
            foreach (PropertyGridItem item in propertyGrid.AllItems())
                item.ReadOnly = readOnly;
            propertyGrid.Rebuild();
        }
    }
}
