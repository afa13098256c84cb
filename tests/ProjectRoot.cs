using System;
using System.IO;

namespace Alsafen.Tests
{
    /// <summary>
    /// The checkout's root folder, found upwards from the test assembly.
    /// </summary>
    internal static class ProjectRoot
    {
        public static string Path
        {
            get
            {
                var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // This climbs parent folders until one holds Alsafen.csproj. If none does, Parent
                // becomes null and the loop throws.
                while (!File.Exists(System.IO.Path.Combine(directory.FullName, "Alsafen.csproj")))
                    directory = directory.Parent;
                return directory.FullName;
            }
        }
    }
}
