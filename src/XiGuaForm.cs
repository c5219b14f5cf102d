/*
 * Clicking search fetches matches for the keyword from ApiUrl, blocking the UI thread until the
 * reply arrives, then binds the songs to the grid and the artists to the list box.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace WFmusic
{
    /// <summary>
    /// 主窗口：按关键字查找歌曲和歌手
    /// </summary>
    public partial class XiGuaForm : Form
    {
        /// <summary>
        /// 搜索服务地址，取自 App.config 的 ApiUrl
        /// </summary>
        private readonly string ApiUrl = ConfigurationManager.AppSettings["ApiUrl"];

        public XiGuaForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 搜索：把结果里的歌曲和歌手分别显示出来
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // ApiUrl needs a trailing slash because "search" is appended directly; escaping keeps
            // the whole keyword in one query parameter, so 香 goes out as keyword=%E9%A6%99.
            string json = HttpHelper.HttpGet(ApiUrl + "search?keyword=" + Uri.EscapeDataString(txtKeyword.Text));
            JObject result = JObject.Parse(json);
            dgvSongs.DataSource = result["songs"].ToObject<List<Song>>();
            // Each artist is displayed through the DisplayMember "name" set in the designer.
            lbArtists.DataSource = result["artists"].ToObject<List<ArtistsItem>>();
        }
    }
}
