// Stand-in for the Facebook SDK: init, login and a photo upload. Login succeeds locally; an
// upload is traced and succeeds once logged in. Facebook is not contacted.
using System;

public static class FB
{
    public static bool IsInitialized { get; private set; }
    public static bool IsLoggedIn { get; private set; }

    /// <summary>For tests: a new session, not initialised and logged out.</summary>
    internal static void Reset() { IsInitialized = IsLoggedIn = false; }

    public static void Init(Action onInitComplete)
    {
        IsInitialized = true;
        Console.WriteLine("[facebook] init");
        onInitComplete?.Invoke();
    }

    public static void Login(string scope, Action<bool> callback)
    {
        IsLoggedIn = IsInitialized;
        Console.WriteLine("[facebook] login " + (IsLoggedIn ? "ok" : "failed: not initialised"));
        callback?.Invoke(IsLoggedIn);
    }

    public static void UploadPhoto(byte[] png, string message, Action<bool> callback)
    {
        Console.WriteLine($"[facebook] upload photo {png.Length} bytes \"{message}\"" + (IsLoggedIn ? "" : ": not logged in"));
        callback?.Invoke(IsLoggedIn);
    }
}
