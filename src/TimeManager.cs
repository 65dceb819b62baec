/*
 * Reads and writes Time.timeScale; 0 stops scaled time and 1 is normal speed.
 */
using UnityEngine;

public static class TimeManager
{
    public static float scale
    {
        get { return Time.timeScale; }
        set { Time.timeScale = value; }
    }
}
