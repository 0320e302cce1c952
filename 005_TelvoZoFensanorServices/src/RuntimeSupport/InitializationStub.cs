using System.Runtime.CompilerServices;
namespace RuntimeSupport
{
	internal partial class InitializationStub
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitializationStub()
		{
			ruq06oBwdWCICwTRjKb(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static InitializationStub()
		{
		}
	}
}
