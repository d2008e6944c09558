/*
 * Stand-in for the program's string decoder: its strings are hidden behind ids, and they stay
 * hidden. ResolveString returns the id in decimal (invariant culture) and decodes nothing, so
 * every hidden text, and every resource name that the code looks up by one, shows as its id.
 */
using System.Globalization;

static class StringResolver
{
    public static string ResolveString(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
