/// <summary>
/// Injected into the sprite provider; nothing asks it for a path yet.
/// </summary>
public class AssetPathProvider
{
}
