/*
 * Gives each test a private folder under the temp path, with helpers that write files and an
 * updater.xml file list. Dispose removes the folder and everything in it.
 */
using System;
using System.IO;

namespace UpdateLib.Tests
{
    /// <summary>A fresh folder under the system's temp folder, deleted on Dispose.</summary>
    public sealed class TempFolder : IDisposable
    {
        /// <summary>
        /// The N format gives 32 hex digits without dashes, so each instance gets its own folder.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine( System.IO.Path.GetTempPath(), "UpdateLibTests", Guid.NewGuid().ToString( "N" ) );

        public TempFolder()
        {
            Directory.CreateDirectory( Path );
        }

        /// <summary>
        /// With null content the method only returns the full path; with content it creates or
        /// overwrites the file first.
        /// </summary>
        public string File( string name, string content = null )
        {
            string path = System.IO.Path.Combine( Path, name );
            if ( content != null )
                System.IO.File.WriteAllText( path, content );
            return path;
        }

        /// <summary>Writes an updater.xml listing each (name, version, md5) and returns its path.</summary>
        public string FileList( params string[][] files )
        {
            // Each entry gets FileSize 0 and the three given strings in name, version, hash order.
            string xml = "<FileListDetails>";
            foreach ( string[] f in files )
                xml += string.Format( "<File FilePath=\"{0}\" FileSize=\"0\" FileVersion=\"{1}\" FileMD5=\"{2}\" />", f[0], f[1], f[2] );
            return File( "updater.xml", xml + "</FileListDetails>" );
        }

        public void Dispose()
        {
            // An IOException, for example from a file that is still open, leaves the folder in
            // place instead of failing the test.
            try { Directory.Delete( Path, true ); }
            catch ( IOException ) { }
        }
    }
}
