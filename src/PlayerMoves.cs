/// <summary>
/// Wraps an int move count; explicit casts to and from int copy it unchanged.
/// </summary>
public struct PlayerMoves
{
    private int value;

    public static explicit operator int(PlayerMoves moves)
    {
        return moves.value;
    }

    public static explicit operator PlayerMoves(int value)
    {
        return new PlayerMoves { value = value };
    }
}
