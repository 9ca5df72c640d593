using System;

/// <summary>
/// The shared model. Every part is usable before anything loads, because the Test launch mode skips loading.
/// </summary>
[Serializable]
public class Game
{
    public Catalog catalog = new Catalog();
    public PublisherData publisherData = new PublisherData();
    public RulesData rulesData = new RulesData();
    /// <summary>
    /// Local data: it ships with the game and is not loaded from the server.
    /// </summary>
    public LevelsData levelsData = new LevelsData();
    public Player player = new Player();
    public Level level = new Level();
}
