// Stand-in for the Windows service manager: each file in the folder that SERVICES_DIR names is a
// service, its name the service name and its text the status.
using System.IO;

namespace System.ServiceProcess
{
    public class ServiceController : IDisposable
    {
        private string path;

        public string ServiceName => Path.GetFileName(path);

        public static ServiceController[] GetServices()
        {
            var folder = Environment.GetEnvironmentVariable("SERVICES_DIR");
            return Array.ConvertAll(Directory.GetFiles(folder), file => new ServiceController { path = file });
        }

        public void Start() => File.WriteAllText(path, "Running");

        public void Stop() => File.WriteAllText(path, "Stopped");

        public void Dispose()
        {
        }
    }
}
