// Stand-in for the larger program's hidden string table, which this part does not hold.
// It decodes nothing: it returns a placeholder that names the id, never the hidden text.
#pragma warning disable 1591

namespace ar
{
    internal class gr
    {
        public static string brh(int id)
        {
            return string.Format("<hidden string 0x{0:x}>", id);
        }
    }
}
