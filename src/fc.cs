#pragma warning disable 1591

namespace cb
{
    using System;

    internal class fc
    {
        /// <summary>
        /// The program's error log: writes the text to standard error.
        /// </summary>
        public static void ati(string text)
        {
            Console.Error.WriteLine(text);
        }
    }
}
