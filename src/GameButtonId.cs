/// <summary>
/// Gives each clickable button a fixed integer id, with ids grouped by scene into numeric blocks
/// and gaps left between the blocks. Every value is set explicitly, so reordering or inserting
/// members does not shift existing ids. Store_Preview_Buy and Store_RemoveAds share 72. Because of
/// this they compare equal, a switch cannot carry case labels for both, and turning 72 back into a
/// name yields only one of them. perfume_1 (120) sits inside the Dance block, between
/// Dance_Continue (119) and Dance_Map (121). Within the Map block, 59 is unused. None (0) is the
/// value an unassigned field of this type holds.
/// </summary>
public enum GameButtonId
{
    None = 0,

    // === Common (1-10) ===
    Common_Home = 1,
    Common_Next = 2,
    Common_Back = 3,
    Common_Close = 4,
    Common_Shoot = 5,
    Common_Music = 6,
    Common_Map = 7,
    Common_Store = 8,
    Common_SystemMenu = 9,
    Common_Effect = 10,

    // === Main Scene (21-26) ===
    Main_Start = 21,
    Main_ForParents = 22,
    Main_Contest = 23,
    Main_MoreGame = 24,
    Main_Facebook = 25,
    Main_TermsOfUse = 26,

    // === Dress Scene (31) ===
    Dress_Random = 31,

    // === Photo Scene (42-48) ===
    Photo_ModeSwitch = 42,
    Photo_CameraSwitch = 43,
    Photo_ImageAlbum = 44,
    Photo_ImagePrev = 45,
    Photo_ImageNext = 46,
    Photo_Effect = 47,
    Photo_SingleToDouble = 48,

    // === Map Scene (49-60) ===
    Map_MyBand = 49,
    Map_Dance = 50,
    Map_Role = 51,
    Map_SPA = 52,
    Map_Makeup = 53,
    Map_Dressup = 54,
    Map_Store = 55,
    Map_Photo = 56,
    Map_Instruments = 57,
    Map_PhoneNews = 58,
    Map_PlayerChoose = 60,

    // === Role Scene (61-66) ===
    Role_Confirm = 61,
    Role_A = 62,
    Role_B = 63,
    Role_C = 64,
    Role_D = 65,
    Role_Main = 66,

    // === Store Scene (71-77) ===
    Store_Restore = 71,
    Store_Preview_Buy = 72,
    Store_RemoveAds = 72,   // same value as Store_Preview_Buy
    Store_Close = 73,
    Store_Shop = 74,
    Store_GodMode = 75,
    Store_Mini_BuySucceed = 76,
    Store_GodMode_Level = 77,

    // === Share / Award (81-92) ===
    Share_PhotoAlbum = 81,
    Share_Mail = 82,
    Share_Contest = 83,
    Share_Facebook = 84,
    Share_SinaWeibo = 85,
    Share_Btn = 86,
    Share_Closed = 87,

    Award_SignCenter = 91,
    Award_Tips = 92,

    // === Invitation / Scene lock (93-112) ===
    Invitation_Dance = 93,
    Invitation_Band_Rank = 94,

    SceneLock_UnLock = 101,
    SceneLock_LeftTime = 102,

    Invitation_Go = 103,
    Invitation_Center = 104,
    Invitation_Close = 105,
    Invitation_Dressup = 106,
    Invitation_Makeup = 107,
    Invitation_Photo = 108,
    Invitation_Instruments = 109,
    Invitation_SPA = 110,
    Invitation_Home = 111,
    Invitation_Band_Photo = 112,

    // === Dance (113-122) ===
    Dance_Photo = 113,
    Dance_Start = 114,
    Dance_TryAgain = 115,
    Dance_Pause = 116,
    Dance_Beginner = 117,
    Dance_Master = 118,
    Dance_Continue = 119,
    Dance_Map = 121,
    Dance_Tutorial_Close = 122,

    perfume_1 = 120,

    // === Face / Tutorial / Gutaus / Feedback (130-204) ===
    SelectFace = 130,

    Tutorial_GoDance = 131,
    Tutorial_GoFace = 132,
    Tutorial_Colse = 133,

    Gutaus_GoGutaus = 200,
    Gutaus_FeedBack = 201,
    Gutaus_Close = 202,
    Gutaus_Point = 203,
    FeedBack_Close = 204,

    // === Map Tutorial (211-212) ===
    Map_Tutorial_SelectRole = 211,
    Map_Tutorial_PhoneNews = 212,

    // === Dance instrument selection (220-223) ===
    Dance_ChooseGuitar = 220,
    Dance_ChooseDrums = 221,
    Dance_ChooseDrums_lock = 222,
    Dance_CloseTurorial = 223,

    // === MyBand (240-247) ===
    MyBand_Close = 240,
    MyBand_PhotoNav = 241,
    MyBand_RankingNav = 242,
    MyBand_LeftMove = 243,
    MyBand_RightMove = 244,
    MyBand_Share = 245,
    MyBand_Heart = 246,
    InstrumentTip_Close = 247,
}
