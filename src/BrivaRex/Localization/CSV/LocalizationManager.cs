namespace BrivaRex.Localization.CSV
{
	public class LocalizationManager
	{
	}
}
