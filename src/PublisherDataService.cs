/*
 * Loads PublisherData from the title data entry of the same name; it rejects if the entry is
 * missing.
 */
using RSG;

public static class PublisherDataService
{
	public static Promise<PublisherData> GetPublisherData()
	{
		return TitleDataService.GetTitleData<PublisherData>("PublisherData");
	}
}
