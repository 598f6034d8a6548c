/// <summary>
/// Four alert kinds with None first, so an unset AlertType field holds None.
/// </summary>
public enum AlertType
{
    None,
    Rate,
    Quit,
    Share
}
