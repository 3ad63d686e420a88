// Stand-in for the update server, which can't be had here: a small HTTP server on 127.0.0.1 that serves
// the files of one folder to GET requests, plain or proxied (the absolute URI in the request line), so
// that UpdateLib's Updater and the BelbeTia patch client run against it.
// Start: mono UpdateServer.exe <folder> <port>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public class UpdateServer : IDisposable
    {
        private readonly string folder;
        private readonly TcpListener listener;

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
                    for ( string line = reader.ReadLine(); !string.IsNullOrEmpty( line ); line = reader.ReadLine() ) { }

                    Uri uri = new Uri( new Uri( "http://127.0.0.1/" ), requestLine.Split( ' ' )[1] );
                    string path = Path.Combine( folder, Uri.UnescapeDataString( uri.AbsolutePath ).TrimStart( '/' ) );
                    if ( File.Exists( path ) )
                        Send( stream, "200 OK", File.ReadAllBytes( path ) );
                    else
                        Send( stream, "404 Not Found", new byte[0] );
                }
                catch ( IOException ) { } // the client went away
            }
        }

        private static void Send( Stream stream, string status, byte[] body )
        {
            byte[] head = Encoding.ASCII.GetBytes( string.Format( "HTTP/1.1 {0}\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", status, body.Length ) );
            stream.Write( head, 0, head.Length );
            stream.Write( body, 0, body.Length );
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
