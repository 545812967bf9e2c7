/// <summary>
/// Where the asset bundles are taken from. With both local switches on, GameManager adds
/// ILManager at start only when this is not local.
/// </summary>
public enum ABType
{
    local,
    server
}
