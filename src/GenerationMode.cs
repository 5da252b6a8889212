/// <summary>
/// Selects one of two content generation strategies: ON_DEMAND or RANDOM.
/// </summary>
public enum GenerationMode
{
    ON_DEMAND,
    RANDOM
}
