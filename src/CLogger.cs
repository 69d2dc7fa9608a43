/*
 * Forwards a message to Debug.Log.
 */
using UnityEngine;

namespace Core
{
    public class CLogger
    {
        public static void Log(string msg)
        {
            Debug.Log(msg);
        }
    }
}
