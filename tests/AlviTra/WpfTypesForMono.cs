using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace Enterprise.Tests.AlviTra
{
    /// <summary>
    /// Mono has no PresentationFramework. CyraTroAiGrpcService holds a WinShowCameraArea (a WPF Window) field,
    /// so Mono cannot lay the class out. This resolves PresentationFramework to empty types named like the
    /// window's base and fields, so the service class loads; the window itself is never shown here.
    /// </summary>
    public static class WpfTypesForMono
    {
        private static readonly string[] WindowTypes =
        {
            "System.Windows.Window", "System.Windows.Controls.Image", "System.Windows.Controls.Canvas",
            "System.Windows.Controls.Border", "System.Windows.Shapes.Line"
        };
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
            if (name.Name != "PresentationFramework" || e.RequestingAssembly?.GetName().Name != "AlviTra") return null;
            lock (WindowTypes)
            {
                if (made == null)
                {
                    var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Run);
                    var mb = ab.DefineDynamicModule(name.Name);
                    foreach (string t in WindowTypes) mb.DefineType(t, TypeAttributes.Public | TypeAttributes.Class).CreateType();
                    made = ab;
                }
                return made;
            }
        }
    }
}
