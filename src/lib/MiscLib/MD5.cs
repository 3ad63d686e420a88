/*
 * Computes an MD5 hash as a hex string, either of a stream or of a file that is opened for reading
 * and closed once it is hashed.
 */
using System;
using System.IO;

namespace MiscLib.Encryption
{
    public static class MD5
    {
        public static string ComputeFromFile( string path )
        {
            using ( FileStream stream = File.OpenRead( path ) )
                return Compute( stream );
        }

        public static string Compute( Stream stream )
        {
            // BitConverter writes byte pairs joined by dashes, so removing the dashes leaves 32
            // uppercase hex digits.
            using ( System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create() )
                return BitConverter.ToString( md5.ComputeHash( stream ) ).Replace( "-", "" );
        }
    }
}
