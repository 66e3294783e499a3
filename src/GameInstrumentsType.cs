/// <summary>
/// Lists five instrument kinds by fixed value; Non (0) means none.
/// </summary>
public enum GameInstrumentsType
{
    Non = 0,

    Jita = 1,
    JiaZiGu = 2,
    JianPan = 3,
    HuaTong = 4,
    YinXiang = 5,
}
