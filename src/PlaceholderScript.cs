/// <summary>
/// Empty plain class with no members; it is not a MonoBehaviour.
/// </summary>
public class PlaceholderScript
{
}
