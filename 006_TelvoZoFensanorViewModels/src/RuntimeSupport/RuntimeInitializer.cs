using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal partial class RuntimeInitializer
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeInitializer()
        {
            nRJSDiQZ2rkg6gmMDjd(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeInitializer()
        {
        }
    }
}
