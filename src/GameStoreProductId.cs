/// <summary>
/// Indexes store products from zero. Unlike the other enums, its default value 0 is Unlock_All, not
/// an empty member.
/// </summary>
public enum GameStoreProductId
{
    Unlock_All = 0,
    SceneLimitation_Spa = 1,
    SceneLimitation_Photo = 2,
    SceneLimitation_Dance = 3,
    Dresses = 4,
    RemoveAds = 5,
    Drum = 6,
    Invitations = 7,
    Jewelry_Hair = 8,
    Veils_Gloves_Shoes = 9,
    Hidden_Cinderella = 10,
    Hidden_PrincessBell = 11,
}
