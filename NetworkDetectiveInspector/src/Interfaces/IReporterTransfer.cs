/*
 * Declares the WCF service contract with two operations, GetConnectorFile and GetFile, which use
 * the same request and response message types.
 */
using System.ServiceModel;
using NetworkDetectiveInspector.Service.ReporterTransfer;

namespace NetworkDetectiveInspector.Service.ReporterTransfer.Interfaces
{
	[ServiceContract]
	public interface IReporterTransfer
	{
		[OperationContract]
		ReporterFileResponse GetConnectorFile(ReporterFileRequest request);
		[OperationContract]
		ReporterFileResponse GetFile(ReporterFileRequest request);
	}
}
