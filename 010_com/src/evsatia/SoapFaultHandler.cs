/*
 * Buffers each SOAP message in memory so outgoing requests can be passed to the wire unchanged and
 * incoming replies can be inspected before the framework deserializes them. ChainStream swaps in
 * the buffer, and ProcessMessage then calls WriteOutput after serialization and ThrowOnException
 * before deserialization. When a reply holds a fault with a detail element, the decoded detail is
 * raised as a PipelinePilotException.
 */
namespace evsatia {
	using System;
	using System.IO;
	using System.Text.RegularExpressions;
	using System.Web;
	using System.Web.Services.Protocols;

	using com.evvitec.proxy;

	internal class SoapFaultHandler : SoapExtension {

		/// <summary>
		/// Wire stream handed in by the framework; newStream is the in-memory buffer the framework
		/// reads and writes instead.
		/// </summary>
		private Stream oldStream;
		private Stream newStream;

		/// <summary>
		/// Returning the buffer means every stage must move data between it and oldStream.
		/// </summary>
		public override System.IO.Stream ChainStream(System.IO.Stream stream) {
			this.oldStream = stream;
			this.newStream = new MemoryStream();
			return newStream;
		}

		public override object GetInitializer(LogicalMethodInfo methodInfo,
				SoapExtensionAttribute attribute) {
			return null;
		}

		public override object GetInitializer(System.Type WebServiceType) {
			return null;
		}

		public override void Initialize(object initializer) {
		}

		public override void ProcessMessage(SoapMessage message) {

			switch (message.Stage) {
			case SoapMessageStage.AfterSerialize:
				this.WriteOutput(message);
				break;

			case SoapMessageStage.BeforeDeserialize:
				this.ThrowOnException(message);
				break;
			}
		}

		/// <summary>
		/// Reads all of the source and writes it followed by a line break; the flush is needed
		/// because the writer is never disposed.
		/// </summary>
		private void Copy(Stream from, Stream to) {

			var reader = new StreamReader(from);
			var writer = new StreamWriter(to);
			writer.WriteLine(reader.ReadToEnd());
			writer.Flush();
		}

		public void WriteOutput(SoapMessage message) {
			// Serialization leaves the buffer positioned at its end, so without this rewind
			// nothing would be copied.
			this.newStream.Position = 0;
			this.Copy(this.newStream, this.oldStream);
		}

		/// <summary>
		/// The lazy group stops at the first closing tag, so "&lt;detail a='1'&gt;x&lt;/detail&gt;"
		/// with tag "detail" gives "x"; no match gives null.
		/// </summary>
		private string ExtractInnerString(string input, string xmltag) {

			// Find the enclosing element.
			var match = Regex.Match(input, $"<{xmltag}[^>]*>(.*?)</{xmltag}>", RegexOptions.Singleline);

			// Only return the inner text if there was a match.
			return (match.Success && 1 < match.Groups.Count) ? match.Groups[1].Value : null;
		}

		public void ThrowOnException(SoapMessage message) {

			string response = null;

			// Read the response into a string.
			var reader = new StreamReader(this.oldStream);
			response = reader.ReadToEnd();

			// If the stream contains an exception.
			if (response.Contains("SOAP-ENV:Fault")) {

				// Extract XML from within the fault.
				var inner = this.ExtractInnerString(response, "SOAP-ENV:Fault");

				// If the fault contained XML.
				if (inner != null) {

					// Extract XML from the detail element.
					var detail = this.ExtractInnerString(inner, "detail");

					// Extract with Java's SOAPFaultException detail element name.
					// See https://docs.oracle.com/javaee/6/api/javax/xml/ws/soap/SOAPFaultException.html
					if (null == detail) {

						// Extract XML from the Detail element.
						detail = this.ExtractInnerString(inner, "SOAP-ENV:Detail");
					}

					// If the detail element was found.
					if (detail != null) {

						// Decode HTML encoding.
						var decoded = HttpUtility.HtmlDecode(detail);

						// Split the exception message and stack trace.
						string[] lines = decoded.Split(new[] { '\n' });

						// For "Bad input\n at step", the message becomes "Bad input" while lines
						// keeps both; an empty first line leaves the whole decoded text as the
						// message.
						if (lines != null && 0 < lines.Length && 0 < lines[0].Length) {

							// Extract only the exception message.
							decoded = lines[0];
						}

						// Throw the exception message and stack trace.
						throw new PipelinePilotException(decoded, lines);
					}
				}
			}

			// Create a newStream from the response.
			var writer = new StreamWriter(this.newStream);
			// A reply that is not a fault is written back into the buffer so the deserializer
			// reads it after the rewind.
			writer.WriteLine(response);
			writer.Flush();

			// Rewind the newStream.
			this.newStream.Position = 0;
		}
	}
}
