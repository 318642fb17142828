/// <summary>
/// Login methods numbered 0 to 5, with Count set by hand to 6.
/// </summary>
public enum eILSLogin
{
    Dev = 0,
    Guest = 1,
    Google = 2,
    GameCenter = 3,
    Facebook = 4,
    Welvatix = 5,

    Count = 6,
}
