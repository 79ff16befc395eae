using System;
using System.Reflection;

namespace TaichiHome.Tests
{
    /// <summary>
    /// Mono gives the test AppDomain no entry assembly, and CalneMex looks for its native DLL in
    /// the entry assembly's folder. Running this empty Main once makes the test assembly the entry
    /// assembly, as the program's exe is in a real run.
    /// </summary>
    static class EntryAssembly
    {
        static void Main() { }

        public static void Set()
        {
            if (Assembly.GetEntryAssembly() == null)
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(EntryAssembly).Assembly.Location);
        }
    }
}
