using NetworkDetectiveInspector;
using System.ServiceProcess;
using System.Threading;

namespace NetworkGlueCollector
{
    /// <summary>
    /// The Windows service: OnStart runs the worker on its own thread, OnStop ends it.
    /// </summary>
    public class MyService : ServiceBase
    {
        private Work work;
        private Thread workThread;

        public MyService()
        {
            this.ServiceName = "Network Glue Collector";
        }

        protected override void OnStart(string[] args)
        {
            work = new Work();
            workThread = new Thread(work.Start);
            workThread.IsBackground = true;
            workThread.Start();
        }

        protected override void OnStop()
        {
            // The worker leaves its wait as soon as it is stopped. A check-in still in progress
            // is given up to 30 seconds to finish.
            work.Stop();
            workThread.Join(30000);
        }
    }
}
