// Stand-in for the Etcetera plug-in's Android share sheet: the share is traced, nothing is sent.
using System;

public static class EtceteraAndroid
{
    public static void shareWithNativeShareIntent(string text, string subject, string chooserTitle, string imagePath) =>
        Console.WriteLine($"[share] \"{text}\" \"{subject}\" {imagePath}");
}
