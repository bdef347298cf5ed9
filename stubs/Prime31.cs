// Stand-in for Prime31's Play Game Services plug-in, a sign-in service: signed out unless a test signs
// in; what it is asked to show is recorded, not shown. And for its Etcetera plug-in's web view, a
// device's: it records the address and opens nothing.
using System.Collections.Generic;

public static class PlayGameServices
{
    static bool zalogowany;
    public static readonly List<string> shown = new List<string>();
    /// <summary>For a test's own call only.</summary>
    public static void signInForTest(bool signedIn) { zalogowany = signedIn; }
    public static bool isSignedIn() { return zalogowany; }
    public static void showAchievements() { shown.Add("achievements"); }
    public static void showLeaderboards() { shown.Add("leaderboards"); }
}

public static class EtceteraAndroid
{
    public static string lastUrl;
    public static void showWebView(string url) { lastUrl = url; }
}
