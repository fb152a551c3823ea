/*
 * Installs an assembly's installers, or starts or stops an existing Windows service, and returns a
 * Win32-style error code as the exit code. The first argument picks the command,
 * case-insensitively; the second is an assembly path for install and a service name otherwise.
 */
using System;
using System.Configuration.Install;
using System.Linq;
using System.ServiceProcess;

namespace X3000ServiceController
{
    class Program
    {
        /// <summary>
        /// Commands are matched after ToLower, so "START" is accepted.
        /// </summary>
        private static readonly string[] validCommands = new[] { "start", "stop", "install" };
        private const int ERROR_SUCCESS = 0;
        private const int ERROR_BAD_ARGUMENTS = 160;
        private const int ERROR_INVALID_PARAMETER = 87;
        private const int ERROR_SERVICE_DOES_NOT_EXIST = 1060;

        static int Main(string[] args)
        {
            // Fewer than two arguments fail with 160 before the command is checked; extra
            // arguments are ignored.
            if (args.Count() < 2)
            {
                return ERROR_BAD_ARGUMENTS;
            }

            var cmd = args[0];
            var assemblyOrServicename = args[1];
            if (!validCommands.Contains(cmd?.ToLower()))
            {
                return ERROR_INVALID_PARAMETER;
            }

            if (cmd?.ToLower() == "install")
            {
                // No exception from Install or Commit is caught here.
                using (AssemblyInstaller installer = new AssemblyInstaller(assemblyOrServicename, null))
                {
                    installer.UseNewContext = true;
                    installer.Install(null);
                    installer.Commit(null);
                }

                return ERROR_SUCCESS;
            }

            // Lookup compares ServiceName ordinally and ignoring case, as the service manager does,
            // so a display name yields ERROR_SERVICE_DOES_NOT_EXIST. The using disposes the matched
            // controller only.
            using (var controller = ServiceController.GetServices()
                .FirstOrDefault(s => string.Equals(s.ServiceName, assemblyOrServicename,
                    StringComparison.OrdinalIgnoreCase)))
            {
                if (controller == null)
                {
                    return ERROR_SERVICE_DOES_NOT_EXIST;
                }

                // Install never reaches this switch because it returned above.
                switch (cmd?.ToLower())
                {
                    case "start":
                        // Start and Stop only send the request without waiting, so 0 means it was
                        // sent, not completed.
                        controller.Start();
                        break;
                    case "stop":
                        controller.Stop();
                        break;
                }

                return ERROR_SUCCESS;
            }
        }
    }
}
