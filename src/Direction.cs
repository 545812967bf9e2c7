/// <summary>
/// Side MyGrideUpdate lays its items out from.
/// </summary>
public enum Direction
{
    leftToRinght,
    rightToLeft,
    Center
}
