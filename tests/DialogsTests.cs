/*
 * Drives the effect sort and filter dialogs through Host.Answer, which runs ShowDialog and answers
 * the open dialog from a timer. The tests check how each apply check box enables the field editors
 * and which DialogResult the buttons leave. A separate test copies an EMSort with CloneSort and
 * compares every public field by reflection.
 */
using System.Windows.Forms;
using Example;
using Xunit;

namespace FX_Generator_Components.Tests
{
    public class DialogsTests
    {
        [Fact]
        public void EMSortForm_ApplySortGatesTheFieldsAndTheButtonsGiveTheResult()
        {
            Program.LoadHost();
            using (EMSortForm form = new EMSortForm())
            {
                CheckBox applySort = Host.Get<CheckBox>(form, "applySort_checkBox");
                CheckBox mfg = Host.Get<CheckBox>(form, "fieldMfg_checkBox");
                DialogResult result = DialogResult.None;
                string shown = Host.Answer(() => result = form.ShowDialog(), dialog =>
                {
                    // The handler runs while the dialog is modal. Turning the apply box off must
                    // disable the Mfg box but keep its check, and turning it back on must enable
                    // it again.
                    applySort.Checked = true;
                    mfg.Checked = true;
                    applySort.Checked = false;
                    Assert.False(mfg.Enabled);
                    Assert.True(mfg.Checked);
                    applySort.Checked = true;
                    Assert.True(mfg.Enabled);
                    Host.Get<Button>(dialog, "sortApply_button").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                // The captions come from the message texts, not from the designer.
                Assert.Contains("|Manufacturer|", shown);
                Assert.Contains("|Select the fields to sort by:|", shown);

                // The same form is shown a second time. A form closed through ShowDialog is
                // hidden, not disposed, so it can open again, and Cancel then gives
                // DialogResult.Cancel.
                Host.Answer(() => result = form.ShowDialog(), dialog => Host.Get<Button>(dialog, "sortCancel_button").PerformClick());
                Assert.Equal(DialogResult.Cancel, result);
            }
        }

        [Fact]
        public void EMSort_CloneSortCopiesEveryFlag()
        {
            EMSort sort = new EMSort { applySort = true, sortType = true, sortCaliber = true, sortDuration = true, sortEffectDescription = true, sortRef = true, sortMfg = true, sortVisualReference = true };
            EMSort clone = sort.CloneSort();
            // GetFields with no flags returns the public fields, so every flag set above is
            // compared. All were set to true, so a clone that left any of them false would fail.
            foreach (System.Reflection.FieldInfo field in typeof(EMSort).GetFields())
                Assert.Equal(field.GetValue(sort), field.GetValue(clone));
            // Changing the clone must leave the original true, which shows that CloneSort returns
            // a separate object.
            clone.sortMfg = false;
            Assert.True(sort.sortMfg);
        }

        [Fact]
        public void FilterForm_ApplyFilterGatesTheEditorsAndEachEditorGatesItsCheck()
        {
            Program.LoadHost();
            using (FilterForm form = new FilterForm())
            {
                DialogResult result = DialogResult.None;
                Host.Answer(() => result = form.ShowDialog(), dialog =>
                {
                    form.applyFilter_checkBox.Checked = true;
                    form.applyFilter_checkBox.Checked = false;
                    // With apply off, the caliber editor, the caliber box and the name box must
                    // all be disabled.
                    Assert.False(form.fieldCaliber_ultraCheckEditor.Enabled || form.caliberFrom_textBox.Enabled || form.nameFrom_comboBox.Enabled);
                    form.applyFilter_checkBox.Checked = true;
                    Assert.True(form.fieldCaliber_ultraCheckEditor.Enabled && form.caliberFrom_textBox.Enabled);
                    // An unchecked field is not checked: its empty boxes pass.
                    form.fieldName_ultraCheckEditor.Checked = false;
                    form.fieldCaliber_ultraCheckEditor.Checked = false;
                    Host.Get<Button>(dialog, "filterApply_button").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
            }
        }
    }
}
