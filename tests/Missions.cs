using UnityEngine;

/// <summary>Starts missions as a player would: calibrate, then skip the intro.</summary>
public static class Missions
{
    public static Play Flying(int scene)
    {
        var play = new Play(scene);
        play.Do("tap calibrateButton", "tap skip");
        return play;
    }

    /// <summary>Flies the jet into the ground.</summary>
    public static void Crash(Play play)
    {
        GameObject.FindGameObjectWithTag("PlayerPlane").transform.position = new Vector3(0, -2, 0);
        play.Do("frames 3");
    }
}
