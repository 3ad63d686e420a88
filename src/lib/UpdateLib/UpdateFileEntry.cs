/*
 * Describes one file of the update list: its relative name, expected version, MD5 hash, size and
 * flags. It also holds CurrentVersion and MD5equals, which the list's check fills in from the
 * local copy. Update re-reads a file on disk and rewrites the entry from it, so a list can be
 * rebuilt from a folder of installed files.
 */
using System;
using System.Diagnostics;
using System.IO;
using MiscLib.Encryption;
using MiscLib.Misc;

namespace UpdateLib
{
    public class UpdateFileEntry
    {
        public const string ParamVersion = "Version";
        public const string ParamHash = "Hash";
        public const string ParamSize = "Size";
        public const string ParamDateTime = "DateTime";
        public const string ParamUpdateImmediately = "UpdateImmediately";
        public const string ParamVersionEmbedded = "VersionEmbedded";

        public const string FormatDateTime = @"yyyyMMddHHmmss";

        string _FileName;
        /// <summary>
        /// Default expected version for a new entry; Update bumps from it when a file has no
        /// readable version.
        /// </summary>
        Version _Version = new Version(0, 0, 0, 1);
        string _MD5hash;
        long _Size;

        DateTime datetime;
        bool updateImmediately;
        bool versionEmbedded;
        Version _CurrVersion;

        public string FileName { get { return _FileName; } set { _FileName = value; } }
        public bool VersionEmbedded { get { return versionEmbedded; } set { versionEmbedded = value; } }
        public System.Version Version { get { return _Version; } set { _Version = value; } }
        public string MD5hash { get { return _MD5hash; } set { _MD5hash = value; } }
        public long Size { get { return _Size; } set { _Size = value; } }
        public bool UpdateImmediately { get { return updateImmediately; } set { updateImmediately = value; } }
        public bool FileRun { get; set; }

        public System.Version CurrentVersion { get { return _CurrVersion; } set { _CurrVersion = value; } }
        public bool MD5equals { get; set; }

        public DateTime DateTime { get { return datetime; } set { datetime = value; } }
        public string Guid { get; set; }

        /// <summary>
        /// Throws on a null directory. Returns false without changes when the file is missing.
        /// Otherwise it overwrites version, hash, size, timestamp and VersionEmbedded from the
        /// file, and assigns a Guid only if none is set yet.
        /// </summary>
        public bool Update( string baseDirectory )
        {
            if ( baseDirectory == null )
                throw new System.ArgumentNullException( "BaseDirectory cannot be null" );

            string path = Path.Combine( baseDirectory, FileName );
            if ( !File.Exists( path ) )
                return false;

            FileInfo info = new FileInfo( path );
            bool hasVersion;
            System.Version version;
            String hash = MD5.ComputeFromFile( path );
            try
            {
                // FileVersionInfo reads the embedded version; new Version throws when FileVersion
                // is null or malformed, which sends files without a version to the catch.
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo( path );
                hasVersion = true;
                version = new System.Version( versionInfo.FileVersion );
            }
            catch
            {
                hasVersion = false;
                if ( hash != this.MD5hash ) // provizorni aplikace - reseni updatu stejnoho nazvu
                {
                    // zmenit jen posledni disit - nejde jen jedna vyvojova verze
                    version = new Version( this.Version.Major, this.Version.Minor, this.Version.Build, this.Version.Revision + 1 );
                }
                else
                {
                    version = this.Version;
                }
                this.CurrentVersion = version; // pokud neumim precist nastavit aktualni stejne jako novou
            }
            // Both paths store the version back, so a second Update on an unchanged file keeps it,
            // while a changed file bumps it again.
            this.Version = version; // resi dalsi iteraci kontroly souboru
            this.MD5hash = hash;
            this.Size = info.Length;
            this.DateTime = info.LastWriteTime;
            this.VersionEmbedded = hasVersion;
            if ( string.IsNullOrEmpty( this.Guid ) )
            {
                this.Guid = System.Guid.NewGuid().ToString();
            }

            return true;
        }

        public override string ToString()
        {
            return string.Format( "FN={0} Ver={1} Size={2} CurrVer={3}", this._FileName, this._Version, this._Size, this._CurrVersion );
        }
    }
}
