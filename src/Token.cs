/// <summary>
/// An element's identity; two tokens are the same only when they are one object.
/// </summary>
public sealed class Token
{
}
