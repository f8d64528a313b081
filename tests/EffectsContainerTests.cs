using System.Linq;
using System.Windows.Forms;
using Example;
using Xunit;

namespace FX_Generator_Components.Tests
{
    public class EffectsContainerTests
    {
        [Fact]
        public void ShowListOfEffects_ListsThumbnailsAndDetails()
        {
            MainForm window = Host.NewWindow();
            ListView thumbnails = window.effects.effectsContainer_ListView;
            Assert.Equal(new[] { "Peony", "Crossette", "Multi-break", "Fountain" }, thumbnails.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(4, thumbnails.LargeImageList.Images.Count);
            DataGridView details = Host.Get<DataGridView>(window.effects, "effectList_dataGridView");
            Assert.Equal(new object[] { "Fountain", "Gold fountain", "1", "Ground", "shoot(Fountain*FFD700*0*0)" }, details.Rows[3].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Assert.Equal("Aerial", details.Rows[0].Cells[3].Value);
        }
    }
}
