/*
 * Holds an internal class whose static Initialize method, instance constructor and static
 * constructor all have empty bodies and are marked NoInlining, so the JIT keeps each as a real
 * call.
 */
namespace IxroNix.Dispensing.Runtime;

internal class ModuleInitializer
{
	private static bool initialized;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static void Initialize()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ModuleInitializer()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static ModuleInitializer()
	{
	}
}
