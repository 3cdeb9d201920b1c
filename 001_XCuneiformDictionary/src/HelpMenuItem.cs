/*
 * Holds one row of the help topic list: number, heading, title, text and image.
 */
namespace X_CuneiformDictionary
{
    public class HelpMenuItem
    {
        public int Id { get; set; }
        public string topic { get; set; }
        public string title { get; set; }
        public string content { get; set; }
        public string image { get; set; }
    }
}
