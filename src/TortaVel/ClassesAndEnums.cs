namespace TortaVel
{
	// Token: 0x02000003 RID: 3
	public interface ISplashForm
	{
		// Token: 0x06000001 RID: 1
		void SetStatusInfo(string NewStatusInfo);
	}
	/// <summary>
	/// Values run 0 to 4 in declaration order, so reordering changes each member's number.
	/// </summary>
	public enum AuthType
	{
		// Token: 0x04000079 RID: 121
		Plain,
		// Token: 0x0400007A RID: 122
		APOP,
		// Token: 0x0400007B RID: 123
		LOGIN,
		// Token: 0x0400007C RID: 124
		CRAM_MD5,
		// Token: 0x0400007D RID: 125
		DIGEST_MD5
	}

	/// <summary>
	/// Explicit values mean Attachment is 0 and Inline is 1, while the other two sit at 30 and 40.
	/// </summary>
	public enum ContentDisposition_enum
	{
		// Token: 0x040000C5 RID: 197
		Attachment,
		// Token: 0x040000C6 RID: 198
		Inline,
		// Token: 0x040000C7 RID: 199
		NotSpecified = 30,
		// Token: 0x040000C8 RID: 200
		Unknown = 40
	}
}
