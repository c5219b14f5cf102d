namespace WFmusic
{
    /// <summary>
    /// One song record as returned by lookups; all fields are kept as strings.
    /// </summary>
    public class Song
    {
        /// <summary>
        /// 歌名
        /// </summary>
        public string SongName { set; get; }
        /// <summary>
        /// 专辑ID
        /// </summary>
        public string AlbumID { set; get; }
        public string SQFileHash { set; get; }
    }
}
