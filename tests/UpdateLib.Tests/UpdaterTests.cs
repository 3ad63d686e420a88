using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

namespace UpdateLib.Tests
{
    /// <summary>Each test gets a served folder with the stand-in on it, and an empty local folder.</summary>
    public class UpdaterTests : System.IDisposable
    {
        readonly TempFolder served = new TempFolder();
        readonly TempFolder local = new TempFolder();
        readonly UpdateServer.UpdateServer server;

        public UpdaterTests()
        {
            // Port 0 picks a free port, and Source builds the URL from it.
            server = new UpdateServer.UpdateServer( served.Path, 0 );
        }

        public void Dispose()
        {
            server.Dispose();
            served.Dispose();
            local.Dispose();
        }

        string Source { get { return "http://127.0.0.1:" + server.Port; } }

        string Fetched( string name )
        {
            // Fetched files, including the fetched list, are looked for in the Updater subfolder
            // of the local folder.
            return Path.Combine( local.Path, "Updater", name );
        }

        /// <summary>Writes the served folder's updater.xml through UpdateFileList, as a publisher does.</summary>
        void Publish( params string[] names )
        {
            // Entries start with a blank version and hash; FileListUpdate fills them from the
            // served files so that the list matches what is served.
            served.FileList( names.Select( n => new[] { n, "", "" } ).ToArray() );
            UpdateFileList list = new UpdateFileList( served.Path, "updater.xml" );
            list.FileListUpdate();
            list.Save();
        }

        /// <summary>Runs an Updater until it downloads, declines to download or fails, and returns its events.</summary>
        List<string> Run( string source, bool automatic, bool setDownload = false, IWebProxy proxy = null )
        {
            List<string> events = new List<string>();
            // The event is set when the run ends, by a declined download, AfterDownload or
            // Exception, and the test fails if none of these comes within 30 seconds.
            using ( ManualResetEvent finished = new ManualResetEvent( false ) )
            using ( Updater updater = new Updater( source, local.Path ) { AutomaticDownload = automatic, WebProxy = proxy } )
            {
                updater.BeforeUpdateFileList += ( s, e ) => events.Add( "BeforeUpdateFileList" );
                updater.AfterUpdateFileList += ( s, e ) => events.Add( "AfterUpdateFileList" );
                updater.BeforeFilesCheck += ( s, e ) => events.Add( "BeforeFilesCheck" );
                updater.AfterFilesCheck += ( s, e ) => events.Add( "AfterFilesCheck:" + string.Join( ",", e.Files.Select( f => f.FileName ) ) );
                updater.BeforeDownload += ( s, e ) =>
                {
                    events.Add( "BeforeDownload:" + e.Download );
                    // OR-ing lets setDownload turn a declined download into an accepted one
                    // without ever turning an automatic download off.
                    e.Download |= setDownload;
                    if ( !e.Download )
                        finished.Set();
                };
                updater.DownloadingFile += ( s, e ) => events.Add( e.State + ":" + e.FileEntry.FileName );
                updater.AfterDownload += ( s, e ) => { events.Add( "AfterDownload:" + e.Download ); finished.Set(); };
                updater.Exception += ( s, e ) => { events.Add( "Exception" ); finished.Set(); };

                updater.StartUpdate();
                Assert.True( finished.WaitOne( 30000 ) );
            }
            // Distinct folds repeated events, such as several Progress events for one file, so
            // that the sequences can be compared exactly.
            return events.Distinct().ToList();
        }

        [Fact]
        public void DownloadsTheFilesThatTheLocalFolderLacksOrHasChangedIntoUpdaterFolder()
        {
            // a.txt is identical locally and gets skipped. b.txt is missing, c.txt differs and
            // e.txt is empty, and these three are fetched in list order.
            served.File( "a.txt", "kept" );
            served.File( "b.txt", "fetched content" );
            served.File( "c.txt", "new content" );
            served.File( "e.txt", "" );
            Publish( "a.txt", "b.txt", "c.txt", "e.txt" );
            local.File( "a.txt", "kept" );
            local.File( "c.txt", "old content" );

            List<string> events = Run( Source, true );

            Assert.Equal( new[] { "BeforeUpdateFileList", "AfterUpdateFileList", "BeforeFilesCheck", "AfterFilesCheck:b.txt,c.txt,e.txt",
                "BeforeDownload:True", "Start:b.txt", "Progress:b.txt", "Done:b.txt", "Start:c.txt", "Progress:c.txt", "Done:c.txt",
                "Start:e.txt", "Progress:e.txt", "Done:e.txt", "AfterDownload:True" }, events );
            Assert.Equal( "fetched content", File.ReadAllText( Fetched( "b.txt" ) ) );
            Assert.Equal( "new content", File.ReadAllText( Fetched( "c.txt" ) ) );
            Assert.Equal( "", File.ReadAllText( Fetched( "e.txt" ) ) );
            // The served list is copied unchanged into the Updater folder.
            Assert.Equal( File.ReadAllText( served.File( "updater.xml" ) ), File.ReadAllText( Fetched( "updater.xml" ) ) );
            Assert.False( File.Exists( Fetched( "a.txt" ) ) );
        }

        [Fact]
        public void AFileWhoseContentDoesNotMatchItsHashIsReportedAndNotKept()
        {
            served.File( "b.txt", "listed content" );
            Publish( "b.txt" );
            // Overwriting the file after Publish leaves the list holding the old content's hash,
            // so the served bytes fail the check.
            served.File( "b.txt", "served content" );

            List<string> events = Run( Source, true );

            Assert.Contains( "InvalidHash:b.txt", events );
            Assert.DoesNotContain( "Done:b.txt", events );
            Assert.Equal( "AfterDownload:False", events.Last() );
            Assert.False( File.Exists( Fetched( "b.txt" ) ) );
        }

        [Fact]
        public void WithoutAutomaticDownloadOnlyABeforeDownloadHandlerStartsTheDownload()
        {
            served.File( "b.txt", "fetched content" );
            Publish( "b.txt" );
            string fetched = Fetched( "b.txt" );

            // Without automatic download, BeforeDownload reports False; with no handler setting
            // it, the run ends there and nothing is fetched.
            List<string> declined = Run( Source, false );
            Assert.Equal( "BeforeDownload:False", declined.Last() );
            Assert.False( File.Exists( fetched ) );

            List<string> accepted = Run( Source, false, setDownload: true );
            Assert.Equal( "AfterDownload:True", accepted.Last() );
            Assert.True( File.Exists( fetched ) );
        }

        [Fact]
        public void TheUpdaterGoesThroughItsWebProxy()
        {
            served.File( "b.txt", "fetched content" );
            Publish( "b.txt" );

            WebProxy proxy = new WebProxy( "http://127.0.0.1:" + server.Port );
            Assert.Equal( "AfterDownload:True", Run( "http://updates.example/", true, proxy: proxy ).Last() );
            Assert.True( File.Exists( Fetched( "b.txt" ) ) );
        }

        [Fact]
        public void AListedFileOutsideTheUpdaterFolderIsNotWritten()
        {
            string md5 = MiscLib.Encryption.MD5.ComputeFromFile( served.File( "escape.txt", "escaped" ) );
            // The listed name climbs out of the Updater folder while its hash matches, so only the
            // path makes this entry fail.
            served.FileList( new[] { "../escape.txt", "", md5 } );

            List<string> events = Run( Source, true );

            Assert.Contains( "Error:../escape.txt", events );
            Assert.Equal( "AfterDownload:False", events.Last() );
            Assert.False( File.Exists( Path.Combine( local.Path, "escape.txt" ) ) );
        }

        [Fact]
        public void AListThatCannotBeWrittenOrReadRaisesTheExceptionEvent()
        {
            served.File( "updater.xml", "not a file list" );
            string[] failed = { "BeforeUpdateFileList", "AfterUpdateFileList", "Exception" };

            // The first round puts a directory where the fetched list should go, which blocks
            // writing it. The second round removes the directory, so the list is written but
            // cannot be parsed. Both rounds end in Exception after AfterUpdateFileList.
            Directory.CreateDirectory( Fetched( "updater.xml" ) );
            Assert.Equal( failed, Run( Source, true ) );

            Directory.Delete( Fetched( "updater.xml" ) );
            Assert.Equal( failed, Run( Source, true ) );
        }

        [Fact]
        public void ASourceWithNoServerRaisesTheExceptionEvent()
        {
            // The URL is taken while the server is still listening; after Dispose nothing answers
            // on that port, so the run fails before AfterUpdateFileList.
            string source = Source;
            server.Dispose();

            Assert.Equal( new[] { "BeforeUpdateFileList", "Exception" }, Run( source, true ) );
        }
    }
}
