using System;
using System.Reflection;

namespace DelegateProxies
{
    internal class DelegateProxyResolver
    {
        internal static System.Reflection.Module manifestModule;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeDelegates(int typemdt)
        {
            // 33554432 is 0x02000000, the TypeDef table prefix, so typemdt is a row number: 5
            // resolves token 0x02000005.
            Type type = manifestModule.ResolveType(33554432 + typemdt);
            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo field in fields)
            {
                // A field token 0x04000012 plus 0x06000000 gives 0x0A000012, a MemberRef token
                // with the same row number, so each field needs a matching reference row.
                MethodInfo method = (MethodInfo)manifestModule.ResolveMethod(field.MetadataToken + 100663296);
                field.SetValue(null, Delegate.CreateDelegate(type, method));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DelegateProxyResolver()
        {
            IxroNix.Dispensing.Runtime.ModuleInitializer.Initialize();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static DelegateProxyResolver()
        {
            IxroNix.Dispensing.Runtime.ModuleInitializer.Initialize();
            // Set once per AppDomain; InitializeDelegates depends on it.
            manifestModule = typeof(DelegateProxyResolver).Assembly.ManifestModule;
        }

        internal delegate void ObjectCallback(object o);
    }
}
