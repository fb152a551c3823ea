// Stands in for Mono's AssemblyInstaller, which runs nothing: it runs the assembly's
// [RunInstaller(true)] installers, Install then Commit, sharing one state.
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace System.Configuration.Install
{
    /// <summary>
    /// Runs Install, then Commit, on each exported installer type with one shared Hashtable; unlike
    /// the framework class, it ignores commandLine.
    /// </summary>
    public class AssemblyInstaller : Installer
    {
        private readonly Hashtable state = new Hashtable();

        public AssemblyInstaller(string fileName, string[] commandLine)
        {
            foreach (var type in Assembly.LoadFrom(fileName).GetExportedTypes())
            {
                if (TypeDescriptor.GetAttributes(type).Contains(RunInstallerAttribute.Yes))
                {
                    Installers.Add((Installer)Activator.CreateInstance(type));
                }
            }
        }

        public bool UseNewContext { get; set; }

        public override void Install(IDictionary stateSaver)
        {
            foreach (Installer installer in Installers)
            {
                installer.Install(state);
            }
        }

        public override void Commit(IDictionary savedState)
        {
            foreach (Installer installer in Installers)
            {
                installer.Commit(state);
            }
        }
    }
}
