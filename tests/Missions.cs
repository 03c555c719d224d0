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

    /// <summary>A saved game in which the store was paid for a product.</summary>
    public static void Bought(string product)
    {
        using var play = new Play(0);
        Store.PayNextPurchase();
        play.Stats.PurchaseProduct(product);
    }

    /// <summary>Flies the jet into the ground.</summary>
    public static void Crash(Play play)
    {
        GameObject.FindGameObjectWithTag("PlayerPlane").transform.position = new Vector3(0, -2, 0);
        play.Do("frames 3");
    }
}

public static class Combat
{
    /// <summary>Brings an enemy point-blank in front of the jet and fires missiles at it until it falls.</summary>
    public static void ShootDown(Play play, string enemy)
    {
        var target = GameObject.Find(enemy).transform;
        var player = GameObject.FindGameObjectWithTag("PlayerPlane").transform;
        for (int shot = 0; shot < 4 && target; shot++)
        {
            target.position = player.TransformPoint(new Vector3(0, -0.5f, 4));
            play.Do("tap missileButton", "frames 5");
        }
    }
}
