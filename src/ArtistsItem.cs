/*
 * Holds one artist record as three strings: id, name, pic.
 */
namespace WFmusic
{
    public class ArtistsItem
    {
        public string id { get; set; }
        public string name { get; set; }
        public string pic { get; set; }
    }
}
