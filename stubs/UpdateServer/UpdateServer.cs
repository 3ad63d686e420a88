// Stand-in for the update server and the BelbeTia patch server, which can't be had here: a small HTTP
// server on 127.0.0.1 that serves the files of one folder to GET requests, plain or proxied (the absolute
// URI in the request line), with "Range: bytes=N-" (ignored when IgnoreRanges is set), and answers the
// patch client's /motd/vercheck.asp from the folder's catalogue.xml, logging usage reports to its usage.log, so that
// UpdateLib's Updater and the BelbeTia patch client run against it.
// Start: mono UpdateServer.exe <folder> <port>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace UpdateServer
{
    public class UpdateServer : IDisposable
    {
        public const string VersionCheckPath = "/motd/vercheck.asp";
        public const string Catalogue = "catalogue.xml";
        public const string UsageLog = "usage.log";

        private readonly string folder;
        private readonly TcpListener listener;

        /// <summary>Answers a range request with the whole file (200), as a server without range support does.</summary>
        public bool IgnoreRanges;

        public UpdateServer( string folder, int port )
        {
            this.folder = folder;
            listener = new TcpListener( IPAddress.Loopback, port );
            listener.Start();
            new Thread( Serve ) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ( (IPEndPoint)listener.LocalEndpoint ).Port; }
        }

        public static void Main( string[] args )
        {
            using ( UpdateServer server = new UpdateServer( args[0], int.Parse( args[1] ) ) )
            {
                Console.WriteLine( "Serving {0} on http://127.0.0.1:{1}/", args[0], server.Port );
                Thread.Sleep( Timeout.Infinite );
            }
        }

        private void Serve()
        {
            try
            {
                while ( true )
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem( _ => Answer( client ) );
                }
            }
            catch ( SocketException ) { } // the listener was stopped
            catch ( ObjectDisposedException ) { }
        }

        private void Answer( TcpClient client )
        {
            using ( client )
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader( stream, Encoding.ASCII );
                    string requestLine = reader.ReadLine();
                    if ( requestLine == null )
                        return;
                    string range = null;
                    for ( string line = reader.ReadLine(); !string.IsNullOrEmpty( line ); line = reader.ReadLine() )
                        if ( line.StartsWith( "Range: bytes=", StringComparison.OrdinalIgnoreCase ) )
                            range = line.Substring( "Range: bytes=".Length ).TrimEnd( '-' );

                    Uri uri = new Uri( new Uri( "http://127.0.0.1/" ), requestLine.Split( ' ' )[1] );
                    string urlPath = Uri.UnescapeDataString( uri.AbsolutePath );
                    string path = Path.Combine( folder, urlPath.TrimStart( '/' ) );
                    if ( urlPath == VersionCheckPath )
                        Send( stream, "200 OK", Encoding.UTF8.GetBytes( VersionCheck( uri.Query.TrimStart( '?' ) ) ) );
                    else if ( !File.Exists( path ) )
                        Send( stream, "404 Not Found", new byte[0] );
                    else if ( range == null || IgnoreRanges )
                        Send( stream, "200 OK", File.ReadAllBytes( path ) );
                    else
                    {
                        byte[] file = File.ReadAllBytes( path );
                        int from = int.Parse( range );
                        if ( from >= file.Length )
                            Send( stream, "416 Requested Range Not Satisfiable", new byte[0], "Content-Range: bytes */" + file.Length );
                        else
                            Send( stream, "206 Partial Content", file.Skip( from ).ToArray(),
                                string.Format( "Content-Range: bytes {0}-{1}/{2}", from, file.Length - 1, file.Length ) );
                    }
                }
                catch ( Exception e ) // the client went away, or a request it can't answer: the connection is closed
                {
                    Console.Error.WriteLine( e.Message );
                }
            }
        }

        /// <summary>
        /// The patch server's answer: a newer version from the catalogue, or \newver\0 when the asked
        /// version is the latest or the product is unknown. A usage report (userid, uniqueid) is logged.
        /// </summary>
        private string VersionCheck( string query )
        {
            Dictionary<string, string> args = query.Split( '&' ).Select( p => p.Split( new[] { '=' }, 2 ) )
                .ToDictionary( p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString( p[1] ) : "" );
            if ( args.ContainsKey( "userid" ) && args.ContainsKey( "uniqueid" ) )
                lock ( listener )
                    File.AppendAllText( Path.Combine( folder, UsageLog ), query + Environment.NewLine );

            string catalogue = Path.Combine( folder, Catalogue );
            if ( File.Exists( catalogue ) )
            {
                XmlDocument doc = new XmlDocument();
                doc.Load( catalogue );
                foreach ( XmlElement product in doc.GetElementsByTagName( "product" ) )
                    if ( product.GetAttribute( "id" ) == args["productid"] && product.GetAttribute( "latest" ) != args["versionuniqueid"] )
                        return string.Format( "\\newver\\1\\lockout\\{0}\\newvername\\{1}\\newunique\\{2}\\dlurl\\{3}",
                            product.GetAttribute( "mandatory" ), product.GetAttribute( "name" ), product.GetAttribute( "latest" ), product.GetAttribute( "dlurl" ) );
            }
            return "\\newver\\0";
        }

        private static void Send( Stream stream, string status, byte[] body, string header = null )
        {
            byte[] head = Encoding.ASCII.GetBytes( string.Format( "HTTP/1.1 {0}\r\nContent-Length: {1}\r\n{2}Connection: close\r\n\r\n",
                status, body.Length, header == null ? "" : header + "\r\n" ) );
            stream.Write( head, 0, head.Length );
            stream.Write( body, 0, body.Length );
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
