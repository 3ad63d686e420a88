/*
 * Runs a background loop that fetches updater.xml from SourceLocation and saves it under
 * BaseDirectory\Updater. It compares the listed files with those in BaseDirectory and downloads
 * the ones needing an update into the Updater folder. Each round raises BeforeUpdateFileList,
 * AfterUpdateFileList, BeforeFilesCheck, AfterFilesCheck, BeforeDownload (whose handlers decide on
 * downloading), DownloadingFile per file, and AfterDownload. The thread is built in the
 * constructor but started only by StartUpdate. Dispose stops it, and StopChecker is checked
 * between stages, so a stopping round skips its remaining events.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using MiscLib;
using MiscLib.Encryption;
using MiscLib.FileLogs;
using MiscLib.Misc;
using System.Net.Http;

namespace UpdateLib
{
    public class Updater : IDisposable
    {
        public const string UpdaterApplicationFileName = "Updater.exe";
        public const string UpdaterFile = "updater.xml";
        public const string UpdaterDir = "Updater";

        private bool disposed = false;
        /// <summary>
        /// Guards the setters of the configuration properties.
        /// </summary>
        private readonly object _syncRoot = new object();
        private Thread checkerThread = null;
        private bool stopChecker = false;
        private readonly object _syncChecker = new object();
        private string _SourceLocation;
        /// <summary>
        /// Delay before the first round; defaults to zero.
        /// </summary>
        private TimeSpan _StartInterval = new TimeSpan( 0, 0, 0 );
        /// <summary>
        /// Pause between rounds, one hour by default; failures use a fixed one-minute pause
        /// instead.
        /// </summary>
        private TimeSpan waitToNextUpdate = new TimeSpan( 0, 1, 0, 0 );
        private bool automaticDownload = false;
        /// <summary>
        /// Signalled by InterruptWait to end a pending Wait early; Wait resets it after each wake.
        /// </summary>
        private readonly ManualResetEvent waitHandle = new ManualResetEvent( false );
        private readonly Color ColorOK = Color.SaddleBrown;
        private readonly Color ColorERR = Color.Red;

        /// <summary>
        /// Proxy handed to the HttpClientHandler when the thread starts, so later changes don't
        /// reach a running loop.
        /// </summary>
        public IWebProxy WebProxy = null;

        public string BaseDirectory
        {
            get;
            internal set;
        }

        /// <summary>
        /// Trimmed and given a trailing slash so relative request URIs resolve under it. For
        /// example, a base ending in /app/ maps updater.xml to /app/updater.xml, while a base
        /// ending in /app would drop that segment and resolve updater.xml beside it.
        /// </summary>
        public string SourceLocation
        {
            get { return _SourceLocation; }
            set
            {
                if ( value == null )
                    throw new ArgumentNullException( "SourceLocation" );
                lock ( _syncRoot )
                {
                    _SourceLocation = value.Trim();
                    if ( !_SourceLocation.EndsWith( "/" ) )
                        _SourceLocation += "/";
                }
            }
        }

        /// <summary>
        /// Jestli automaticky stahnout zmenene soubory
        /// </summary>
        public bool AutomaticDownload
        {
            get
            {
                return automaticDownload;
            }
            set
            {
                lock ( _syncRoot )
                {
                    automaticDownload = value;
                }
            }
        }

        /// <summary>
        /// Read once by the thread before its first round, so changes after StartUpdate have no
        /// effect.
        /// </summary>
        public TimeSpan StartInterval
        {
            get
            {
                return _StartInterval;
            }
            set
            {
                _StartInterval = value;
            }
        }

        public TimeSpan WaitInterval
        {
            get { return waitToNextUpdate; }
            set
            {
                lock ( _syncRoot )
                {
                    waitToNextUpdate = value;
                }
            }
        }

        public event Delegate_FLog_ColorLog Event_ColorLog;

        public event ExceptionEventHandler Exception;

        public event EventHandler BeforeUpdateFileList;
        public event EventHandler AfterUpdateFileList;

        public event FilesCheckedEventHandler BeforeFilesCheck;
        public event FilesCheckedEventHandler AfterFilesCheck;

        public event DownloadEventHandler BeforeDownload;
        public event DownloadEventHandler AfterDownload;

        public event DownloadingFileEventHandler DownloadingFile;

        /// <summary>
        /// Delivers log lines with a color: ColorOK for progress and ColorERR for failures.
        /// </summary>
        protected virtual void OnLog( Color color, String text )
        {
            if ( Event_ColorLog != null ) { Event_ColorLog( color, text ); }
        }
        protected virtual void OnException( Exception exception )
        {
            if ( this.Exception != null )
                this.Exception( this, new ExceptionEventArgs( exception ) );
        }
        protected virtual void OnBeforeUpdateFileList()
        {
            if ( this.BeforeUpdateFileList != null )
                this.BeforeUpdateFileList( this, new EventArgs() );
        }
        protected virtual void OnAfterUpdateFileList()
        {
            if ( this.AfterUpdateFileList != null )
                this.AfterUpdateFileList( this, new EventArgs() );
        }
        protected virtual void OnBeforeFilesCheck( UpdateFileEntry[] Files )
        {
            if ( this.BeforeFilesCheck != null )
                this.BeforeFilesCheck( this, new UpdateFilesEventArgs( Files ) );
        }
        protected virtual void OnAfterFilesCheck( UpdateFileEntry[] Files )
        {
            if ( this.AfterFilesCheck != null )
                this.AfterFilesCheck( this, new UpdateFilesEventArgs( Files ) );
        }
        /// <summary>
        /// With no handlers, AutomaticDownload decides. With handlers, all of them see one shared
        /// DownloadEventArgs seeded with AutomaticDownload, and the value left in Download after
        /// the last handler is returned.
        /// </summary>
        protected virtual bool OnBeforeDownload( UpdateFileEntry[] Files )
        {
            if ( this.BeforeDownload != null )
            {
                DownloadEventArgs e = new DownloadEventArgs( Files, this.AutomaticDownload );
                this.BeforeDownload( this, e );
                return e.Download;
            }
            return this.AutomaticDownload;
        }
        /// <summary>
        /// Reuses DownloadEventArgs, here with Download reporting whether every attempted file
        /// succeeded.
        /// </summary>
        protected virtual void OnAfterDownload( UpdateFileEntry[] Files, bool FilesDownloadedOk )
        {
            if ( this.AfterDownload != null )
                this.AfterDownload( this, new DownloadEventArgs( Files, FilesDownloadedOk ) );
        }
        protected virtual void OnDownloadingFile( UpdateFileEntry Entry, DownloadingFileState state )
        {
            if ( this.DownloadingFile != null )
                this.DownloadingFile( this, new DownloadingFileEventArgs( Entry, state ) );
        }
        protected virtual void OnDownloadingFile( UpdateFileEntry Entry, int progress )
        {
            if ( this.DownloadingFile != null )
                this.DownloadingFile( this, new DownloadingFileEventArgs( Entry, progress ) );
        }
        protected virtual void OnDownloadingFile( UpdateFileEntry Entry, Exception exception )
        {
            if ( this.DownloadingFile != null )
                this.DownloadingFile( this, new DownloadingFileEventArgs( Entry, exception ) );
        }

        /// <summary>
        /// Na pozadavek bezi nasilne
        /// </summary>
        public void StartUpdate()
        {
            // Starts the thread on the first call; later calls signal the wait handle so the next
            // round begins without waiting out the interval.
            if ( ( this.checkerThread.ThreadState & ThreadState.Unstarted ) == ThreadState.Unstarted )
                this.checkerThread.Start();
            else
                InterruptWait();
        }

        public void Close()
        {
            this.Dispose();
        }

        #region constructors
        /// <summary>
        /// Validates both arguments (SourceLoc through the SourceLocation setter) and prepares a
        /// background thread that carries the caller's cultures. Nothing runs until StartUpdate.
        /// </summary>
        public Updater( string SourceLoc, string BaseDir )
        {
            this.SourceLocation = SourceLoc;
            if ( BaseDir == null )
                throw new ArgumentNullException( "BaseDir" );
            this.BaseDirectory = BaseDir.Trim();

            this.checkerThread = new Thread( UpdaterThreadBody )
            {
                IsBackground = true,
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };
        }
        #endregion

        #region implementation

        protected void InterruptWait()
        {
            this.waitHandle.Set();
        }

        /// <summary>
        /// Set by Dispose to end the loop and any download in progress.
        /// </summary>
        protected bool StopChecker
        {
            get
            {
                return this.stopChecker;
            }
            set
            {
                lock ( this._syncChecker )
                {
                    this.stopChecker = value;
                }
            }
        }

        /// <summary>
        /// Each round fetches the list, stores it, checks files, optionally downloads, then waits.
        /// A ThreadAbortException from Dispose ends the loop quietly, and the client is disposed in
        /// the finally block.
        /// </summary>
        protected void UpdaterThreadBody()
        {
            // The base address is captured here once, so SourceLocation changes made after the
            // thread starts only affect the log text.
            HttpClient Client = new HttpClient( new HttpClientHandler() { Proxy = this.WebProxy } ) {
                BaseAddress = new Uri(this.SourceLocation)
            };

            // A plain sleep, not the wait handle, so StartUpdate cannot shorten this initial
            // delay.
            Thread.Sleep( this._StartInterval );

            try
            {
                while ( !StopChecker )
                {
                    // update;
                    this.OnLog( ColorOK, "[Updater] BefforeUpdateFileList from " + this._SourceLocation + UpdaterFile + " to " + this.BaseDirectory + "\n" );
                    this.OnBeforeUpdateFileList();
                    String fileListXml;

                    // Network failures are reported, followed by a one-minute wait and a new
                    // round. ThreadAbortException is rethrown so it isn't handled as such a
                    // failure.
                    try
                    {
                        fileListXml = Client.GetStringAsync(UpdaterFile).GetAwaiter().GetResult();
                    }
                    catch ( ThreadAbortException )
                    {
                        throw;
                    }
                    catch ( Exception e )
                    {
                        this.OnLog( ColorERR, "[Updater] UpdateFileList Ex=" + e.Message + "\n" ); this.OnException( e );
                        this.Wait( new TimeSpan( 0, 1, 0 ) );
                        continue;
                    }
                    if ( !StopChecker )
                    {
                        this.OnLog( ColorOK, String.Format( "[Updater] AfterUpdateFileList size={0}B\n", fileListXml.Length ) );
                        this.OnAfterUpdateFileList();
                    }

                    // If the Updater folder can't be created, writing is skipped; the read below
                    // then fails on the missing file and takes the one-minute retry path.
                    bool writingOk = true;

                    // create dir
                    string updaterpath = System.IO.Path.Combine( this.BaseDirectory, UpdaterDir );
                    if ( !Directory.Exists( updaterpath ) )
                    {
                        try { System.IO.Directory.CreateDirectory( updaterpath ); }
                        catch ( ThreadAbortException ) { throw; }
                        catch { writingOk = false; }
                    }

                    string updaterPathFileName = System.IO.Path.Combine( updaterpath, UpdaterFile );
                    if ( writingOk )
                    {
                        try
                        {
                            // Saves the fetched XML as it is, replacing the previous copy.
                            using ( StreamWriter writer = new StreamWriter( updaterPathFileName ) )
                                writer.Write( fileListXml );
                        }
                        catch ( ThreadAbortException ) { throw; }
                        catch ( Exception e )
                        {
                            this.OnLog( ColorERR, "[Updater] Writing " + updaterPathFileName + " Ex=" + e.Message + "\n" ); this.OnException( e );
                            this.Wait( new TimeSpan( 0, 1, 0 ) );
                            continue;
                        }
                    }

                    UpdateFileEntry[] filesForDownload = new UpdateFileEntry[0];
                    if ( !this.StopChecker )
                    {
                        UpdateFileList UpdateList;
                        try
                        {
                            // Local files are looked up relative to BaseDirectory, since that
                            // becomes the list's UpdateDirectory.
                            UpdateList = new UpdateFileList( this.BaseDirectory, updaterPathFileName );
                        }
                        catch ( ThreadAbortException ) { throw; }
                        catch ( Exception e )
                        {
                            this.OnLog( ColorERR, "[Updater] Reading " + updaterPathFileName + " Ex=" + e.Message + "\n" ); this.OnException( e );
                            this.Wait( new TimeSpan( 0, 1, 0 ) );
                            continue;
                        }

                        this.OnLog( ColorOK, String.Format( "[Updater] BeforeFilesCheck Count={0}\n", UpdateList.Count ) );
                        this.OnBeforeFilesCheck( UpdateList.ToArray() );
                        foreach ( UpdateFileEntry fileEntry in UpdateList.ToArray() )
                        {
                            this.OnLog( ColorOK, String.Format( "[Updater] {0}\n", fileEntry ) );
                        }

                        // Only entries that need an update or can't be read locally end up here.
                        filesForDownload = UpdateList.CheckFiles();
                        this.OnLog( ColorOK, String.Format( "[Updater] AfterFilesCheck Count={0}\n", filesForDownload.Length ) );
                        this.OnAfterFilesCheck( filesForDownload );
                        foreach ( UpdateFileEntry fileEntry in filesForDownload )
                        {
                            this.OnLog( ColorOK, String.Format( "[Updater] {0}\n", fileEntry ) );
                        }
                    }

                    // download
                    if ( !this.StopChecker && this.OnBeforeDownload( filesForDownload ) )
                    {
                        bool filesDownloadedOk = true;
                        // Stops at the first failed file. filesDownloadedOk then stays false, and
                        // AfterDownload reports it with the whole list, including files never
                        // attempted.
                        foreach ( var e in filesForDownload )
                        {
                            filesDownloadedOk = filesDownloadedOk && this.DownloadFile( Client, e );
                            if ( this.StopChecker || !filesDownloadedOk )
                            {
                                break;
                            }
                        }
                        if ( !this.StopChecker )
                        {
                            this.OnLog( ColorOK, String.Format( "[Updater] AfterDownload {0} file(s)\n", filesForDownload.Length ) );
                            this.OnAfterDownload( filesForDownload, filesDownloadedOk );
                        }
                    }

                    // Waits the regular interval even after failed downloads, unless StartUpdate
                    // or Dispose signal earlier.
                    this.Wait( this.waitToNextUpdate );
                }
            }
            catch ( ThreadAbortException ) { }
            finally
            {
                Client.Dispose();
            }
        }

        /// <summary>
        /// A signal set while no wait was pending makes the next call return at once, and the Reset
        /// then clears it for the following wait. Skipped entirely once stopping.
        /// </summary>
        protected void Wait( TimeSpan span )
        {
            if ( !this.StopChecker )
            {
                this.waitHandle.WaitOne( span );
                this.waitHandle.Reset();
            }
        }

        /// <summary>
        /// Downloads one entry into BaseDirectory\Updater. Returns true when the file is already
        /// there with the listed hash, or when it arrives with that hash. Returns false after
        /// raising an Error or InvalidHash notice. Only UpdateImmediately entries are then moved
        /// into BaseDirectory.
        /// </summary>
        protected bool DownloadFile( HttpClient Client, UpdateFileEntry Entry )
        {
            Stream stream = null;
            FileStream fileStream = null;

            this.OnDownloadingFile( Entry, DownloadingFileState.Start );
            this.OnLog( ColorOK, "[Updater] Downloading " + Entry.FileName + "\n" );

            // Forward slashes become backslashes, so list names containing '/' map to subfolders.
            string pathFileName = System.IO.Path.Combine(System.IO.Path.Combine(BaseDirectory,UpdaterDir),Entry.FileName).Replace('/','\\');
            // Rejects names that resolve outside the Updater folder; for example, ..\app.exe
            // resolves to BaseDirectory\app.exe, which lacks the folder prefix. The trailing
            // separator stops a sibling such as UpdaterOld from passing the prefix test.
            string updaterPath = Path.GetFullPath( Path.Combine( BaseDirectory, UpdaterDir ) ) + Path.DirectorySeparatorChar;
            if ( !Path.GetFullPath( Path.Combine( updaterPath, Entry.FileName.Replace( '\\', '/' ) ) ).StartsWith( updaterPath, StringComparison.Ordinal ) )
            {
                this.OnDownloadingFile( Entry, new IOException( "The file name leaves the updater folder: " + Entry.FileName ) );
                return false;
            }

            if ( !Directory.Exists( Path.GetDirectoryName( pathFileName ) ) )
            {
                try { Directory.CreateDirectory( Path.GetDirectoryName( pathFileName ) ); }
                catch ( Exception e )
                {
                    this.OnDownloadingFile( Entry, e );
                    return false;
                }
            }

            string hash = string.Empty;

            // A copy left from an earlier round with the right hash counts as done without a
            // request.
            if ( File.Exists( pathFileName ) )
            {
                hash = MD5.ComputeFromFile( pathFileName );
                if ( hash.Equals( Entry.MD5hash ) )
                {
                    if ( !this.StopChecker )
                        this.OnDownloadingFile( Entry, DownloadingFileState.Done );
                    return true;
                }
            }

            try
            {
                stream = Client.GetStreamAsync(Entry.FileName).GetAwaiter().GetResult();

                // FileMode.Create truncates any older copy; the stream is opened read/write so the
                // hash can be computed by reading it back.
                fileStream = new FileStream( pathFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read );

                long totalDownloadedByte = 0;
                byte[] buffer = new byte[ 8192 ];
                int len = stream.Read( buffer, 0, buffer.Length );
                while ( !this.StopChecker && len > 0 )
                {
                    fileStream.Write( buffer, 0, len );
                    totalDownloadedByte += len;
                    // Percent of the listed Size. For example, Size 20000 after the first
                    // 8192-byte read gives 40.96, which rounds to 41. A zero Size reports 100, and
                    // values can exceed 100 when more bytes arrive than listed.
                    this.OnDownloadingFile( Entry, Convert.ToInt32( Entry.Size == 0 ? 100 : (double)totalDownloadedByte / Entry.Size * 100 ) );
                    len = stream.Read( buffer, 0, buffer.Length );
                }

                this.OnDownloadingFile( Entry, Convert.ToInt32( Entry.Size == 0 ? 100 : (double)totalDownloadedByte / Entry.Size * 100 ) );
                this.OnLog( ColorOK, "[Updater] Downloaded " + Entry.FileName + " Size=" + Misc.Bytes2String( Entry.Size ) + "\n" );

                // When stopping, the hash isn't recomputed and keeps its earlier value, which
                // differs from the listed one, so the partial file is normally deleted below.
                if ( !this.StopChecker )
                {
                    fileStream.Position = 0;
                    hash = MD5.Compute( fileStream );
                }

                if ( !hash.Equals( Entry.MD5hash ) )
                {
                    if ( !this.StopChecker )
                        this.OnDownloadingFile( Entry, DownloadingFileState.InvalidHash );

                    // Closed and cleared first so the delete can proceed and the finally block
                    // doesn't close it again.
                    fileStream.Close();
                    fileStream = null;

                    try { File.Delete( pathFileName ); }
                    catch { }

                    return false;
                }

                // Moves the verified file into BaseDirectory, replacing an existing one; move
                // failures are swallowed and still count as success.
                if ( Entry.UpdateImmediately )
                {
                    this.OnLog( ColorOK, "[Updater] Downloaded update immediately " + Entry.FileName + "\n" );

                    fileStream.Close();
                    fileStream = null;
                    try
                    {
                        string toFile = System.IO.Path.Combine( this.BaseDirectory, Entry.FileName );

                        string dir = System.IO.Path.GetDirectoryName( toFile );
                        if ( !System.IO.Directory.Exists( dir ) )
                            System.IO.Directory.CreateDirectory( dir );
                        else
                            File.Delete( toFile );
                        File.Move( pathFileName, toFile );
                    }
                    catch { }
                }
            }
            catch ( Exception e )
            {
                // Any failure in the request, the write or the hash is reported as an Error notice
                // and counts as a failure for the round.
                this.OnDownloadingFile( Entry, e );
                return false;
            }
            finally
            {
                if ( stream != null ) stream.Close();
                if ( fileStream != null ) fileStream.Close();
            }

            // Done is suppressed when stopping, so handlers only see it for a run that completed.
            if ( !this.StopChecker )
            {
                this.OnDownloadingFile( Entry, DownloadingFileState.Done );
                this.OnLog( ColorOK, "[Updater] Downloaded " + Entry.FileName + " ...\n" );
            }
            return true;
        }
        #endregion

        #region desctructor
        /// <summary>
        /// Runs once. If the thread was started, it sets StopChecker, wakes any Wait, aborts the
        /// thread and waits for it to end; an unstarted thread is just dropped.
        /// </summary>
        public void Dispose()
        {
            if ( this.disposed )
                return;

            this.disposed = true;

            if ( checkerThread != null )
            {
                StopChecker = true;

                if ( ( this.checkerThread.ThreadState & ThreadState.Unstarted ) != ThreadState.Unstarted )
                {
                    this.InterruptWait();
                    this.checkerThread.Abort();
                    this.checkerThread.Join();
                }
                this.checkerThread = null;
            }
        }
        #endregion
    }
}
