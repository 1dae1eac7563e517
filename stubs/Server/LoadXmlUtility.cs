// Stand-in for the game's server start-up loader: the real one fetches settings from the game's
// web server before a stage starts. There is no server here, so there is nothing to load.
using System.Collections;

public static class LoadXmlUtility
{
    /// <summary>
    /// Yieldable load; finishes at once.
    /// </summary>
    public static IEnumerator ILoad()
    {
        yield break;
    }
}
