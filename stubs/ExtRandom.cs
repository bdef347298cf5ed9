// Stand-in for the random-helper library that the scripts use: an even chance drawn from UnityEngine.Random.
public static class ExtRandom<T>
{
    public static bool SplitChance() { return UnityEngine.Random.Range(0, 2) == 0; }
}
