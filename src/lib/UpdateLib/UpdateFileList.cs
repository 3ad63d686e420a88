/*
 * Loads an XML list of File elements into UpdateFileEntry objects and compares each with the file
 * of the same relative name under UpdateDirectory. It can also write the list back as XML. The
 * constructor parses at once and runs CheckEntry on every entry, so CurrentVersion and MD5equals
 * are filled in. CheckFiles then reruns the comparison and returns the entries that need
 * downloading. Names are unique ignoring case, so Add replaces an entry of the same name. The
 * static helpers load a list file, edit one entry and save it back to the same path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using MiscLib.Encryption;

namespace UpdateLib
{
    public class UpdateFileList : IEnumerable<UpdateFileEntry>
    {
        string _UpdateDirectory;
        string _UpdateFileName;

        public string UpdateDirectory { get { return _UpdateDirectory; } set { _UpdateDirectory = value; } }
        public string UpdateFileName { get { return _UpdateFileName; } set { _UpdateFileName = value; } }
        public string UpdatePathFileName { get { return Path.Combine( UpdateDirectory, UpdateFileName ); } }
        /// <summary>
        /// Length in characters of the XML that DataDoc builds; the XML is rebuilt on each read.
        /// </summary>
        public int UpdateFileSize { get { return DataDoc.OuterXml.Length; } }
        public int Count { get { return ListFileEntry.Count; } }

        private readonly List<UpdateFileEntry> ListFileEntry = new List<UpdateFileEntry>();
        private readonly UpdateFileList FileList;

        /// <summary>
        /// Linear search comparing names ignoring case; returns -1 when the name is absent.
        /// </summary>
        private int FindEntryIndex( string filename )
        {
            for ( int i = 0; i < this.Count; i++ )
                if ( this[i].FileName.Equals( filename, StringComparison.CurrentCultureIgnoreCase ) )
                    return i;
            return -1;
        }

        public UpdateFileEntry this[ int index ]
        {
            get { return ListFileEntry[index]; }
        }

        /// <summary>
        /// A null file name leaves the list empty. When the file name is rooted, Path.Combine
        /// returns it unchanged, so a full path works here too. Load errors propagate to the
        /// caller.
        /// </summary>
        protected void ParseUpdateFile()
        {
            ListFileEntry.Clear();

            // xml
            if (_UpdateFileName != null)
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched.
                doc.XmlResolver = null;
                doc.Load(Path.Combine(_UpdateDirectory, _UpdateFileName));

                foreach( XmlElement e in doc.GetElementsByTagName("File") )
                {
                    string path =  e.GetAttribute("FilePath");

                    string size = e.GetAttribute("FileSize");
                    string md5 = e.GetAttribute("FileMD5");
                    string version = e.GetAttribute("FileVersion");
                    
                    bool run = false; 
                    // Convert.ToBoolean throws on a missing attribute (an empty string) or on text
                    // other than true or false, which leaves run false.
                    try { run = Convert.ToBoolean(e.GetAttribute("FileRun")); } catch (Exception) { }

                    string guid = "";
                    try { guid = e.GetAttribute("FileGuid"); } catch (Exception) { }

                    UpdateFileEntry FileEntry = new UpdateFileEntry();
                    bool errorFormat = false;

                    // Any parse failure drops the element. An empty FileSize fails
                    // Convert.ToUInt32, a malformed FileVersion fails new Version, and either one
                    // leaves the entry out of the list.
                    try
                    {
                        FileEntry.FileName = path;
                        FileEntry.Version = version.Length == 0 ? new Version("0.0.0.0") : new Version(version);
                        FileEntry.MD5hash = md5;
                        FileEntry.Size = Convert.ToUInt32(size);
                        FileEntry.DateTime = DateTime.MinValue;
                        FileEntry.UpdateImmediately = false;
                        FileEntry.VersionEmbedded = ( version.Length > 0 );
                        FileEntry.FileRun = run;
                        FileEntry.Guid = guid;

                        // Called for its effect on CurrentVersion and MD5equals; the result isn't
                        // used here.
                        CheckEntry(FileEntry);
                    }
                    catch { errorFormat = true; }

                    if (!errorFormat)
                        ListFileEntry.Add(FileEntry);
                }
            }
        }

        /// <summary>
        /// Decides whether the local copy under UpdateDirectory needs replacing. A missing file
        /// gives EntryVersionHigher, and an unreadable file or version gives ReadError. No usable
        /// version source gives MissingVersionInfo. Otherwise the listed and local versions are
        /// compared, and on a tie the hash decides.
        /// </summary>
        protected UpdateCheckResult CheckEntry( UpdateFileEntry FileEntry )
        {
            string version;
            Version ver = null;
            int compare;

            try
            {
                string path = Path.Combine( UpdateDirectory, FileEntry.FileName );
                if ( !File.Exists( path ) )
                    return UpdateCheckResult.EntryVersionHigher;
                FileEntry.MD5equals = FileEntry.MD5hash.Equals( MD5.ComputeFromFile( path ), StringComparison.InvariantCultureIgnoreCase );
            }
            catch
            {
                return UpdateCheckResult.ReadError;
            }

            if ( FileEntry.VersionEmbedded )
            {
                try
                {
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(Path.Combine(UpdateDirectory,FileEntry.FileName));
                    version = info.FileVersion ?? FileEntry.Version.ToString(); // a data file: its hash decides
                }
                catch
                {
                    return UpdateCheckResult.ReadError;
                }
            }
            else if (FileList != null)
            {
                UpdateFileEntry e = FileList.FindEntry(FileEntry.FileName);
                if (e!=null)
                    version = e.Version.ToString();
                else
                    version = "0.0.0.0";
            }
            else
                return UpdateCheckResult.MissingVersionInfo;

            try
            {
                ver = new Version( version );
            }
            catch
            {
                return UpdateCheckResult.MissingVersionInfo;
            }

            FileEntry.CurrentVersion = ver;

            compare = FileEntry.Version.CompareTo( ver );
            if ( compare < 0 )
                return UpdateCheckResult.EntryVersionLower;
            else if ( ( compare > 0 ) || ( compare == 0 && !FileEntry.MD5equals  ) )
                return UpdateCheckResult.EntryVersionHigher;
            return UpdateCheckResult.VersionEqual;
        }

        /// <summary>
        /// Refreshes each entry from its file on disk; entries whose file is missing stay
        /// unchanged.
        /// </summary>
        public void FileListUpdate()
        {
            foreach ( var e in ListFileEntry )
            {
                e.Update( UpdateDirectory );
            }
        }

        /// <summary>
        /// Throws on null. An entry whose name matches an existing one, ignoring case, replaces it
        /// at the same position.
        /// </summary>
        public void Add( UpdateFileEntry entry )
        {
            if ( entry == null )
                throw new ArgumentNullException( "UpdateFileEntry cannot be null" );
            int i = FindEntryIndex( entry.FileName );
            if ( i < 0 )
                ListFileEntry.Add( entry );
            else
                ListFileEntry[i] = entry;
        }

        /// <summary>
        /// Removes by reference, since UpdateFileEntry doesn't override Equals; returns false if
        /// that object isn't in the list.
        /// </summary>
        public bool Remove( UpdateFileEntry entry )
        {
            if ( entry == null )
                throw new ArgumentNullException( "UpdateFileEntry cannot be null" );
            return ListFileEntry.Remove( entry );
        }

        public UpdateFileEntry FindEntry( string filename )
        {
            int i = FindEntryIndex(filename);
            return i < 0 ? null : this[i];
        }

        /// <summary>
        /// Reruns CheckEntry on every entry and keeps those reporting EntryVersionHigher or
        /// ReadError. Lower, equal and MissingVersionInfo results are skipped.
        /// </summary>
        public UpdateFileEntry[] CheckFiles()
        {
            List<UpdateFileEntry> list = new List<UpdateFileEntry>();

            foreach ( var e in ListFileEntry )
            {
                UpdateCheckResult res = CheckEntry( e );
                if ( res == UpdateCheckResult.EntryVersionHigher || res == UpdateCheckResult.ReadError )
                    list.Add( e );
            }

            return list.ToArray();
        }

        /// <summary>
        /// Parses the file right away, so a missing or malformed XML file makes the constructor
        /// throw.
        /// </summary>
        public UpdateFileList( string UpdateDir, string FileName )
        {
            _UpdateDirectory = UpdateDir;
            _UpdateFileName = FileName;
            this.FileList = null;
            ParseUpdateFile();
        }

        public UpdateFileEntry[] ToArray()
        {
            return ListFileEntry.ToArray();
        }

        /// <summary>
        /// Builds a new document on each access. Name, size, hash and version are always written.
        /// FileRun is written only when true and FileGuid only when non-empty. DateTime,
        /// UpdateImmediately and the check results are not stored.
        /// </summary>
        public XmlDocument DataDoc
        {
            get
            {
                XmlDocument xml = new XmlDocument();
                xml.AppendChild( xml.CreateXmlDeclaration( "1.0", "utf-8", "yes" ) );
                xml.AppendChild( xml.CreateElement( "FileListDetails" ) );
                foreach ( var e in ListFileEntry )
                {
                    XmlElement f = xml.CreateElement( "File" );
                    f.SetAttribute( "FilePath", e.FileName );
                    f.SetAttribute( "FileSize", e.Size.ToString() );
                    f.SetAttribute( "FileMD5", e.MD5hash );
                    f.SetAttribute( "FileVersion", e.Version.ToString() );
                    if (e.FileRun) f.SetAttribute( "FileRun", e.FileRun.ToString() );
                    if (!string.IsNullOrEmpty(e.Guid)) f.SetAttribute( "FileGuid", e.Guid );
                    
                    xml.DocumentElement.AppendChild( f );
                }

                return xml;
            }
        }
        public void Save( string filename )
        {
                DataDoc.Save( filename );
        }

        /// <summary>
        /// Writes to updater.xml inside UpdateDirectory, not to UpdateFileName.
        /// </summary>
        public void Save()
        {
            Save( Path.Combine( UpdateDirectory, Updater.UpdaterFile ) );
        }

        /// <summary>
        /// Loads the list at updaterFilePath, sets the version of the named entry and saves back to
        /// the same path. Returns false, without saving, when the name isn't listed. Elements that
        /// failed to parse are not in the reloaded list, so they are not written back.
        /// </summary>
        public static bool UpdateFileVersion(String updaterFilePath, String filename, Version version)
        {
            if (updaterFilePath == null || filename == null || version == null)
                throw new ArgumentNullException();

            UpdateFileList list = new UpdateFileList( Path.GetDirectoryName( updaterFilePath ), Path.GetFileName( updaterFilePath ) );
            UpdateFileEntry entry = list.FindEntry( filename );
            if ( entry == null )
                return false;
            entry.Version = version;
            list.Save( updaterFilePath );
            return true;
        }   

        /// <summary>
        /// Same load, edit and save cycle as UpdateFileVersion, but removing the named entry.
        /// </summary>
        public static bool RemoveFile( String updaterFilePath, String filename )
        {
            if ( updaterFilePath == null || filename == null )
                throw new ArgumentNullException();

            UpdateFileList list = new UpdateFileList( Path.GetDirectoryName( updaterFilePath ), Path.GetFileName( updaterFilePath ) );
            UpdateFileEntry entry = list.FindEntry( filename );
            if ( entry == null )
                return false;
            list.Remove( entry );
            list.Save( updaterFilePath );
            return true;
        }

        #region IEnumerable<UpdateFileEntry> Members

        public IEnumerator<UpdateFileEntry> GetEnumerator()
        {
            return this.ListFileEntry.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.ListFileEntry.GetEnumerator();
        }

        #endregion
    }
}
