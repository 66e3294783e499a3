/// <summary>
/// Identifies the thirteen game scenes by fixed integer, with Non (0) as the no-scene default.
/// </summary>
public enum GameSceneId
{
    Non = 0,

    Main = 1,
    Map = 2,
    Role = 3,
    Spa = 4,
    Makeup = 5,
    Dress = 6,
    Store = 7,
    Photo = 8,
    GroomDress = 9,
    PlayerChoose = 10,
    Wedding = 11,
    Dance = 12,
    Instruments = 13,
}
