namespace Calritor.TimeFlash
{
	using Calritor.TimeFlash.Branding;
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Net;
	using System.Runtime.Remoting.Messaging;

	/// <summary>
	///     Class used for sending FTP request asynchronously 
	/// </summary>
	internal class AsyncFtpClient
	{
		/// <summary>
		///     Class to hold response callback state to be passed by a delegate. 
		/// </summary>
		private class FtpState
		{
			private FtpWebRequest ftpRequest;
			private byte[] buffer;
			private int iRegSN;


			public FtpWebRequest FtpRequest
			{
				get
				{
					return ftpRequest;
				}
				set
				{
					ftpRequest = value;
				}
			}


			public byte[] Buffer
			{
				get
				{
					return buffer;
				}
				set
				{
					buffer = value;
				}
			}


			public int IRegSN
			{
				get
				{
					return iRegSN;
				}
				set
				{
					iRegSN = value;
				}
			}


			/// <summary>
			/// The callbacks are static, so this object carries the request, the payload and the
			/// flag index from one asynchronous step to the next.
			/// </summary>
			public FtpState(FtpWebRequest ftpRequest, byte[] buffer, int iRegSN)
			{
				this.ftpRequest = ftpRequest;
				this.buffer = buffer;
				this.iRegSN = iRegSN;
			}
		}

        // asynchronous GetRequestStream method
        // used to start the upload of the file according to the parameters defined in ApplicationParameters.cs
		private delegate IAsyncResult DoubleAsyncGetRequestStream(AsyncCallback callback, object state);

		/// <summary>
		///     Asynchronously upload a file to the FTP server that is identified in the application parameters
		/// </summary>
		/// <param name="filePath">The name of the file that will be created on the FTP server</param>
		/// <param name="buffer">The array of bytes that contain the data that will be saved in the file</param>
		/// <param name="iRegSN">The index in the RegisteredFlag array to which the result of the upload is written</param>
		public static void UploadFile(string filePath, byte[] buffer, int iRegSN)
		{
			// Get the Uri from the ApplicationParameters that is to be upload destination and append the source file path
			FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(ApplicationParameters.FtpUploadUrl + '/' + filePath);

			// Set the user credentials from the ApplicationParameters
			ftpRequest.Credentials = new NetworkCredential(ApplicationParameters.FtpUploadUser, ApplicationParameters.FtpUploadPassword);

			// Set the request method to how you would like to use the FTP connection
			ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;

			// Tell the server not to keep the file as binary
			ftpRequest.UseBinary = false;

			// Set the timeout so this fails quickly in the case the internet connection is too weak 
			// or the server is down
			ftpRequest.Timeout = 5000;

			// Set the passive option
			ftpRequest.UsePassive = true;

			// Create the state of the upload and begin asynchronously getting the request stream
			FtpState ftpState = new FtpState(ftpRequest, buffer, iRegSN);
			// Wrapping BeginGetRequestStream in a delegate and calling BeginInvoke runs it on a
			// thread pool thread, so UploadFile returns at once; GetStreamCallback and ftpState
			// become the arguments of that call.
			DoubleAsyncGetRequestStream doubleAsyncGetRequestStream = ftpRequest.BeginGetRequestStream;
			// Every BeginInvoke needs a matching EndInvoke, which
			// DoubleAsyncGetRequestStreamCallback supplies when the delegate call finishes.
			doubleAsyncGetRequestStream.BeginInvoke(GetStreamCallback, ftpState, DoubleAsyncGetRequestStreamCallback, null);
		}


		/// <summary>
		///     Signals the thread pool that a thread has returned from the request stream asynchronous call.
		/// </summary>
		/// <param name="ar">The object that represents the return result to the Asynchronous call</param>
		private static void DoubleAsyncGetRequestStreamCallback(IAsyncResult ar)
		{
			// Retrieve the delegate that called this thread and end it
			DoubleAsyncGetRequestStream doubleStreamCaller = ((AsyncResult)ar).AsyncDelegate as DoubleAsyncGetRequestStream;
			try
			{
				// EndInvoke rethrows any exception BeginGetRequestStream raised; the IAsyncResult
				// it returns is not needed because GetStreamCallback handles that operation.
				doubleStreamCaller.EndInvoke(ar);
			}
			catch (Exception ex)	// derived exceptions: ThreadStateException
			{
				// If there was a problem with the upload, continue the program
				Trace.WriteLine("Could not upload registration information.", "AsyncFtpClient");
			}
		}


		/// <summary>
		///     Signals the thread pool that a thread has returned from the Getstream asynchronous callback.
		/// </summary>
		/// <param name="result">The object that represents the return result to the Asynchronous call</param>
		private static void GetStreamCallback(IAsyncResult result)
		{
			// Retrieve the state of the request
			FtpState ftpState = result.AsyncState as FtpState;

			// End the requeststream of the request and retrieve the stream for writing the file
			try
			{
				// Throws here if connecting, logging in or the timeout failed, and the catch below
				// then aborts the request.
				Stream streamWrite = ftpState.FtpRequest.EndGetRequestStream(result);

				// Check to make sure the stream is opened for uploading (in case we are using a different WebRequestMethod)
				if (ftpState.FtpRequest.Method == WebRequestMethods.Ftp.UploadFile)
				{
					// Copy the entire buffer to the stream
					streamWrite.Write(ftpState.Buffer, 0, ftpState.Buffer.Length);

					// Close the output stream
					streamWrite.Close();

					// Stream has been successfully closed, start the GetResponse asynchronous call
					ftpState.FtpRequest.BeginGetResponse(GetResponseCallback, ftpState);
				}
			}
			catch (Exception ex)	// derived Exceptions: InvalidOperationExceptiion, MissingMemberException, PlatformNotSupportedException, ObjectDisposedException
			{
				// If the stream could not be retrieved or written, release the connection and continue
				ftpState.FtpRequest.Abort();
				// No path through this catch touches RegisteredFlag, so a failed upload is never
				// marked as done.
				Trace.WriteLine ("Could not upload registration information.", "AsyncFtpClient");
			}
		}


		/// <summary>
		///     Signals the thread pool that a thread has returned from the GetResponse asynchronous callback. The response 
		///     is ignored if it was not an uploading response
		/// </summary>
		/// <param name="result">The object that represents the return result to the Asynchronous call</param>
		private static void GetResponseCallback(IAsyncResult result)
		{
			// Runs on a thread pool thread once the server has answered the completed transfer.
			FtpState ftpState = result.AsyncState as FtpState;
			// Only a ClosingData status marks the entry; any other status leaves it unchanged, and
			// an IRegSN outside the array's range throws into the catch below.
			try
			{
				// End the asynchronous response and get the actual response object
				FtpWebResponse response = (FtpWebResponse)ftpState.FtpRequest.EndGetResponse(result);
				response.Close();		// close the response

				// determine whether the upload was successful
				if (response.StatusCode == FtpStatusCode.ClosingData)
				{
                    // indicate that this iteration of the registration process has been completed
					Properties.Settings.Default.RegisteredFlag[ftpState.IRegSN] = true;
				}
			}
			catch (Exception ex)	// Derived Exceptions: InvalidOperationException, PlatformNotSupportedException, ObjectDisposedException
			{
				// If the response could not be retrieved, contine
				Trace.WriteLine ("Could not upload registration information.", "AsyncFtpClient");
			}
		}
	}
}
