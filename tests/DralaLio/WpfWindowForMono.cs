using System;
using System.Reflection;
using System.Reflection.Emit;

namespace Enterprise.Tests.DralaLio
{
    /// <summary>
    /// Mono has no PresentationFramework, so it cannot compile ByFaceService.FaceRegister / FaceSearch, which create the
    /// WPF face window (MainWindow). For DralaLio this resolves PresentationFramework to empty types named like the
    /// window's base and fields; Window.ShowDialog throws, as the window cannot be shown here. The request checks before
    /// the window is created then run as written.
    /// </summary>
    internal static class WpfWindowForMono
    {
        private static readonly string[] FieldTypes =
        {
            "System.Windows.Controls.Image", "System.Windows.Controls.TextBlock", "System.Windows.Controls.Button"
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
            if (name.Name != "PresentationFramework" || e.RequestingAssembly?.GetName().Name != "DralaLio") return null;
            lock (FieldTypes)
            {
                if (made == null)
                {
                    var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Run);
                    var mb = ab.DefineDynamicModule(name.Name);
                    foreach (string t in FieldTypes) mb.DefineType(t, TypeAttributes.Public | TypeAttributes.Class).CreateType();
                    var window = mb.DefineType("System.Windows.Window", TypeAttributes.Public | TypeAttributes.Class);
                    window.DefineDefaultConstructor(MethodAttributes.Public);
                    var show = window.DefineMethod("ShowDialog", MethodAttributes.Public, typeof(bool?), Type.EmptyTypes);
                    var il = show.GetILGenerator();
                    il.Emit(OpCodes.Ldstr, "WPF windows do not run under Mono");
                    il.Emit(OpCodes.Newobj, typeof(NotSupportedException).GetConstructor(new[] { typeof(string) }));
                    il.Emit(OpCodes.Throw);
                    window.CreateType();
                    made = ab;
                }
                return made;
            }
        }
    }
}
