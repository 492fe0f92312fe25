/// <summary>
/// Declares an empty internal class, usable only within its own assembly.
/// </summary>
internal class ResFinder
{
}
