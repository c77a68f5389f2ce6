namespace InternalSupport
{
	// Token: 0x02000005 RID: 5
	internal class ModuleSupport
	{
		// Token: 0x06000005 RID: 5 RVA: 0x00002344 File Offset: 0x00000544
		static ModuleSupport()
		{
		}

		// Token: 0x06000008 RID: 8 RVA: 0x000023EB File Offset: 0x000005EB
		internal static void Initialize()
		{
		}

		// Token: 0x06000009 RID: 9 RVA: 0x000023EE File Offset: 0x000005EE
		public ModuleSupport()
		{
		}

		// Token: 0x04000003 RID: 3
		private static bool initialized;
	}
}
