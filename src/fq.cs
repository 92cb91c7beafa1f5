#pragma warning disable 1591

namespace bf
{
    internal class fq
    {
        internal class fr
        {
            /// <summary>
            /// Parses the whole text as an int; throws on any other text.
            /// </summary>
            public static int bhe(string text)
            {
                return int.Parse(text);
            }
        }
    }
}
