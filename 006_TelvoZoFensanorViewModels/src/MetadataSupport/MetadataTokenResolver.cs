using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MetadataSupport
{
    internal partial class MetadataTokenResolver
    {
        internal static ModuleHandle moduleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MetadataTokenResolver()
        {
            moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
            f656hNQNPFG1OUnAIl9(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle o)
        {
            return Type.GetTypeFromHandle(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModules(object o)
        {
            return ((Assembly)o).GetModules();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ModuleHandle GetModuleHandle(object o)
        {
            return ((Module)o).ModuleHandle;
        }
    }
}
