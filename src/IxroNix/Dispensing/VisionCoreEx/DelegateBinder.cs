using System;
using System.Reflection;

namespace IxroNix.Dispensing.VisionCoreEx
{
    internal class DelegateBinder
    {
        internal static System.Reflection.Module manifestModule;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BindDelegates(int typemdt)
        {
            // Adding 0x02000000 turns a TypeDef row number into a token, e.g. row 5 becomes
            // 0x02000005. The same type serves as the holder of the fields and as the delegate
            // type.
            Type type = manifestModule.ResolveType(33554432 + typemdt);
            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo fieldInfo in fields)
            {
                // A field token is 0x04xxxxxx. Adding 0x06000000 gives 0x0Axxxxxx, the MemberRef
                // table, e.g. 0x04000005 becomes 0x0A000005.
                MethodInfo method = (MethodInfo)manifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);
                // The null target requires every public field to be static.
                fieldInfo.SetValue(null, Delegate.CreateDelegate(type, method));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static DelegateBinder()
        {
            Runtime.ModuleInitializer.Initialize();
            DelegateBinder.manifestModule = typeof(DelegateBinder).Assembly.ManifestModule;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DelegateBinder()
        {
            Runtime.ModuleInitializer.Initialize();
        }

        internal delegate void ObjectHandler(object o);
    }
}
