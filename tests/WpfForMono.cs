using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace Enterprise.Tests
{
    /// <summary>
    /// Mono has no WPF. Classes of AlviTra (a WinShowCameraArea field), DralaLio (the face window), NorleRio and IxroLix
    /// (Program's Window fields, PosMainViewModel's WindowState and Visibility) cannot be laid out without it. For those
    /// assemblies this resolves PresentationFramework and PresentationCore to ones holding just the types named there;
    /// Window.ShowDialog throws, as no window can be shown here.
    /// </summary>
    public static class WpfForMono
    {
        private static readonly string[] Requesters = { "AlviTra", "DralaLio", "NorleRio", "IxroLix" };
        private static readonly string[] FrameworkTypes =
        {
            "System.Windows.Controls.Image", "System.Windows.Controls.Canvas", "System.Windows.Controls.Border",
            "System.Windows.Shapes.Line", "System.Windows.Controls.TextBlock", "System.Windows.Controls.Button"
        };
        private static readonly Dictionary<string, Assembly> made = new Dictionary<string, Assembly>();

        public static void Register()
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            AppDomain.CurrentDomain.AssemblyResolve -= Resolve;
            AppDomain.CurrentDomain.AssemblyResolve += Resolve;
        }

        private static Assembly Resolve(object sender, ResolveEventArgs e)
        {
            var name = new AssemblyName(e.Name);
            if ((name.Name != "PresentationFramework" && name.Name != "PresentationCore") || Array.IndexOf(Requesters, e.RequestingAssembly?.GetName().Name) < 0) return null;
            lock (made)
            {
                if (!made.ContainsKey(name.Name))
                {
                    var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Run);
                    var mb = ab.DefineDynamicModule(name.Name);
                    if (name.Name == "PresentationFramework")
                    {
                        foreach (string t in FrameworkTypes) mb.DefineType(t, TypeAttributes.Public | TypeAttributes.Class).CreateType();
                        var window = mb.DefineType("System.Windows.Window", TypeAttributes.Public | TypeAttributes.Class);
                        window.DefineDefaultConstructor(MethodAttributes.Public);
                        var il = window.DefineMethod("ShowDialog", MethodAttributes.Public, typeof(bool?), Type.EmptyTypes).GetILGenerator();
                        il.Emit(OpCodes.Ldstr, "WPF windows do not run under Mono");
                        il.Emit(OpCodes.Newobj, typeof(NotSupportedException).GetConstructor(new[] { typeof(string) }));
                        il.Emit(OpCodes.Throw);
                        window.CreateType();
                        Enum(mb, "System.Windows.WindowState", "Normal", "Minimized", "Maximized");
                    }
                    else
                    {
                        Enum(mb, "System.Windows.Visibility", "Visible", "Hidden", "Collapsed");
                    }
                    made[name.Name] = ab;
                }
                return made[name.Name];
            }
        }

        private static void Enum(ModuleBuilder mb, string type, params string[] names)
        {
            EnumBuilder eb = mb.DefineEnum(type, TypeAttributes.Public, typeof(int));
            for (int i = 0; i < names.Length; i++) eb.DefineLiteral(names[i], i);
            eb.CreateType();
        }
    }
}
