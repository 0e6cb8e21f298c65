/// <summary>
/// Holds a constant build version string for the program.
/// </summary>
internal static class svnrev
{
    internal const string ver = "6.5.29798.20251020";
}
