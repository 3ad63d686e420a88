/*
 * Event data holding the file entries a stage of the updater worked on, exposed read-only through
 * Files.
 */
using System;

namespace UpdateLib
{
    public class UpdateFilesEventArgs : EventArgs
	{
        private readonly UpdateFileEntry[] files;

		public UpdateFilesEventArgs( UpdateFileEntry[] files )
		{
			this.files = files;
		}

        public UpdateFileEntry[] Files
        {
            get
            {
                return files;
            }
        }
	}
}
