using System;
using System.Net;
using System.IO;
using System.Text;
using Melnomex.Server.API;
using Melnomex.Server.Codecs;
using Melnomex.Server.Util;

//
// A sample data class that POSTs JSON to a service URL.
//

namespace Melnomex.Server {

	// The "client" library.
	public class BrivaFen {
		// Instance factory:
		protected CodecFactory factory = new CodecFactory();

		// Debug flag:
		public bool Debug {
			// When true, request and response are printed to the console, with AccessToken text
			// replaced by ***.
			get; set;
		}

		// Where to send the JSON RPC:
		// Note - authentication token should go in URL
		public String Url {
			get; set;
		}

		// Optional OWAuth:
		public String AccessToken {
			get; set;
		}

		// Constructor:
		public BrivaFen(String Url = null) {
			// Url may stay null here, but it must be set before a send, because WebRequest.Create
			// throws on a null URL.
			this.Url = Url;
		}

		// Get the global factory instance
		public CodecFactory getFactory() {
			return factory;
		}

		// Send a message to the server; may return exception
		public OWMessage send(OWBody b) {
			// The body is wrapped in a new OWMessage whose header argument is null.
			return send(new OWMessage(b, null));
		}

		// Send a message to the server; may return exception
		public OWMessage send(OWMessage m) {

			// Insert AccessToken (Optional):
			if (AccessToken != null) {
				OWHeader header = m.Header;
				// The token travels in the message header under "fbtoken" and overwrites any value
				// already stored there.
				header.Props["fbtoken"] = AccessToken;
			}

			// Encode the request:
			JsonObject requestJson = factory.encode(m, (Type) null);

			// Make the call via HTTP directly:
			JsonObject responseJson = send(requestJson);

			// Decode response:
			Object o = factory.decode(responseJson, (String) null);

			// Return the decoded response; will raise exceptions on server errors.
			return (OWMessage) o;
		}

		// Sends a JSON RPC request and handles the response.
		// Returns the JSON sent back from the server.
		public JsonObject send(JsonObject json) {
			// If requested, dump the request - convenient for tests
			if (Debug) {
				System.Console.WriteLine("==== SENDING TO SERVER ====");
				String dump = json.ToString();
				// An empty token is skipped because String.Replace throws ArgumentException on an
				// empty search string.
				if (!String.IsNullOrEmpty(AccessToken)) {
					dump = dump.Replace(AccessToken, "***");
				}
				System.Console.WriteLine(dump);
				System.Console.WriteLine("===============================");
			}

			// *** This code taken from http://msdn.microsoft.com/en-us/library/debx8sh9.aspx ***

			// Create a request using a URL that can receive a post.   
			WebRequest request = WebRequest.Create(Url);

			// Set the Method property of the request to POST.  
			request.Method = "POST";

			// Create POST data 
			string postDataString = "json="+WebUtility.UrlEncode(json.ToString());
			// The body is the form field json=<URL-encoded JSON>, and ContentLength is the byte
			// count of this UTF-8 text.
			byte[] postDataBytes = Encoding.UTF8.GetBytes(postDataString);

			// Set the POST data as the request body.  
			request.ContentType = "application/x-www-form-urlencoded";
			// ContentLength has to be set before GetRequestStream opens the body stream.
			request.ContentLength = postDataBytes.Length;
			Stream requestStream = request.GetRequestStream();
			requestStream.Write(postDataBytes, 0, postDataBytes.Length);
			requestStream.Close();

			// Get the response.    
			WebResponse response = request.GetResponse();

			// Did the HTTP request succeed?
			if (Debug) {
				// GetResponse throws WebException on error statuses, so this line only prints for
				// a successful reply. The cast assumes an HTTP(S) Url.
				Console.WriteLine("STATUS = " + ((HttpWebResponse) response).StatusDescription);
			}

			// Get the stream containing content returned by the server.  
			requestStream = response.GetResponseStream();

			// Open the stream using a StreamReader for easy access.  
			StreamReader reader = new StreamReader(requestStream);

			// Read the content fully and convert it to a string 
			string responseFromServer = reader.ReadToEnd();

			// If requested, another debug dump:
			if (Debug) {
				Console.WriteLine("==== RESPONSE FROM SERVER == (status=" + ((HttpWebResponse) response).StatusDescription + ") ==");
				Console.WriteLine(responseFromServer);
				Console.WriteLine("===============================");
			}

			// Clean up the streams.  
			reader.Close();
			requestStream.Close();
			response.Close();

			// *** End code taken from http://msdn.microsoft.com/en-us/library/debx8sh9.aspx ***

			// Return the raw JsonObject:
			return new JsonObject(responseFromServer);
		}
	}
}
