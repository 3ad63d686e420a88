/*
 * Formats a byte count as a short size string with a unit.
 */
namespace MiscLib.Misc
{
    public static class Misc
    {
        private static readonly string[] Units = { "B", "kB", "MB", "GB", "TB" };

        public static string Bytes2String( long bytes )
        {
            double size = bytes;
            int unit = 0;
            // Divides by 1024 until the size drops below 1024 or reaches TB. For example, 1536
            // gives 1.5 kB, while 900 stays an integer and prints as 900 B.
            while ( size >= 1024 && unit < Units.Length - 1 )
            {
                size /= 1024;
                unit++;
            }
            return unit == 0 ? string.Format( "{0} {1}", bytes, Units[0] ) : string.Format( "{0:0.##} {1}", size, Units[unit] );
        }
    }
}
