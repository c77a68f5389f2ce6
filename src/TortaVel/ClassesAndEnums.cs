/*
 * Declares a status-reporting interface and two enums used elsewhere in the program.
 */
namespace TortaVel
{
	public interface ISplashForm
	{
		void SetStatusInfo(string NewStatusInfo);
	}
	public enum AuthType
	{
		Plain,
		APOP,
		LOGIN,
		CRAM_MD5,
		DIGEST_MD5
	}

	public enum ContentDisposition_enum
	{
		Attachment,
		Inline,
		/// <summary>
		/// Attachment and Inline implicitly get values 0 and 1.
		/// </summary>
		NotSpecified = 30,
		Unknown = 40
	}
}
