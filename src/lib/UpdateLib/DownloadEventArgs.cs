/*
 * Carries the file list plus a writable Download flag that handlers set to approve or report a
 * download.
 */
namespace UpdateLib
{
    public class DownloadEventArgs : UpdateFilesEventArgs
	{
		bool download;

        public DownloadEventArgs( UpdateFileEntry[] files, bool download )
            : base( files )
		{
			this.download = download;
		}

		public bool Download
		{
			get
			{
				return download;
			}
			set
			{
				download = value;
			}
		}
	}
}
