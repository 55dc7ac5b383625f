/*
 * Response message contract that mirrors the request field for field: five string SOAP headers
 * plus Contents, a byte array that is the only body member.
 */
using System.ServiceModel;

namespace NetworkDetectiveInspector.Service.ReporterTransfer
{
	[MessageContract]
	public class ReporterFileResponse
	{
		[MessageHeader]
		public string Cipher { get; set; }
		[MessageHeader]
		public string Domain { get; set; }
		[MessageHeader]
		public string User { get; set; }
		[MessageHeader]
		public string Pwd { get; set; }
		[MessageHeader]
		public string Key { get; set; }
		[MessageBodyMember]
		public byte[] Contents { get; set; }
	}
}
