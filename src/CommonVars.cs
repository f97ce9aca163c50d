/*
 * Static values kept for the whole run: a level-reload flag and ID, five durations starting at 10,
 * two four-slot arrays, a claim flag, and three mission slots.
 */
using UnityEngine;


public class CommonVars : MonoBehaviour
{
    public static bool isLevelReloading ;
    public static int ReloadLevelID ;

    public static int SteamTime = 10;
    public static int GrillTime = 10;
    public static int FryPanTime = 10;
    public static int DrinksTime = 10;
    public static int Decorime = 10;

    public static int[] FixedValues = new int[4];
    public static int[] TotalValues = new int[4];

    public static bool isClaimed;

    public static string[] Missions = new string[3];
    public static int[] MissionId = new int[3];
    public static int[] missionFinished = new int[3];
}
