using UnityEngine;

/// <summary>
/// Instance is the asset named after the type in a Resources folder.
/// </summary>
public class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject
{
    public static T Instance
    {
        get { return Resources.Load<T>(typeof(T).Name); }
    }
}
