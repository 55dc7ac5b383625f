using System.ServiceModel;
using NetworkDetectiveInspector.Service.ReporterTransfer;

namespace NetworkDetectiveInspector.Service.ReporterTransfer.Interfaces
{
	public interface IReporterTransfer
	{
		/// <summary>
		/// Both operations take the same request type and return the same reply type.
		/// </summary>
		ReporterFileResponse GetConnectorFile(ReporterFileRequest request);
		ReporterFileResponse GetFile(ReporterFileRequest request);
	}
}
