/*
 * Tests UpdateFileList: filling in each entry's size, hash and version from the files on disk,
 * saving, choosing which listed files must be fetched, and the static edits to a saved list.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace UpdateLib.Tests
{
    public class UpdateFileListTests
    {
        /// <summary>
        /// The test expects this value to equal the MD5 of the five bytes that it writes to
        /// hello.txt.
        /// </summary>
        const string HelloMD5 = "5d41402abc4b2a76b9719d911017c592";

        [Fact]
        public void FileListUpdateAndSaveWriteSizeHashAndVersionThatAFreshListReadsBack()
        {
            using ( TempFolder dir = new TempFolder() )
            {
                dir.File( "hello.txt", "hello" );
                // Version and hash are left empty so that FileListUpdate has to fill them in from
                // the file.
                dir.FileList( new[] { "hello.txt", "", "" } );

                UpdateFileList list = new UpdateFileList( dir.Path, "updater.xml" );
                list.FileListUpdate();
                list.Save();

                UpdateFileEntry entry = new UpdateFileList( dir.Path, "updater.xml" ).FindEntry( "hello.txt" );
                Assert.Equal( 5, entry.Size );
                Assert.Equal( HelloMD5, entry.MD5hash, ignoreCase: true );
                Assert.Equal( new System.Version( 0, 0, 0, 1 ), entry.Version );

                // Save with a path writes the list there, and that copy reads back under its own
                // name.
                list.Save( dir.File( "copy.xml" ) );
                Assert.Equal( 5, new UpdateFileList( dir.Path, "copy.xml" ).FindEntry( "hello.txt" ).Size );
            }
        }

        [Fact]
        public void CheckFilesListsMissingFilesHigherVersionsAndChangedHashes()
        {
            using ( TempFolder dir = new TempFolder() )
            {
                // Copies of the UpdateLib assembly give the listed entries a real file version and
                // a known hash.
                string dll = typeof( Updater ).Assembly.Location;
                foreach ( string name in new[] { "old.dll", "same.dll", "changed.dll" } )
                    File.Copy( dll, dir.File( name ) );
                string hash = MiscLib.Encryption.MD5.ComputeFromFile( dll );
                string version = System.Diagnostics.FileVersionInfo.GetVersionInfo( dll ).FileVersion;

                // missing.txt is absent locally, old.dll is listed at a higher version than the
                // one on disk, same.dll matches on both version and hash, and changed.dll has the
                // same version but a different hash. Only same.dll is left out, and the results
                // keep list order.
                dir.FileList(
                    new[] { "missing.txt", "", HelloMD5 },
                    new[] { "old.dll", "99.0.0.0", hash },
                    new[] { "same.dll", version, hash },
                    new[] { "changed.dll", version, HelloMD5 } );

                string[] toFetch = new UpdateFileList( dir.Path, "updater.xml" ).CheckFiles().Select( e => e.FileName ).ToArray();
                Assert.Equal( new[] { "missing.txt", "old.dll", "changed.dll" }, toFetch );
            }
        }

        [Fact]
        public void UpdateFileVersionAndRemoveFileChangeOnlyListedEntries()
        {
            using ( TempFolder dir = new TempFolder() )
            {
                string path = dir.FileList( new[] { "a.txt", "1.0.0.0", HelloMD5 }, new[] { "b.txt", "1.0.0.0", HelloMD5 } );

                // Both static methods edit the saved file directly. For a name that is not listed
                // they return false, and the entries read back stay as they were.
                Assert.True( UpdateFileList.UpdateFileVersion( path, "a.txt", new System.Version( 2, 1, 0, 0 ) ) );
                Assert.False( UpdateFileList.UpdateFileVersion( path, "nope.txt", new System.Version( 3, 0 ) ) );
                Assert.Equal( new System.Version( 2, 1, 0, 0 ), new UpdateFileList( dir.Path, "updater.xml" ).FindEntry( "a.txt" ).Version );

                Assert.True( UpdateFileList.RemoveFile( path, "b.txt" ) );
                Assert.False( UpdateFileList.RemoveFile( path, "nope.txt" ) );
                Assert.Equal( new[] { "a.txt" }, new UpdateFileList( dir.Path, "updater.xml" ).Select( e => e.FileName ).ToArray() );
            }
        }
    }
}
