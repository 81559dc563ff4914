/*
 * Hosts the RemotingSQL Windows service: Main passes a one-element service array to
 * ServiceBase.Run, which dispatches it.
 */
using System.ServiceProcess;

namespace SQLRemoting
{
  static class Program
  {
    /// <summary>
    /// Punkt wejściowy głównego programu.
    /// </summary>
    static void Main()
    {
      ServiceBase[] ServicesToRun;
      ServicesToRun = new ServiceBase[]
    {
            new RemotingSQL()
    };
      ServiceBase.Run(ServicesToRun);
    }
  }
}
