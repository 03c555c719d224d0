// Stand-in for the Google Analytics plug-in: a scene object whose LogScreen traces the screen
// name. Nothing is sent anywhere.
using System;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Awake() { instance = this; }

    public void LogScreen(string title) => Console.WriteLine("[analytics] " + title);
}
