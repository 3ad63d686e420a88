using System;
using System.Net;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace BelbeTia.Core.AutoUpdate
{
	public delegate bool DownloadProgressFunc(long bytesDownloaded, long bytesTotal, int pctComplete, TimeSpan timeRemaining);

	public delegate bool PatchCheckDelegate(int productID, string versionUniqueID, int distributionID, 
		out bool mandatory, out string newName, out string newVersion, out string downloadURL);
	public delegate bool PatchDownloadDelegate(string downloadURL, string destPath, DownloadProgressFunc OnProgress);

	public class Updater
	{
		private const string VERCHECK_URL = "http://motd.updateserver.example:28900/motd/vercheck.asp";

		// Tell the patch server about usage
		public static void TrackUsage(int productID, string versionUniqueID, int distributionID, int userID, string uniqueID)
		{
			string url = string.Format("{0}?productid={1}&versionuniqueid={2}&distid={3}&userid={4}&uniqueid={5}", 
				VERCHECK_URL, productID, versionUniqueID, distributionID, userID, uniqueID);
			WebRequest request = WebRequest.Create(url);
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			if (response.StatusCode != HttpStatusCode.OK && 
				response.StatusCode != HttpStatusCode.PartialContent)
			{
				string statusDescription = response.StatusDescription;
				response.Close();
				throw new Exception("Web request failed - " + statusDescription);
			}

			response.Close();
		}
	
		// Check for updates
		public bool PatchCheck(int productID, string versionUniqueID, int distributionID, 
			out bool mandatory, out string newName, out string newVersion, out string downloadURL)
		{
			string url = string.Format("{0}?productid={1}&versionuniqueid={2}&distid={3}", 
				VERCHECK_URL, productID, versionUniqueID, distributionID);
			WebRequest request = WebRequest.Create(url);
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			if (response.StatusCode != HttpStatusCode.OK && 
				response.StatusCode != HttpStatusCode.PartialContent)
			{
				string statusDescription = response.StatusDescription;
				response.Close();
				throw new Exception("Web request failed - " + statusDescription);
			}

			StreamReader reader = new StreamReader(response.GetResponseStream());
			string body = reader.ReadToEnd();
			reader.Close();
			response.Close();

			Hashtable settings = new Hashtable();
			// The body is backslash-separated and every element is keyed to the one after it, so
			// values also become keys; "\newver\1\dlurl\x" yields newver=1, 1=dlurl, dlurl=x. The
			// loop starts at 1 to skip the text before the leading backslash.
			string[] pairs = body.Split('\\');
			for (int i = 1; i < pairs.Length - 1; i++)
				settings[pairs[i]] = pairs[i + 1];

			// An absent key reads as null, so a reply without "newver" counts as no update.
			if ((string)settings["newver"] == "1")
			{
				mandatory = ((string)settings["lockout"] == "1");
				newName = (string)settings["newvername"];
				newVersion = (string)settings["newunique"];
				downloadURL = (string)settings["dlurl"];
				return true;
			}
			else
			{
				mandatory = false;
				downloadURL = newName = newVersion = null;
				return false;
			}
		}

		// Download the patch
		public bool PatchDownload(string downloadURL, string destPath, DownloadProgressFunc OnProgress)
		{
			Stream respStream = null;
			HttpWebResponse response = null;
			FileStream fileOut = null;
			bool wasCanceled = false;
			long contentLength = 0;
			long bytesDownloaded = 0;
			// The partial download lives at destPath plus "~" and survives between calls, so a
			// later call resumes from its length.
			string tempPath = destPath + "~";
			long resumeFrom = 0;
			try
			{
				try
				{
					using (fileOut = File.OpenWrite(tempPath))
					{
						// The existing temp length is the resume offset, and seeking to the end
						// makes new bytes append to it.
						resumeFrom = fileOut.Length;
						fileOut.Seek(0, SeekOrigin.End);

						HttpWebRequest request = (HttpWebRequest)WebRequest.Create(downloadURL);
						if (resumeFrom > 0)
							request.AddRange((int)resumeFrom);

						response = (HttpWebResponse)request.GetResponse();
						if (response.StatusCode != HttpStatusCode.OK && 
							response.StatusCode != HttpStatusCode.PartialContent)
							throw new Exception("Web request failed - " + response.StatusDescription);

						// A 200 means the server sent the whole file instead of the requested
						// range, so the old partial bytes are dropped.
						if (response.StatusCode == HttpStatusCode.OK) // the whole file, not the rest of it
							fileOut.SetLength(0);

						contentLength = response.ContentLength;
						if (contentLength == 0) // so we don't divide by zero
							contentLength = 1;

						DateTime startTime = DateTime.Now;
						byte[] buffer = new byte[8192]; 
						respStream = response.GetResponseStream();
						int read;
						while ((read = respStream.Read(buffer, 0, buffer.Length)) > 0)
						{
							fileOut.Write(buffer, 0, read);
							bytesDownloaded += read;

							// Elapsed time is counted in whole seconds with a floor of 1. For
							// example, 40000 bytes after 4.7 s gives 4 s and 10000 B/s, so 60000
							// bytes left shows 6 s.
							long bytesPerSecond = bytesDownloaded / Math.Max(1, (int)DateTime.Now.Subtract(startTime).TotalSeconds);
							if (bytesPerSecond == 0)
								bytesPerSecond = 1;
							TimeSpan remaining = new TimeSpan(0, 0, (int)((contentLength - bytesDownloaded) / bytesPerSecond));
							// A true return from OnProgress cancels the download. The temp file is
							// kept so the next call can resume.
							if (OnProgress(bytesDownloaded, contentLength, 
								(int)(bytesDownloaded * 100 / contentLength), remaining))
							{
								wasCanceled = true;
								break;
							}
						}
					}
				}
				catch (WebException webex)
				{
					if (webex.Status != WebExceptionStatus.ProtocolError)
					{
						// delete the temporary file so we don't corrupt the "resume patch" logic
						File.Delete(tempPath);
						throw;
					}

					response = webex.Response as HttpWebResponse;
					if (response == null)
					{
						// delete the temporary file so we don't corrupt the "resume patch" logic
						File.Delete(tempPath); 
						throw;
					}

					if (response.StatusCode != HttpStatusCode.RequestedRangeNotSatisfiable)
					{
						// delete the temporary file so we don't corrupt the "resume patch" logic
						File.Delete(tempPath);
						throw;
					}

					// if we resumed from an offset, and we get this error, it means we already downloaded the whole file...
					// but we can't check (cleanly) for validity yet because we don't have the beginning of the file - so let rename code validate it.
					if (resumeFrom == 0)
					{
						// delete the temporary file so we don't corrupt the "resume patch" logic
						File.Delete(tempPath);
						throw;
					}
				}
			}
			finally
			{
				// This also runs when a 416 is swallowed below, so the error response gets closed.
				if (respStream != null)
					respStream.Close();

				if (response != null)
					response.Close();
			}

			// make sure we didn't get canceled
			if (wasCanceled)
				return false;

			// verify the certificate of the downloaded file
			try
			{
				// A file with no signature makes this throw. Any failure deletes the temp file so
				// the next attempt starts from zero.
				X509Certificate cert = X509Certificate.CreateFromSignedFile(tempPath);
				if (cert.Subject == null) 
					throw new Exception("Missing security certificate on patch");
				// The chain is built against the machine's trusted roots.
				if (!new X509Chain().Build(new X509Certificate2(cert)))
					throw new Exception("Untrusted security certificate on patch");
			}
			catch (System.Exception ex)
			{
				File.Delete(tempPath);
				throw ex;
			}

			// remove any existing installer
			if (File.Exists(destPath))
				File.Delete(destPath);
		
			// rename the temp file to the install file
			File.Move(tempPath, destPath);

			return true;
		}

		// Launch the updater program
		public void LaunchUpdate(string updatePath, string applicationPath, string restartExePath, string restartParams, string appConfigPath, string appConfigSetting, bool silent)
		{
			//
			// We pass the parameters to the updater by writing them in a config file associated with the updater
			//
			string updaterConfigFile = updatePath + ".config";
			// The updater reads its settings from the config file named after its own executable.
			XmlTextWriter xw = new XmlTextWriter(updaterConfigFile, null);
			xw.WriteStartDocument();
			xw.WriteStartElement("configuration");
			xw.WriteStartElement("appSettings");
			
			WriteSetting(xw, "BelbeTia.Core.AutoUpdate.AppConfigPath", appConfigPath);
			WriteSetting(xw, "BelbeTia.Core.AutoUpdate.AppConfigSetting", appConfigSetting);
			WriteSetting(xw, "BelbeTia.Core.AutoUpdate.AppPath", applicationPath);
			WriteSetting(xw, "BelbeTia.Core.AutoUpdate.ParentProcess", Process.GetCurrentProcess().Id.ToString());
			WriteSetting(xw, "BelbeTia.Core.AutoUpdate.RestartAppExe", restartExePath);
			WriteSetting(xw, "BelbeTia.Core.AutoUpdate.RestartAppParams", restartParams);
			WriteSetting(xw, "BelbeTia.Core.AutoUpdate.Silent", silent ? "1" : "0");

			xw.WriteEndElement(); // appSettings
			xw.WriteEndElement(); // configuration
			xw.WriteEndDocument();
			xw.Close();

			// The writer is closed before the updater starts, so the config file is complete when
			// it is read.
			Process.Start(updatePath);
		}

		private long GetRemoteFileSize(string url)
		{
			// Stays -1 if the request fails or the server sends no length.
			long fileSize = -1;
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			try
			{
				request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = "HEAD";
				response = (HttpWebResponse)request.GetResponse();
				fileSize = response.ContentLength;
				response.Close();
			}
			catch
			{
				// don't care
			}
			finally
			{
				if (response != null)
					response.Close();
			}
			return fileSize;
		}

		private void WriteSetting(XmlTextWriter xw, string key, string value)
		{
			xw.WriteStartElement("add");
			xw.WriteAttributeString("key", key);
			xw.WriteAttributeString("value", value);
			xw.WriteEndElement();
		}
	}
}
