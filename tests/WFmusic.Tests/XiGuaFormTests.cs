/*
 * Drives XiGuaForm end to end. It starts MusicApi at the configured ApiUrl, types a keyword,
 * clicks search and checks the grid rows and list items. It then searches for a word nothing
 * matches and checks that both lists are emptied.
 */
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WFmusic.Tests
{
    public class XiGuaFormTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            // The search is recursive, and Single throws unless exactly one control has that name.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void SearchShowsMatchingSongsAndArtists()
        {
            MusicApi.Program.Start(ConfigurationManager.AppSettings["ApiUrl"]);
            using (var form = new XiGuaForm())
            {
                form.Show();
                var songs = Find<DataGridView>(form, "dgvSongs");
                var artists = Find<ListBox>(form, "lbArtists");

                Find<TextBox>(form, "txtKeyword").Text = "香";
                Find<Button>(form, "btnSearch").PerformClick();
                Assert.Equal(new[] { "七里香", "稻香" }, songs.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["SongName"].Value));
                Assert.Equal(new[] { "香草乐队" }, artists.Items.Cast<object>().Select(artists.GetItemText));

                Find<TextBox>(form, "txtKeyword").Text = "无此歌曲";
                Find<Button>(form, "btnSearch").PerformClick();
                Assert.Empty(songs.Rows);
                Assert.Empty(artists.Items);
            }
        }
    }
}
