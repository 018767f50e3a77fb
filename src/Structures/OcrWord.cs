namespace MelbeTor.Structures
{
    [System.Serializable]
    public class OcrWord
    {
        public string Text { get; set; }
        public int BlockIndex { get; set; }
        public int Confidence { get; set; }
        public double Top { get; set; }
        public double Left { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public int PageIndex { get; set; }
        public int Type { get; set; }
        public int Orientation { get; set; }

        /// <summary>
        /// Null when every character of the word was recognised with confidence.
        /// </summary>
        public OcrChar FirstUnconfidentChar { get; set; }
    }
}
