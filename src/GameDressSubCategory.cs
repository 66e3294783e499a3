/// <summary>
/// Numbers the dress, accessory, makeup, spa, bridal and role-creation categories in one enum, with
/// Non as the zero default. Values run from 1 to 62 without gaps and are all set explicitly. New
/// members added after RoleDress therefore leave existing numbers unchanged. Naming style differs
/// by block: clothing uses PascalCase, while makeup and spa names are lower-case. Name-based
/// parsing is case-sensitive by default, so it must match the exact casing.
/// </summary>
public enum GameDressSubCategory
{
    Non = 0,

    // === Dress / clothing ===
    Longdress = 1,
    Shortdress = 2,
    Dress = 3,
    Skirt = 4,
    Hair = 5,

    // === Accessories ===
    Crown = 6,
    Necklace = 7,
    Earrings = 8,
    Gloves = 9,
    Handchain = 10,
    Stockings = 11,
    Shoes = 12,
    Stick = 13,
    Suit = 14,
    Package = 15,
    Scarf = 16,
    Skin = 17,
    Hat = 18,
    Glasses = 19,

    // === Makeup ===
    cheek = 20,
    eyeshadow = 21,
    eyeliner = 22,
    eyelash = 23,
    eyebrow = 24,
    lipstick = 25,
    lip_gloss = 26,
    eyecolor = 27,
    painting = 28,
    ball_pen = 29,

    // === Spa ===
    cleanser = 30,
    nosestrip = 31,
    pimple = 32,
    mask = 33,
    steam = 34,
    pouch = 35,
    concealer = 36,
    perfume = 37,

    // === Additional clothing ===
    Tops = 38,
    Pants = 39,
    Wings = 40,
    Accessories = 41,
    Vmask = 42,
    Fur = 43,
    Towel = 44,
    Bottom = 45,
    Coverups = 46,
    Swimwear = 47,

    // === Bridal / groom ===
    Bracelet = 48,
    Jewelry = 49,
    Bouquet = 50,
    Veil = 51,
    VeilGloves = 52,
    Ring = 53,
    BridemaidsDress = 54,
    BridemaidsHair = 55,

    // === Role creation ===
    RoleEye = 56,
    RoleFace = 57,
    RoleMouth = 58,
    RoleNose = 59,
    RoleChain = 60,
    RoleSkin = 61,
    RoleDress = 62,
}
