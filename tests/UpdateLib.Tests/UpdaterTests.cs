using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

namespace UpdateLib.Tests
{
    public class UpdaterTests
    {
        /// <summary>Writes the served folder's updater.xml through UpdateFileList, as a publisher does.</summary>
        static void Publish( TempFolder served, params string[] names )
        {
            served.FileList( names.Select( n => new[] { n, "", "" } ).ToArray() );
            UpdateFileList list = new UpdateFileList( served.Path, "updater.xml" );
            list.FileListUpdate();
            list.Save();
        }

        /// <summary>Runs an Updater until it downloads, declines to download or fails, and returns its events.</summary>
        static List<string> Run( string source, string baseDir, bool automatic, bool setDownload = false, IWebProxy proxy = null )
        {
            List<string> events = new List<string>();
            using ( ManualResetEvent finished = new ManualResetEvent( false ) )
            using ( Updater updater = new Updater( source, baseDir ) { AutomaticDownload = automatic, WebProxy = proxy } )
            {
                updater.BeforeUpdateFileList += ( s, e ) => events.Add( "BeforeUpdateFileList" );
                updater.AfterUpdateFileList += ( s, e ) => events.Add( "AfterUpdateFileList" );
                updater.BeforeFilesCheck += ( s, e ) => events.Add( "BeforeFilesCheck" );
                updater.AfterFilesCheck += ( s, e ) => events.Add( "AfterFilesCheck:" + string.Join( ",", e.Files.Select( f => f.FileName ) ) );
                updater.BeforeDownload += ( s, e ) =>
                {
                    events.Add( "BeforeDownload:" + e.Download );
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
            return events.Distinct().ToList();
        }

        [Fact]
        public void DownloadsTheFilesThatTheLocalFolderLacksIntoUpdaterFolder()
        {
            using ( TempFolder served = new TempFolder() )
            using ( TempFolder local = new TempFolder() )
            using ( UpdateServer.UpdateServer server = new UpdateServer.UpdateServer( served.Path, 0 ) )
            {
                served.File( "a.txt", "kept" );
                served.File( "b.txt", "fetched content" );
                Publish( served, "a.txt", "b.txt" );
                local.File( "a.txt", "kept" );

                List<string> events = Run( "http://127.0.0.1:" + server.Port, local.Path, true );

                Assert.Equal( new[] { "BeforeUpdateFileList", "AfterUpdateFileList", "BeforeFilesCheck", "AfterFilesCheck:b.txt",
                    "BeforeDownload:True", "Start:b.txt", "Progress:b.txt", "Done:b.txt", "AfterDownload:True" }, events );
                Assert.Equal( "fetched content", File.ReadAllText( Path.Combine( local.Path, "Updater", "b.txt" ) ) );
                Assert.Equal( File.ReadAllText( served.File( "updater.xml" ) ), File.ReadAllText( Path.Combine( local.Path, "Updater", "updater.xml" ) ) );
                Assert.False( File.Exists( Path.Combine( local.Path, "Updater", "a.txt" ) ) );
            }
        }

        [Fact]
        public void AFileWhoseContentDoesNotMatchItsHashIsReportedAndNotKept()
        {
            using ( TempFolder served = new TempFolder() )
            using ( TempFolder local = new TempFolder() )
            using ( UpdateServer.UpdateServer server = new UpdateServer.UpdateServer( served.Path, 0 ) )
            {
                served.File( "b.txt", "listed content" );
                Publish( served, "b.txt" );
                served.File( "b.txt", "served content" );

                List<string> events = Run( "http://127.0.0.1:" + server.Port, local.Path, true );

                Assert.Contains( "InvalidHash:b.txt", events );
                Assert.DoesNotContain( "Done:b.txt", events );
                Assert.Equal( "AfterDownload:False", events.Last() );
                Assert.False( File.Exists( Path.Combine( local.Path, "Updater", "b.txt" ) ) );
            }
        }

        [Fact]
        public void WithoutAutomaticDownloadOnlyABeforeDownloadHandlerStartsTheDownload()
        {
            using ( TempFolder served = new TempFolder() )
            using ( TempFolder local = new TempFolder() )
            using ( UpdateServer.UpdateServer server = new UpdateServer.UpdateServer( served.Path, 0 ) )
            {
                served.File( "b.txt", "fetched content" );
                Publish( served, "b.txt" );
                string fetched = Path.Combine( local.Path, "Updater", "b.txt" );

                List<string> declined = Run( "http://127.0.0.1:" + server.Port, local.Path, false );
                Assert.Equal( "BeforeDownload:False", declined.Last() );
                Assert.False( File.Exists( fetched ) );

                List<string> accepted = Run( "http://127.0.0.1:" + server.Port, local.Path, false, setDownload: true );
                Assert.Equal( "AfterDownload:True", accepted.Last() );
                Assert.True( File.Exists( fetched ) );
            }
        }

        [Fact]
        public void TheUpdaterGoesThroughItsWebProxy()
        {
            using ( TempFolder served = new TempFolder() )
            using ( TempFolder local = new TempFolder() )
            using ( UpdateServer.UpdateServer server = new UpdateServer.UpdateServer( served.Path, 0 ) )
            {
                served.File( "b.txt", "fetched content" );
                Publish( served, "b.txt" );

                WebProxy proxy = new WebProxy( "http://127.0.0.1:" + server.Port );
                Assert.Equal( "AfterDownload:True", Run( "http://updates.example/", local.Path, true, proxy: proxy ).Last() );
                Assert.True( File.Exists( Path.Combine( local.Path, "Updater", "b.txt" ) ) );
            }
        }

        [Fact]
        public void ASourceWithNoServerRaisesTheExceptionEvent()
        {
            int port;
            using ( TempFolder served = new TempFolder() )
            using ( UpdateServer.UpdateServer server = new UpdateServer.UpdateServer( served.Path, 0 ) )
                port = server.Port;

            using ( TempFolder local = new TempFolder() )
                Assert.Equal( new[] { "BeforeUpdateFileList", "Exception" }, Run( "http://127.0.0.1:" + port, local.Path, true ) );
        }
    }
}
