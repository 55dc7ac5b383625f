/*
 * Builds a client proxy for the reporter transfer service on a given host, using HTTPS with
 * transport security and MTOM encoding.
 */
using System;
using System.ServiceModel;
using NetworkDetectiveInspector.Service.ReporterTransfer.Interfaces;

namespace NetworkDetectiveInspector.Service.ReporterTransfer
{
	public class ReporterTransferFactory
	{
		public IReporterTransfer Create(string hostname)
		{
			BasicHttpsBinding binding = new BasicHttpsBinding();
			// 1,000,000 milliseconds is about 16.7 minutes, for both the send and open timeouts.
			binding.SendTimeout = new TimeSpan(0, 0, 0, 0, 1000000);
			binding.OpenTimeout = new TimeSpan(0, 0, 0, 0, 1000000);
			// Incoming messages are capped at 10,000,000 bytes, below the 100,000,000 reader
			// quotas, so this cap limits the size of Contents.
			binding.MaxReceivedMessageSize = 10000000;
			binding.ReaderQuotas.MaxStringContentLength = 100000000;
			binding.ReaderQuotas.MaxDepth = 100000000;
			binding.ReaderQuotas.MaxArrayLength = 100000000;
			binding.MessageEncoding = WSMessageEncoding.Mtom;
			binding.Security.Mode = BasicHttpsSecurityMode.Transport;

			EndpointAddress endpoint = new EndpointAddress("https://" + hostname + "/remotewcf/ReporterTransfer.svc");
			ChannelFactory<IReporterTransfer> factory = new ChannelFactory<IReporterTransfer>(binding, endpoint);
			// Each call builds a new ChannelFactory that is not stored.
			return factory.CreateChannel();
		}
	}
}
