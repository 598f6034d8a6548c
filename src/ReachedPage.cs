/// <summary>
/// The numbers are the placement numbers listed in the ads config.
/// </summary>
public enum ReachedPage
{
    Menu = 1,
    InGame = 2,
    LevelFail = 3
}
