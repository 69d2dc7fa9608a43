/*
 * Static logging gates that take a message and a flag string and decide by the flag whether the
 * message goes to the Unity console.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugUtility  {

	static Dictionary<string, int> _hideLogCounter;
	static Dictionary<string, int> _showLogCounter;

    public DebugUtility()
    {

    }

    public static void Log(string msg, string flag = "")
    {
        // isLog starts false and both the listed flags and the default case leave it false, so
        // with the shown switch no flag lets the message reach Debug.Log.
        bool isLog = false;
        switch(flag)
        {
        case "BoxTrigger":
        case "RoleStateChange":
        case "Damage":
        case "BackPack":
        case "UI":
        case "Role":
        case "LevelLoad":
        case "Scene":
            isLog = false;
            break;
        default:
            break;
        }

        if(isLog)
        {
            Debug.Log(msg);
        }
    }

    /// <summary>
    /// Uses the same flag switch as Log but ends in Debug.LogError, and it also leaves isLog false
    /// for every flag.
    /// </summary>
    public static void LogError(string msg, string flag = "")
    {
        bool isLog = false;
        switch (flag)
        {
        case "BoxTrigger":
        case "RoleStateChange":
        case "Damage":
        case "BackPack":
        case "UI":
        case "Role":
        case "LevelLoad":
        case "Scene":
            isLog = false;
            break;
        default:
            break;
        }

        if (isLog)
        {
            Debug.LogError(msg);
        }
    }
}
