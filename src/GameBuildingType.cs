/// <summary>
/// Identifies the eight map buildings by fixed value, with None (0) meaning no building.
/// </summary>
public enum GameBuildingType
{
    None = 0,

    Map_Store = 1,
    Map_Home = 2,
    Map_Makeup = 3,
    Map_InstrumentsShop = 4,
    Map_Spa = 5,
    Map_DressUp = 6,
    Map_Concert = 7,
    Map_Photo = 8,
}
