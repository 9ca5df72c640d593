/*
 * Publisher links and panel data, read from the title data under the key PublisherData.
 */
using System;

[Serializable]
public class PublisherData
{
    public string storeURL;
    public string facebookURL;
    public MoreGamesPanelData moreGamesPanelData;
    public CrossPromoPanelData crossPromoPanelData;
}
