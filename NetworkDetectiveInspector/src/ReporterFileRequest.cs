/*
 * Request message contract in which the five string properties are sent as SOAP headers and only
 * Contents is sent in the body, which the factory's binding encodes with MTOM.
 */
using System.ServiceModel;


namespace NetworkDetectiveInspector.Service.ReporterTransfer
{
	[MessageContract]
	public class ReporterFileRequest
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
