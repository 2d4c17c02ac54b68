/*
 * Two user text settings, both empty by default.
 */
namespace cc_batch.Settings
{
	public class UserSettings
	{
		public string UserSetting1 { get; set; } = "";
		public string UserSetting2 { get; set; } = "";
	}
}
