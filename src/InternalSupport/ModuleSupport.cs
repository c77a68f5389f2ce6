/*
 * Internal class whose constructors and Initialize method have empty bodies.
 */
namespace InternalSupport
{
	internal class ModuleSupport
	{
		static ModuleSupport()
		{
		}

		internal static void Initialize()
		{
		}

		public ModuleSupport()
		{
		}

		private static bool initialized;
	}
}
