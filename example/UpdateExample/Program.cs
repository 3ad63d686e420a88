// Runs UpdateLib's Updater once: mono UpdateExample.exe <sourceUrl> <folder>
using System;
using System.Threading;
using UpdateLib;

namespace UpdateExample
{
    public static class Program
    {
        /// <summary>
        /// With fewer than two arguments, indexing args throws before the updater exists.
        /// </summary>
        public static int Main( string[] args )
        {
            // Stays 1 unless AfterDownload reports a download, so errors and runs without one exit
            // with 1.
            int result = 1;
            using ( ManualResetEvent finished = new ManualResetEvent( false ) )
            using ( Updater updater = new Updater( args[0], args[1] ) { AutomaticDownload = true } )
            {
                updater.Event_ColorLog += ( color, text ) => Console.Write( text );
                updater.DownloadingFile += ( sender, e ) =>
                {
                    if ( e.State == DownloadingFileState.Done )
                        Console.WriteLine( "Downloaded file: " + e.FileEntry.FileName );
                };
                // Records the outcome before releasing the wait, so Main returns the right code.
                updater.AfterDownload += ( sender, e ) => { result = e.Download ? 0 : 1; finished.Set(); };
                updater.Exception += ( sender, e ) => { Console.WriteLine( "Error: " + e.Exception.Message ); finished.Set(); };

                updater.StartUpdate();
                // Blocks until AfterDownload or Exception sets the event; if neither fires, Main
                // never returns.
                finished.WaitOne();
            }
            return result;
        }
    }
}
