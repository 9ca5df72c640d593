/*
 * Loads RulesData from the title data entry of the same name; it rejects if the entry is missing.
 */
using RSG;

public static class RulesDataService
{
	public static Promise<RulesData> GetRulesData()
	{
		return TitleDataService.GetTitleData<RulesData>("RulesData");
	}
}
