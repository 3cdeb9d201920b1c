/*
 * Holds one dictionary entry: its number, a mark flag (selected), the cuneiform sign with its
 * Unicode, transliterations in Latin and Arabic script, the logogram, meanings in three languages,
 * a type and a hint.
 */
namespace X_CuneiformDictionary
{
    /// <summary>
    /// One row of the dictionary (CuneiformWords.xml).
    /// </summary>
    public class CuneiWord
    {
        /// <summary>
        /// In the test data the word at list index 2 has id 3 and the one at index 16 has id 17.
        /// </summary>
        public int id { get; set; }
        public bool selected { get; set; }
        public string cuneiform { get; set; }
        public string word { get; set; }
        public string wordAr { get; set; }
        public string logogram { get; set; }
        public string meaningAr { get; set; }
        public string meaningDe { get; set; }
        public string meaningEn { get; set; }
        public string type { get; set; }
        public string unicode { get; set; }
        public string hint { get; set; }
    }
}
