/// <summary>
/// Layout direction of MyGrideUpdate: 0 horizontal, 1 vertical.
/// </summary>
public enum LineType
{
    horizontal,
    vertical
}
