using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using PatchClient = BelbeTia.Core.AutoUpdate.Updater;
using Xunit;

namespace UpdateLib.Tests
{
    /// <summary>
    /// The stand-in serves a folder with a catalogue, a patch signed under a root that the test trusts, one
    /// signed under an untrusted root and an unsigned one; the default proxy points the patch client's fixed
    /// server address at it.
    /// </summary>
    public sealed class PatchServerFixture : IDisposable
    {
        public readonly TempFolder Served = new TempFolder();
        public readonly UpdateServer.UpdateServer Server;
        public readonly byte[] Signed;
        private readonly X509Certificate2 trusted;
        private readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;

        public PatchServerFixture()
        {
            Server = new UpdateServer.UpdateServer( Served.Path, 0 );
            Served.File( UpdateServer.UpdateServer.Catalogue,
                "<catalogue><product id=\"7\" latest=\"v2\" name=\"Game 1.2\" mandatory=\"1\" dlurl=\"http://patches.example/signed.exe\" /></catalogue>" );

            string exe = typeof( UpdateServer.UpdateServer ).Assembly.Location;
            File.Copy( exe, Served.File( "unsigned.exe" ) );
            File.Copy( exe, Served.File( "signed.exe" ) );
            File.Copy( exe, Served.File( "untrusted.exe" ) );
            Sign( "signed.exe", "UpdateLib Test" );
            Sign( "untrusted.exe", "Someone Else" );
            // Read after signing because signing changes the file; the tests compare downloads
            // with these bytes.
            Signed = File.ReadAllBytes( Served.File( "signed.exe" ) );

            // Only this certificate goes into the root store, so untrusted.exe stays under an
            // unknown root.
            trusted = new X509Certificate2( Served.File( "signed.exe.cer" ) );
            using ( X509Store store = RootStore() )
                store.Add( trusted );

            WebRequest.DefaultWebProxy = new WebProxy( "http://127.0.0.1:" + Server.Port );
        }

        /// <summary>Signs a served file with a new self-signed certificate, kept beside it as name.cer.</summary>
        private void Sign( string name, string subject )
        {
            // The order matters: makecert creates the key (.pvk) and a self-signed root
            // certificate (.cer), cert2spc wraps that certificate for signcode, and signcode signs
            // the file in place with both.
            Tool( "makecert", string.Format( "-r -n \"CN={1}\" -sv {0}.pvk {0}.cer", name, subject ) );
            Tool( "cert2spc", string.Format( "{0}.cer {0}.spc", name ) );
            Tool( "signcode", string.Format( "-spc {0}.spc -v {0}.pvk -a sha1 {0}", name ) );
        }

        private static X509Store RootStore()
        {
            // Opens the current user's root store for writing so that Add and Remove work; callers
            // dispose it with using.
            X509Store store = new X509Store( StoreName.Root, StoreLocation.CurrentUser );
            store.Open( OpenFlags.ReadWrite );
            return store;
        }

        private void Tool( string name, string arguments )
        {
            // Runs in the served folder so that the relative file names in the arguments resolve
            // there.
            ProcessStartInfo info = new ProcessStartInfo( name, arguments ) { WorkingDirectory = Served.Path, UseShellExecute = false };
            using ( Process process = Process.Start( info ) )
            {
                process.WaitForExit();
                // If a tool fails, the fixture fails, and so does every test in the class.
                Assert.Equal( 0, process.ExitCode );
            }
        }

        public void Dispose()
        {
            // Undoes each change the constructor made so that nothing outlives the test class.
            WebRequest.DefaultWebProxy = defaultProxy;
            using ( X509Store store = RootStore() )
                store.Remove( trusted );
            Server.Dispose();
            Served.Dispose();
        }
    }

    /// <summary>
    /// xUnit builds one fixture for the whole class but a new instance, and so a new client, for
    /// each test.
    /// </summary>
    public class PatchClientTests : IClassFixture<PatchServerFixture>
    {
        private readonly PatchServerFixture fixture;
        private readonly PatchClient client = new PatchClient();

        public PatchClientTests( PatchServerFixture fixture )
        {
            this.fixture = fixture;
        }

        [Fact]
        public void TrackUsageReportsItsIdsToThePatchServer()
        {
            PatchClient.TrackUsage( 7, "v1", 3, 42, "user-abc" );

            string log = File.ReadAllText( fixture.Served.File( UpdateServer.UpdateServer.UsageLog ) );
            Assert.Contains( "productid=7&versionuniqueid=v1&distid=3&userid=42&uniqueid=user-abc", log );
        }

        [Fact]
        public void PatchCheckOffersTheCataloguesNewerVersionOnlyToOlderOnes()
        {
            bool mandatory;
            string newName, newVersion, downloadURL;

            Assert.True( client.PatchCheck( 7, "v1", 3, out mandatory, out newName, out newVersion, out downloadURL ) );
            Assert.Equal( new object[] { true, "Game 1.2", "v2", "http://patches.example/signed.exe" },
                new object[] { mandatory, newName, newVersion, downloadURL } );

            // Asking with the latest version gets newver 0, so the check returns false and gives
            // no download URL.
            Assert.False( client.PatchCheck( 7, "v2", 3, out mandatory, out newName, out newVersion, out downloadURL ) );
            Assert.Null( downloadURL );
        }

        [Fact]
        public void PatchDownloadDeliversASignedPatchWithProgressOrStopsWhenCancelled()
        {
            using ( TempFolder dest = new TempFolder() )
            {
                string destPath = dest.File( "patch.exe" );
                List<int> progress = new List<int>();

                // A progress callback that returns true cancels the download, and no finished
                // patch may appear.
                Assert.False( client.PatchDownload( "http://patches.example/signed.exe", destPath, ( read, total, pct, left ) => true ) );
                Assert.False( File.Exists( destPath ) );

                // The cancelled run may leave a partial ~ file; deleting it makes the next
                // download start from zero instead of resuming.
                File.Delete( destPath + "~" );
                // Returning false lets the download go on. The last progress reported is 100, and
                // the ~ file is gone once the patch is in place.
                Assert.True( client.PatchDownload( "http://patches.example/signed.exe", destPath, ( read, total, pct, left ) => { progress.Add( pct ); return false; } ) );
                Assert.Equal( 100, progress.Last() );
                Assert.Equal( fixture.Signed, File.ReadAllBytes( destPath ) );
                Assert.False( File.Exists( destPath + "~" ) );
            }
        }

        [Fact]
        public void PatchDownloadResumesAPartialPatchAndAcceptsAnAlreadyCompleteOne()
        {
            using ( TempFolder dest = new TempFolder() )
            {
                string destPath = dest.File( "patch.exe" );
                int half = fixture.Signed.Length / 2;
                File.WriteAllBytes( destPath + "~", fixture.Signed.Take( half ).ToArray() );
                List<long> totals = new List<long>();

                Assert.True( client.PatchDownload( "http://patches.example/signed.exe", destPath, ( read, total, pct, left ) => { totals.Add( total ); return false; } ) );
                // The first total counts only the bytes still to fetch: a 1000-byte patch with 500
                // bytes on disk reports 500.
                Assert.Equal( fixture.Signed.Length - half, totals.First() );
                Assert.Equal( fixture.Signed, File.ReadAllBytes( destPath ) );

                File.WriteAllBytes( destPath + "~", fixture.Signed );
                Assert.True( client.PatchDownload( "http://patches.example/signed.exe", destPath, ( read, total, pct, left ) => { throw new InvalidOperationException( "nothing is left to read" ); } ) );
                Assert.Equal( fixture.Signed, File.ReadAllBytes( destPath ) );

                File.WriteAllBytes( destPath + "~", fixture.Signed.Take( half ).ToArray() );
                fixture.Server.IgnoreRanges = true;
                try
                {
                    Assert.True( client.PatchDownload( "http://patches.example/signed.exe", destPath, ( read, total, pct, left ) => false ) );
                }
                finally
                {
                    // Reset in finally because the server is shared with the other tests in the
                    // class.
                    fixture.Server.IgnoreRanges = false;
                }
                Assert.Equal( fixture.Signed, File.ReadAllBytes( destPath ) );
            }
        }

        [Fact]
        public void PatchDownloadRefusesAnUnsignedOrUntrustedPatchAndLeavesNothing()
        {
            using ( TempFolder dest = new TempFolder() )
            {
                string destPath = dest.File( "patch.exe" );

                foreach ( string patch in new[] { "unsigned.exe", "untrusted.exe" } )
                {
                    // Both downloads must throw, and neither the patch nor its ~ partial may
                    // remain; the same destination path serves both rounds.
                    Assert.ThrowsAny<Exception>( () => client.PatchDownload( "http://patches.example/" + patch, destPath, ( read, total, pct, left ) => false ) );
                    Assert.False( File.Exists( destPath ) );
                    Assert.False( File.Exists( destPath + "~" ) );
                }
            }
        }

        [Fact]
        public void LaunchUpdateWritesTheSettingsAndStartsTheUpdater()
        {
            using ( TempFolder dir = new TempFolder() )
            {
                // When run, this script writes a .started file beside itself as proof that it was
                // launched; chmod makes it executable.
                string updatePath = dir.File( "updater.sh", "#!/bin/sh\necho started > \"$0.started\"\n" );
                Process.Start( new ProcessStartInfo( "chmod", "+x \"" + updatePath + "\"" ) { UseShellExecute = false } ).WaitForExit();

                // Silent true appears as 1 in the settings checked below.
                client.LaunchUpdate( updatePath, "/apps/game", "/apps/game/game.exe", "-restarted", "/apps/game/game.exe.config", "Version", true );

                XmlDocument config = new XmlDocument();
                // The settings are read from a .config file beside the updater, as add elements
                // with key and value attributes.
                config.Load( updatePath + ".config" );
                Dictionary<string, string> settings = config.GetElementsByTagName( "add" ).Cast<XmlElement>()
                    .ToDictionary( e => e.GetAttribute( "key" ), e => e.GetAttribute( "value" ) );
                Assert.Equal( "/apps/game", settings["BelbeTia.Core.AutoUpdate.AppPath"] );
                Assert.Equal( "/apps/game/game.exe", settings["BelbeTia.Core.AutoUpdate.RestartAppExe"] );
                Assert.Equal( "-restarted", settings["BelbeTia.Core.AutoUpdate.RestartAppParams"] );
                Assert.Equal( "/apps/game/game.exe.config", settings["BelbeTia.Core.AutoUpdate.AppConfigPath"] );
                Assert.Equal( "Version", settings["BelbeTia.Core.AutoUpdate.AppConfigSetting"] );
                Assert.Equal( "1", settings["BelbeTia.Core.AutoUpdate.Silent"] );
                Assert.Equal( Process.GetCurrentProcess().Id.ToString(), settings["BelbeTia.Core.AutoUpdate.ParentProcess"] );

                // The updater runs as a separate process, so the test polls up to 100 times at 100
                // ms intervals, ten seconds in all, for its marker.
                for ( int i = 0; i < 100 && !File.Exists( updatePath + ".started" ); i++ )
                    System.Threading.Thread.Sleep( 100 );
                Assert.True( File.Exists( updatePath + ".started" ) );
            }
        }
    }
}
