/// <summary>
/// The crane's objective; ObjectiveStrip recognises it by this type name.
/// </summary>
public class CraneObjective : LevelObject
{
}
