/*
 * Names the categories a default mail client lookup can report.
 */
namespace GetDefaultMailClient
{
	public enum EnDefaultMailClient
	{
		None,
		Outlook,
		Notes,
		Unknown,
		Office365
	}
}
