/// <summary>
/// A hand booster together with the command that carries out its effect.
/// </summary>
public interface IHandBooster : IBoostable
{
    BoosterCommand booster { get; set; }
}
