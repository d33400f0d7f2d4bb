namespace Calritor.TimeFlash
{
	using Calritor.TimeFlash.Branding;
	using System;
	using System.Net;
	using System.Runtime.Remoting.Messaging;
	using System.Windows;
	using System.Xml;


	/// <summary>
	/// Looks up the newest release on a thread pool thread and reports it through App.UserInput; a
	/// failed or empty check leaves UserInput unchanged.
	/// </summary>
	internal class AsyncUpdater
	{
		private class UpdaterState
		{
			/// <summary>
			/// Both stay null unless a matching product supplies them.
			/// </summary>
			public string latestVersion;
			public string installerUri;
		}

		/// <summary>
		/// This delegate allows for asynchronously looking to the XML file online for version information 
		/// and returning that information.
		/// </summary>
		private delegate UpdaterState AsyncUpdateCheck();

        // begins thread to look for updates
		public static void CheckForUpdates()
		{
			AsyncUpdateCheck updateCheck = UpdateCheck;
			// UpdateCheckResult calls EndInvoke, matching this BeginInvoke.
			updateCheck.BeginInvoke(UpdateCheckResult, null);
		}


		/// <summary>
		/// Downloads the XML file from the internet according to ApplicationParameters.VersionUri, identifies the
		/// version number and installer location of the product with an upgrade code that exactly matches
		/// ApplicationParameters.UpgradeCode, and passes them back. The fields stay null
		/// if the check could not be completed for any reason.
		/// </summary>
		private static UpdaterState UpdateCheck()
		{
			UpdaterState updaterState = new UpdaterState();
			XmlReader reader = null;

			try
			{
                // Create a credential object to use in XML reader
				XmlUrlResolver xmlResolver = new XmlUrlResolver();
				// The version file is fetched with the same credentials as the FTP upload.
				xmlResolver.Credentials = new NetworkCredential(ApplicationParameters.FtpUploadUser, ApplicationParameters.FtpUploadPassword);
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				readerSettings.XmlResolver = xmlResolver;
				reader = XmlReader.Create(ApplicationParameters.VersionUri, readerSettings);

				// XML File Structure:
				//		Product				(products are sequential)
				//			Version			(Checked against version number in ApplicationParameters)
				//			Location		(Path to installer)
				//		Product
				//			Version
				//			Location

				// this loop will iterate through all of the products in the XML file
				reader.ReadToFollowing("product");
				// Every product whose UpgradeCode matches exactly is read, so a later match
				// overwrites values taken from an earlier one.
				do
				{
					// only read the product whose upgrade code matches
					if (reader["UpgradeCode"] == ApplicationParameters.UpgradeCode)
					{
						// Steps off the product start tag; IsStartElement then skips whitespace
						// and tests the first child.
						reader.Read();

						// this loop will iterate through all of the elements inside a single product
						while (reader.IsStartElement())
						{
							if (reader.Name == "version")
							{
								updaterState.latestVersion = reader.ReadString();
							}
							else if (reader.Name == "location")
							{
								updaterState.installerUri = reader.ReadString();
							}
							else
							{
								// Child elements must hold only text; a nested element makes
								// ReadEndElement throw, ending the check with whatever was read so
								// far.
								reader.ReadString();
							}
							reader.ReadEndElement();
						}
					}
				} while (reader.ReadToNextSibling("product"));
			}
			catch (Exception ex)	// derived exceptions: ArgumentNullException, IOException
			{
				// don't communicate this failure to the user, because we might just not be connected to
				// the internet
			}
			finally
			{
				// closing the reader closes the stream it downloads
				if (reader != null)
					reader.Close();
			}

			// May hold only one of the two values if reading stopped partway.
			return updaterState;
		}


		/// <summary>
		/// This method takes in the version number as a string from the asynchronous XML check, and if 
		/// it's higher than the version number of the app, sets the appropriate field in
		/// the UserInputs, so the mainwindow can respond to it.
		/// </summary>
		private static void UpdateCheckResult(IAsyncResult ar)
		{			
			// Collect the latest version number (in string form) and the path to the installer file from
			// the callback
			UpdaterState updaterState = ((AsyncUpdateCheck)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar);

			// Runs on a thread pool thread, not the UI thread.
			App application = Application.Current as App;

			// Both values are required; Version compares each component numerically, so 1.10 ranks
			// above 1.9 where a string comparison would not.
			if ((updaterState.latestVersion != null) && (updaterState.installerUri != null))
			{
				// convert the version number from string format to Version format
				Version latestVersion = new Version(updaterState.latestVersion);

				// if there is a valid number returned, compare it to the version number of the app
				if (application.UserInput.SoftwareVersion.CompareTo(latestVersion) < 0)
				{
					// if the online version is higher, store it as the update version in the UserInputs
					application.UserInput.LatestVersion = latestVersion;

					// Generate the Uri from the retrieved String value
					Uri installerUri = new Uri(updaterState.installerUri);
					application.UserInput.InstallUri = installerUri;
				}
			}
		}
	}
}
