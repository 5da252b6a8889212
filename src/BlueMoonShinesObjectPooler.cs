/*
 * Pools the blue moonshines; it works as the red pool does.
 */
public class BlueMoonShinesObjectPooler : RedMoonShinesObjectPooler
{
}
