/*
 * Checks a remote version list and downloads, verifies and installs newer modules, driven from a
 * background thread. Init loads the proxy settings, remote list URL and installed module versions
 * from two XML files; CheckForUpdates then starts a thread that calls the routine for the current
 * UpdateStage again and again until the stage reaches usComplete. Each routine polls the last
 * download event and moves the shared static stage forward. Silent modules are applied in place,
 * while noisy modules need a user prompt and a progress form, and are handed to an extracted
 * updater process before the application exits.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Threading;
using System.Security.Cryptography;
using System.Windows.Forms;
using CoreLib;
using XmlNode = CoreLib.XmlNode;

namespace UpdateLib
{
	public class UpdateCore
	{
		public delegate void UpdatePerformed();
		public delegate void ConnectionFailure();

		public static event UpdatePerformed UpdateEvent;
		public static event ConnectionFailure FailureEvent;

		private enum UpdateStage
		{
			usSetup = 0,
			usRetrievingVersions = 1,
			usDownloadSilentUpdates = 2,
			usPerformSilentUpdate = 3,
			usDownloadNoisyUpdates = 4,
			usPerformNoisyUpdate = 5,
			usComplete = 6
		}

		private delegate void UpdateRoutine();

		/// <summary>
		/// Must run before CheckForUpdates, because every stage reads the paths, documents, proxy
		/// settings and version registry set here. Hashtable.Add throws if the version file lists
		/// the same module name twice, and so does calling Init twice with the same file.
		/// </summary>
		public static void Init(string updateDbPath, string versionDbPath, bool isUpdater)
		{
			m_updateDbPath = updateDbPath;
			m_versionDbPath = versionDbPath;
			m_updateDb = new XmlDoc(updateDbPath);
			m_versionDb = new XmlDoc(versionDbPath);
			m_isUpdater = isUpdater;
			
			XmlNode node = m_updateDb.GetNode("updater/sources/source", 0);
			// The first source's url becomes the remote version list; an empty value makes
			// Update_Setup end the run at once.
			m_remoteVersionList = (string)node.Attribute("url", "");

			node = m_updateDb.GetNode("updater/connection", 0);
			m_useProxy = Convert.ToBoolean(node.Attribute("proxy", "false"));
			m_proxyAddress = (string)node.Attribute("server", "");
			m_proxyPort = (string)node.Attribute("port", "");
			m_username = (string)node.Attribute("username", "");
			// The password is read as stored, which is the encrypted form the Password setter
			// produces, so the raw field is kept and only decrypted when read through Password.
			m_password = (string)node.Attribute("password", "");

			int nodeCount = m_versionDb.NodeCount("versions/module");
			for(int i=0; i<nodeCount; i++)
			{
				node = m_versionDb.GetNode("versions/module", i);
				string name = (string)node.Attribute("name", "");
				double version = Convert.ToDouble(node.Attribute("version", "0.0"));
				if(name.Length > 0)
				{
					m_versionRegistry.Add(name, version);
				}
			}

			// A missing or unparsable LastFailure date is treated as one year ago, so the next
			// connection failure passes the seven-day test in Update_RetrievingVersions and is
			// reported.
			if(m_updateDb.NodeCount("updater/LastFailure") == 0)
			{
				m_lastFailureTime = DateTime.Now.AddYears(-1);
			}
			else
			{
				try
				{
					node = m_updateDb.GetNode("updater/LastFailure", 0);
					m_lastFailureTime = DateTime.ParseExact(node.Value, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
				}
				catch
				{
					m_lastFailureTime = DateTime.Now.AddYears(-1);
				}
			}

			// An updater instance uses its own startup folder as the cache, and ApplyUpdates then
			// extracts into that folder's parent; a normal instance caches in a Cache subfolder.
			m_cachePath = (m_isUpdater)?Application.StartupPath:Application.StartupPath + "\\" + "Cache";
			Directory.CreateDirectory(m_cachePath);
		}

		public static void Shutdown()
		{
			if(m_updateThread != null)
			{
				m_updateThread.Abort();
			}
		}

		/// <summary>
		/// The password goes through the Password setter, so it is stored encrypted before
		/// SaveConfig writes it.
		/// </summary>
		public static void EnableProxy(string address, string port, string username, string password)
		{
			m_useProxy = true;
			m_proxyAddress = address;
			m_proxyPort = port;
			m_username = username;
			Password = password;
			SaveConfig();
		}

		public static void DisableProxy()
		{
			m_useProxy = false;
			m_proxyAddress = "";
			m_proxyPort = "";
			m_username = "";
			// The raw field is cleared directly, so an empty string is saved rather than an
			// encrypted empty value.
			m_password = "";
			SaveConfig();
		}

		/// <summary>
		/// Reuses the first connection node or creates one, then rewrites the whole update database
		/// file.
		/// </summary>
		private static void SaveConfig()
		{
			XmlNode node = (m_updateDb.NodeCount("updater/connection") > 0)?
				m_updateDb.GetNode("updater/connection", 0):
				m_updateDb.CreateNode("updater/connection");
			node.SetAttribute("proxy", (m_useProxy)?"true":"false");
			node.SetAttribute("server", m_proxyAddress);
			node.SetAttribute("port", m_proxyPort);
			node.SetAttribute("username", m_username);
			node.SetAttribute("password", m_password);
			m_updateDb.WriteXml(m_updateDbPath);
		}

		/// <summary>
		/// Resets the stage and event before starting, so a stale etComplete from an earlier run
		/// cannot advance the new one.
		/// </summary>
		public static void CheckForUpdates()
		{
			m_updateStage = UpdateStage.usSetup;
			m_lastEvent = WebDownload.EventType.etWaiting;
			m_updateThread = new Thread(new ThreadStart(UpdateThread));
			m_updateThread.Priority = ThreadPriority.BelowNormal;
			m_updateThread.Start();
		}

		/// <summary>
		/// Polls rather than blocks: each pass runs the current stage's routine once, and routines
		/// return quickly while a download is in progress. The stage value is used as an index into
		/// m_updateRoutines, so the array order must match the enum. The loop ends when a routine
		/// sets usComplete.
		/// </summary>
		private static void UpdateThread()
		{
			do
			{
				Application.DoEvents();
				if(m_updateRoutines[(int)m_updateStage] != null)
				{
					m_updateRoutines[(int)m_updateStage]();
				}
			}while(m_updateStage < UpdateStage.usComplete);
		}

		#region Update Stages

		//preperatory stage, this cleans up some of the mess associated with previous updates
		private static void Update_Setup()
		{
			// Deletes every file in the cache and any leftover updater.exe in the startup folder,
			// then starts downloading the remote version list to version.xml in the cache.
			if(m_remoteVersionList.Length > 0)
			{
				//cleanup the cache dir
				ArrayList filesToCleanup = FileUtils.ListFiles(m_cachePath, "*.*");
				foreach(string file in filesToCleanup)
				{
					File.Delete(file);
				}

				//delete updater just in case we were restarted
				if(File.Exists(Application.StartupPath + "\\updater.exe"))
				{
					File.Delete(Application.StartupPath + "\\updater.exe");
				}

				m_localPath = m_cachePath + "\\version.xml";
				m_downloader = new WebDownload(m_remoteVersionList, m_localPath, new WebDownload.DownloadEvent(DownloaderEvent));
				if(m_useProxy)
				{
					m_downloader.EnableProxy(m_proxyAddress, m_proxyPort, m_username, Password);
				}
				m_downloader.Begin();
				m_updateStage = UpdateStage.usRetrievingVersions;
			}
			else
			{
				m_updateStage = UpdateStage.usComplete;
			}
		}

		//once a version list has been retrived we determine applicable updates
		private static void Update_RetrievingVersions()
		{
			// DownloaderEvent sets m_lastEvent from the download, and this stage waits until it
			// becomes etComplete or etFailed; it is reset to etWaiting so one event is acted on
			// only once.
			if(m_lastEvent == WebDownload.EventType.etComplete)
			{
				m_lastEvent = WebDownload.EventType.etWaiting;
				XmlDoc remoteDb = new XmlDoc(m_localPath);
				m_noisyDownloadList.Clear();
				m_silentDownloadList.Clear();
				int nodeCount = remoteDb.NodeCount("versions/module");
				for(int i=0; i<nodeCount; i++)
				{
					XmlNode node = remoteDb.GetNode("versions/module", i);
					string moduleName = (string)node.Attribute("name", "");
					if(moduleName.Length > 0)
					{
						XmlNode subNode = (XmlNode)node.GetChild("info", 0);
						double moduleVersion = Convert.ToDouble(subNode.Attribute("version", "0.0"));
						string moduleType = (string)subNode.Attribute("type", "noisy");
						// A module is skipped when its installed version is the same or newer. For
						// example, installed 1.2 and remote 1.2 is skipped, while remote 1.3 is
						// kept.
						if(m_versionRegistry.ContainsKey(moduleName) && ((double)m_versionRegistry[moduleName]) >= moduleVersion)
						{
							continue;
						}

						subNode = (XmlNode)node.GetChild("source", 0);

						string source = (string)subNode.Attribute("url", "");
						string checksum = (string)subNode.Attribute("checksum", "");
						// Entries without both a url and a checksum are dropped, since the perform
						// stages need the checksum to verify the file.
						if(source.Length > 0 && checksum.Length > 0)
						{
							// An updater module goes into both lists: the silent pass downloads it
							// without applying it, and the noisy pass uses it to launch the
							// updater.
							if(moduleType == "updater")
							{
								m_silentDownloadList.Add(new UpdateEntry(moduleName, moduleVersion, source, checksum, moduleType));
								m_noisyDownloadList.Add(new UpdateEntry(moduleName, moduleVersion, source, checksum, moduleType));
							}
							else if(moduleType == "silent")
							{
								m_silentDownloadList.Add(new UpdateEntry(moduleName, moduleVersion, source, checksum, moduleType));
							}
							else
							{
								m_noisyDownloadList.Add(new UpdateEntry(moduleName, moduleVersion, source, checksum, moduleType));
							}
						}
					}
				}

				// Cleared here so that the next download stage starts its first file.
				m_downloadInitiated = false;
				if(m_silentDownloadList.Count > 1)
				{
					m_updateStage = UpdateStage.usDownloadSilentUpdates;
				}
				else if(m_noisyDownloadList.Count > 1 && CanUpdate())
				{
					m_updateStage = UpdateStage.usDownloadNoisyUpdates;
				}
				else
				{
					m_updateStage = UpdateStage.usComplete;
				}
			}
			else if(m_lastEvent == WebDownload.EventType.etFailed)
			{
				m_lastEvent = WebDownload.EventType.etWaiting;
				m_updateStage = UpdateStage.usComplete;
				// Failures are recorded and reported at most once per seven days. A last failure
				// 10 days ago gives Days = 10, so today's date is saved and FailureEvent is
				// raised; a failure 3 days ago ends the run with no report.
				if((DateTime.Now-m_lastFailureTime).Days > 7)
				{
					m_lastFailureTime = DateTime.Now;
					if(m_updateDb.NodeCount("updater/LastFailure") == 0)
					{
						m_updateDb.CreateNode("updater/LastFailure");
					}

					XmlNode node = m_updateDb.GetNode("updater/LastFailure", 0);
					node.Value = m_lastFailureTime.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
					m_updateDb.WriteXml(m_updateDbPath);
					if(FailureEvent != null)
					{
						FailureEvent();
					}
				}
			}
		}

		//download all the silent updates
		private static void Update_DownloadSilentUpdates()
		{
			// The first call starts the download of entry 0; later calls only check whether the
			// current file has finished.
			if(!m_downloadInitiated)
			{
				m_downloadInitiated = true;
				m_currentFile = 0;
				UpdateEntry entry = (UpdateEntry)m_silentDownloadList[m_currentFile];
				m_downloader = new WebDownload(entry.Url, m_cachePath + "\\" + entry.Name + ".upd", new WebDownload.DownloadEvent(DownloaderEvent));
				if(m_useProxy)
				{
					m_downloader.EnableProxy(m_proxyAddress, m_proxyPort, m_username, Password);
				}
				m_downloader.Begin();		
			}

			// Any event whose value is not below etComplete counts as finished, and the next file
			// is started. Each file is saved in the cache as the module name plus .upd, and that
			// path is rebuilt in the perform stage.
			if(m_lastEvent >= WebDownload.EventType.etComplete)
			{
				m_lastEvent = WebDownload.EventType.etWaiting;
				m_currentFile++;
				if(m_currentFile < m_silentDownloadList.Count)
				{
					UpdateEntry entry = (UpdateEntry)m_silentDownloadList[m_currentFile];
					m_downloader = new WebDownload(entry.Url, m_cachePath + "\\" + entry.Name + ".upd", new WebDownload.DownloadEvent(DownloaderEvent));
					if(m_useProxy)
					{
						m_downloader.EnableProxy(m_proxyAddress, m_proxyPort, m_username, Password);
					}
					m_downloader.Begin();		
				}
				else
				{
					m_updateStage = UpdateStage.usPerformSilentUpdate;
				}
			}
		}

		//once all the files are downloaded we write the update list and apply it
		private static void Update_PerformSilentUpdate()
		{
			// Clears the flag so the noisy download stage starts its first file.
			m_downloadInitiated = false;

			XmlTextWriter writer = new XmlTextWriter(m_cachePath + "\\updateList.xml", null);
			writer.WriteStartElement("updates");

			for(int i=0; i<m_silentDownloadList.Count; i++)
			{
				UpdateEntry entry = (UpdateEntry)m_silentDownloadList[i];
				string file = m_cachePath + "\\" + entry.Name + ".upd";

				// Updater entries are neither verified nor listed here; they are handled in the
				// noisy stage.
				if(entry.Type != "updater")
				{
					//compute its checksum and verify its correctness
					MD5 md5 = new MD5CryptoServiceProvider();
					FileStream reader = new FileStream(file, FileMode.Open);
					byte[] checksum = md5.ComputeHash(reader);
					reader.Close();
					// Builds an uppercase hex string from the MD5 bytes, two characters per byte;
					// for example, bytes 0x0A and 0xFF give "0AFF". Both sides are lowered before
					// comparing, so the expected checksum may use either case.
					string checksumStr = "";
					for(int j=0; j<checksum.Length; j++)
					{
						checksumStr += checksum[j].ToString("X2");
					}

					if(entry.Checksum.ToLower() != checksumStr.ToLower())
					{
						// A single mismatch ends the whole run before ApplyUpdates, so none of the
						// silent updates are applied.
						writer.Close();
						m_updateStage = UpdateStage.usComplete;
						return;
					}

					writer.WriteStartElement("update");
					writer.WriteAttributeString("name", entry.Name);
					writer.WriteAttributeString("file", file);
					writer.WriteAttributeString("version", entry.Version.ToString());
					writer.WriteEndElement();
				}
			}

			writer.WriteEndElement();
			writer.Close();

			// ApplyUpdates reads the updateList.xml written just above, so the writer must be
			// closed first.
			ApplyUpdates();

			if(m_noisyDownloadList.Count > 1 && CanUpdate())
			{
				m_updateStage = UpdateStage.usDownloadNoisyUpdates;
			}
			else
			{
				m_updateStage = UpdateStage.usComplete;
			}
		}

		//same as before but a progress form is shown and a program restart is required when were done
		private static void Update_DownloadNoisyUpdates()
		{
			if(!m_downloadInitiated)
			{
				m_downloadInitiated = true;
				// The form cannot be closed by the user until this stage or the perform stage sets
				// CanClose to true.
				m_updateForm = new UpdateProgressForm();
				m_updateForm.CanClose = false;
				m_updateForm.Show();

				m_lastEvent = WebDownload.EventType.etWaiting;
				m_currentFile = 0;
				UpdateEntry entry = (UpdateEntry)m_noisyDownloadList[m_currentFile];
				m_updateForm.CurrentFile = m_currentFile;
				m_updateForm.TotalFiles = m_noisyDownloadList.Count;
				m_downloader = new WebDownload(entry.Url, m_cachePath + "\\" + entry.Name + ".upd", new WebDownload.DownloadEvent(DownloaderEvent));
				if(m_useProxy)
				{
					m_downloader.EnableProxy(m_proxyAddress, m_proxyPort, m_username, Password);
				}
				m_downloader.Begin();		
			}

			// Cancelling closes the form and ends the run, and nothing downloaded so far is
			// applied.
			if(m_updateForm.Cancelled)
			{
				m_updateForm.CanClose = true;
				m_updateForm.Close();
				m_updateStage = UpdateStage.usComplete;
				return;
			}

			if(m_lastEvent >= WebDownload.EventType.etComplete)
			{
				m_lastEvent = WebDownload.EventType.etWaiting;
				m_currentFile++;
				if(m_currentFile < m_noisyDownloadList.Count)
				{
					m_updateForm.CurrentFile = m_currentFile;
					UpdateEntry entry = (UpdateEntry)m_noisyDownloadList[m_currentFile];
					m_downloader = new WebDownload(entry.Url, m_cachePath + "\\" + entry.Name + ".upd", new WebDownload.DownloadEvent(DownloaderEvent));
					if(m_useProxy)
					{
						m_downloader.EnableProxy(m_proxyAddress, m_proxyPort, m_username, Password);
					}
					m_downloader.Begin();	
				}
				else
				{
					m_updateStage = UpdateStage.usPerformNoisyUpdate;
				}
			}
			else
			{
				// While the current file is still downloading, its byte counts are copied to the
				// progress form on every poll.
				m_updateForm.BytesRead = m_downloader.BytesDownloaded;
				m_updateForm.BytesTotal = m_downloader.FileSize;
			}
		}

		//prepare files to update and then call the updater to initiate a copy, which is cleaner
		private static void Update_PerformNoisyUpdate()
		{
			m_downloadInitiated = false;
			string updaterFile = "";

			// The form is closed before verification, so a checksum mismatch still leaves it
			// closed.
			m_updateForm.CanClose = true;
			m_updateForm.Close();

			XmlTextWriter writer = new XmlTextWriter(m_cachePath + "\\updateList.xml", null);
			writer.WriteStartElement("updates");

			for(int i=0; i<m_noisyDownloadList.Count; i++)
			{
				UpdateEntry entry = (UpdateEntry)m_noisyDownloadList[i];
				string file = m_cachePath + "\\" + entry.Name + ".upd";

				//compute its checksum and verify its correctness
				MD5 md5 = new MD5CryptoServiceProvider();
				FileStream reader = new FileStream(file, FileMode.Open);
				byte[] checksum = md5.ComputeHash(reader);
				reader.Close();
				string checksumStr = "";
				for(int j=0; j<checksum.Length; j++)
				{
					checksumStr += checksum[j].ToString("X2");
				}

				if(entry.Checksum.ToLower() != checksumStr.ToLower())
				{
					writer.Close();
					m_updateStage = UpdateStage.usComplete;
					return;
				}

				// The updater package is verified like the others but is left out of the list; its
				// path is kept for extraction below.
				if(entry.Type == "updater")
				{
					updaterFile = file;
					continue;
				}

				writer.WriteStartElement("update");
				writer.WriteAttributeString("name", entry.Name);
				writer.WriteAttributeString("file", file);
				writer.WriteAttributeString("version", entry.Version.ToString());
				writer.WriteEndElement();
			}

			// The launcher element holds this executable's path, so ApplyUpdates, when later run
			// from the update list, restarts the application.
			writer.WriteStartElement("launcher");
			writer.WriteAttributeString("file", Application.ExecutablePath);
			writer.WriteEndElement();

			writer.WriteEndElement();
			writer.Close();

			// If no updater module was downloaded, the list is written but nothing applies it in
			// this run.
			if(updaterFile.Length == 0)
			{
				m_updateStage = UpdateStage.usComplete;
				return;
			}

			m_updateStage = UpdateStage.usComplete;

			// Each argument gets a leading space. For example, arguments "-a" and "b" give " -a
			// b".
			string updArgs = "";
			for(int i=0; i<ActionManager.Arguments.Length; i++)
			{
				updArgs += " " + ActionManager.Arguments[i];
			}

			string updaterExe = m_cachePath + "\\updater.exe";
			if(File.Exists(updaterExe))
			{
				File.Delete(updaterExe);
			}

			// Extracts the updater package into the cache, which is where updater.exe is expected,
			// then starts it with the application's arguments and exits so the files can be
			// replaced.
			ZipReader zipReader = new ZipReader(updaterFile);
			zipReader.Extract("*.*", m_cachePath, false, true);

			System.Diagnostics.Process updaterProc = new System.Diagnostics.Process();
			updaterProc.StartInfo.FileName = updaterExe;
			updaterProc.StartInfo.Arguments = updArgs;
			updaterProc.StartInfo.WorkingDirectory = Application.StartupPath;
			updaterProc.Start();

			Application.Exit();
		}
		#endregion

		/// <summary>
		/// Called by WebDownload; it only stores the event, and the stage routines on the update
		/// thread read and reset it.
		/// </summary>
		private static void DownloaderEvent(WebDownload.EventType eventType)
		{
			m_lastEvent = eventType;
		}

		/// <summary>
		/// Shows a Yes/No prompt, with text taken from LanguageDb, and returns true only for Yes.
		/// </summary>
		private static bool CanUpdate()
		{
			string message = LanguageDb.GetElement("text.update.userQuery.message");
			string caption = LanguageDb.GetElement("text.update.userQuery.caption");
			return (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
		}

		/// <summary>
		/// Reads updateList.xml from the cache and extracts each listed package over the
		/// installation folder, then records its version. The first entry missing a name or file
		/// stops the loop, so later entries are skipped. The versions are saved and UpdateEvent is
		/// raised before a launcher entry is handled.
		/// </summary>
		public static void ApplyUpdates()
		{
			GC.Collect();
			XmlDoc updateList = new XmlDoc(m_cachePath + "\\updateList.xml");
			int nodeCount = updateList.NodeCount("updates/update");
			// An updater instance runs from the cache folder, so it installs into the parent
			// folder; a normal instance installs into its own startup folder.
			string path = (m_isUpdater)?Application.StartupPath + "\\..\\":Application.StartupPath + "\\";
			for(int i=0; i<nodeCount; i++)
			{
				XmlNode node = updateList.GetNode("updates/update", i);
				string name = (string)node.Attribute("name", "");
				string file = (string)node.Attribute("file", "");
				string version = (string)node.Attribute("version", "1.0");
				if(name.Length == 0 || file.Length == 0)
					break;

				ZipReader reader = new ZipReader(file);
				reader.Extract("*.*", path, true, true);

				if(m_versionRegistry.ContainsKey(name))
				{
					m_versionRegistry[name] = Convert.ToDouble(version);
				}
				else
				{
					m_versionRegistry.Add(name, Convert.ToDouble(version));
				}
			}

			SaveVersionRegistry();
			if(UpdateEvent != null)
			{
				UpdateEvent();
			}

			// Only the noisy list writes a launcher, so only that path restarts the named
			// executable with the stored Arguments and exits this process.
			if(updateList.NodeCount("updates/launcher") == 1)
			{
				XmlNode node = updateList.GetNode("updates/launcher", 0);
				string launcher = (string)node.Attribute("file", "");
				if(File.Exists(launcher))
				{
					GC.Collect();
					System.Diagnostics.Process launcherProc = new System.Diagnostics.Process();
					launcherProc.StartInfo.FileName = launcher;
					launcherProc.StartInfo.Arguments = m_arguments;
					launcherProc.StartInfo.WorkingDirectory = Application.StartupPath;
					launcherProc.Start();

					Application.Exit();
				}
			}
		}

		/// <summary>
		/// Replaces the version file with one module element per registry entry. The elements
		/// follow the Hashtable key order, not the original file order.
		/// </summary>
		private static void SaveVersionRegistry()
		{
			if(File.Exists(m_versionDbPath))
			{
				File.Delete(m_versionDbPath);
			}

			XmlTextWriter writer = new XmlTextWriter(m_versionDbPath, null);
			writer.WriteStartElement("versions");

			string[] keys = new string[m_versionRegistry.Keys.Count];
			m_versionRegistry.Keys.CopyTo(keys, 0);

			foreach(string key in keys)
			{
				writer.WriteStartElement("module");
				writer.WriteAttributeString("name", key);
				writer.WriteAttributeString("version", Convert.ToString(m_versionRegistry[key]));
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
			writer.Close();
		}

		/// <summary>
		/// Write-only; the value is passed to the launcher process that ApplyUpdates starts.
		/// </summary>
		public static string Arguments
		{
			set { m_arguments = value; }
		}

		/// <summary>
		/// One downloadable module taken from the remote version list; type is "updater", "silent"
		/// or any other value, which is treated as noisy.
		/// </summary>
		class UpdateEntry
		{
			public UpdateEntry(string name, double version, string url, string checksum, string type)
			{
				m_name = name;
				m_version = version;
				m_url = url;
				m_checksum = checksum;
				m_type = type;
			}

			string m_name;
			double m_version;
			string m_url;
			string m_checksum;
			string m_type;

			public string Name
			{
				get { return m_name; }
			}

			public string Url
			{
				get { return m_url; }
			}

			public double Version
			{
				get { return m_version; }
			}

			public string Checksum
			{
				get { return m_checksum; }
			}

			public string Type
			{
				get { return m_type; }
			}
		}

		public static bool UseProxy
		{
			get { return m_useProxy; }
		}

		public static string ProxyAddress
		{
			get { return m_proxyAddress; }
		}

		public static string ProxyPort
		{
			get { return m_proxyPort; }
		}

		public static string Username
		{
			get { return m_username; }
		}

		/// <summary>
		/// The stored field always holds the encrypted text; reading decrypts it and writing
		/// encrypts it with the same fixed key strings, so both directions must use matching
		/// values.
		/// </summary>
		public static string Password
		{
			get { return (string)Security.DecryptString(m_password, "?Í5L=€33³af1æ>",
				"ÌÐÇÌÏ@ßÍÌL>'Ðš™™", "bž¾>ñ9?¤Û}½N~¿{WQ"); }
			set { m_password = Security.EncryptString(value, "?Í5L=€33³af1æ>",
					"ÌÐÇÌÏ@ßÍÌL>'Ðš™™", "bž¾>ñ9?¤Û}½N~¿{WQ"); }
		}

		/// <summary>
		/// Maps module name to installed version as a double; it is filled by Init and updated by
		/// ApplyUpdates.
		/// </summary>
		private static Hashtable m_versionRegistry = new Hashtable();
		private static ArrayList m_noisyDownloadList = new ArrayList();
		private static ArrayList m_silentDownloadList = new ArrayList();
		private static string m_remoteVersionList;
		private static string m_localPath;
		private static string m_cachePath;
		private static string m_updateDbPath;
		private static string m_versionDbPath;
		private static XmlDoc m_updateDb;
		private static XmlDoc m_versionDb;
		/// <summary>
		/// Tells a download stage whether its first file has been started; the stages that come
		/// before each download stage reset it to false.
		/// </summary>
		private static bool m_downloadInitiated = false;

		private static WebDownload m_downloader;
		private static UpdateStage m_updateStage;
		private static Thread m_updateThread;
		private static WebDownload.EventType m_lastEvent;
		private static int m_currentFile;
		private static bool m_useProxy = false;
		private static string m_proxyAddress = "";
		private static string m_proxyPort = "";
		private static string m_username = "";
		private static string m_password = "";
		private static string m_arguments = "";
		/// <summary>
		/// Indexed by UpdateStage values 0 to 6. The null slot for usComplete is never called,
		/// because the thread loop stops at that stage.
		/// </summary>
		private static UpdateRoutine[] m_updateRoutines = new UpdateRoutine[] 
		{
			new UpdateRoutine(Update_Setup), 
			new UpdateRoutine(Update_RetrievingVersions),
			new UpdateRoutine(Update_DownloadSilentUpdates),
			new UpdateRoutine(Update_PerformSilentUpdate),
			new UpdateRoutine(Update_DownloadNoisyUpdates),
			new UpdateRoutine(Update_PerformNoisyUpdate),
			null
		};
		/// <summary>
		/// Date of the last reported connection failure, used to limit failure reports to one per
		/// seven days.
		/// </summary>
		private static DateTime m_lastFailureTime;
		private static bool m_isUpdater;
		private static UpdateProgressForm m_updateForm;
	}
}
