namespace X_CuneiformDictionary
{
    /// <summary>
    /// One row of Sentences.xml; hints holds the Arabic, German and English hint joined by '#'.
    /// </summary>
    public class Sentence
    {
        public string cuneiform { get; set; }
        public string logogrmms { get; set; }
        public string arabic { get; set; }
        public string german { get; set; }
        public string english { get; set; }
        public string hints { get; set; }
    }
}
