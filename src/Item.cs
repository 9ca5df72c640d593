using System;

/// <summary>
/// An owned item: its catalog id and the id of this instance on the server.
/// </summary>
[Serializable]
public class Item
{
    public string id;
    public string instanceID;
}
