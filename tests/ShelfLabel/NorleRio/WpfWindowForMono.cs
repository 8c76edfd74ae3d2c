using System;
using System.Reflection;
using System.Reflection.Emit;

namespace Enterprise.Tests.ShelfLabel.NorleRio
{
    /// <summary>
    /// Mono has no PresentationFramework. NorleRio.Program holds the login and main windows in fields typed Window,
    /// so Mono cannot lay Program out when a view model reads Program.sysElecParam. This resolves NorleRio's
    /// PresentationFramework to an empty System.Windows.Window type, so Program loads; no window is made here.
    /// </summary>
    public static class WpfWindowForMono
    {
        private static Assembly made;

        public static void Register()
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            AppDomain.CurrentDomain.AssemblyResolve -= Resolve;
            AppDomain.CurrentDomain.AssemblyResolve += Resolve;
        }

        private static Assembly Resolve(object sender, ResolveEventArgs e)
        {
            var name = new AssemblyName(e.Name);
            if (name.Name != "PresentationFramework" || e.RequestingAssembly?.GetName().Name != "NorleRio") return null;
            lock (typeof(WpfWindowForMono))
            {
                if (made == null)
                {
                    var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Run);
                    ab.DefineDynamicModule(name.Name).DefineType("System.Windows.Window", TypeAttributes.Public | TypeAttributes.Class).CreateType();
                    made = ab;
                }
                return made;
            }
        }
    }
}
