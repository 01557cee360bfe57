/*
 * Exposes a single call that ends a running coroutine in the environment, dispatched by id 1.
 */
namespace CodeComposer
{
	using System.Runtime.InteropServices;

	// Interface ICoroutine.
	[ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("02863981-5C1A-11D4-812E-0050DA92BD5A")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ICoroutine
	{
		[DispId(1)]
		void Terminate();
	}
}
