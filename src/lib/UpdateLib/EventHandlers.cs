/*
 * Declares the delegate types for the updater's exception, file-check and download events, each
 * taking a sender and its own argument type.
 */
namespace UpdateLib
{
    public delegate void ExceptionEventHandler( object sender, ExceptionEventArgs e );
    public delegate void FilesCheckedEventHandler( object sender, UpdateFilesEventArgs e );
    public delegate void DownloadEventHandler( object sender, DownloadEventArgs e );
    public delegate void DownloadingFileEventHandler( object sender, DownloadingFileEventArgs e );
}
