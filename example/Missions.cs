using UnityEngine;
using static Build;

public static partial class Scenes
{
    public static void Mission(int level)
    {
        Services();
    }
}
