// Stand-in for the channel SDK's Java activity com.Single.Fight.UnityPlayerNativeActivity: it answers
// at once through UnityPlayer.UnitySendMessage, i.e. GameObject.Find("ObvaVikSDK").SendMessage.
using System;
using System.IO;

namespace UnityEngine
{
	public static class UnityPlayerNativeActivity
	{
		internal const string ClassName = "com.Single.Fight.UnityPlayerNativeActivity";

		/// <summary>Billing answers unpaid; only a test may set this to have it answer paid.</summary>
		public static bool PaySucceedsForTest;

		internal static void invokeJava(string func, string param)
		{
			switch (func)
			{
			case "getTDChannelID":
				UnitySendMessage(func + "_cb", "com.Single.Fight#888000");
				break;
			case "login":
			case "getTelShow":
			case "getBuffShow":
			case "getEquipShow":
			case "getDiamondShow":
			case "getJuexingShow":
				UnitySendMessage(func + "_cb", "true");
				break;
			case "getMobileOperator":
				UnitySendMessage(func + "_cb", "cm");
				break;
			case "getVersionName":
				UnitySendMessage(func + "_cb", "1.0");
				break;
			case "getTipType":
				UnitySendMessage(func + "_cb", "0");
				break;
			case "pay":
				UnitySendMessage(PaySucceedsForTest ? "paySuccess" : "payFailed", param);
				break;
			case "exitGame":
				Application.Quit();
				break;
			default:
				throw new InvalidOperationException("invokeJava: unknown function " + func);
			}
		}

		/// <summary>getInternalPath / getExternalPath: folders under the save folder.</summary>
		internal static string Call(string method)
		{
			string folder = method == "getInternalPath" ? "internal" : method == "getExternalPath" ? "external"
				: throw new InvalidOperationException("java.lang.NoSuchMethodError: " + ClassName + "." + method);
			return Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, folder)).FullName;
		}

		static void UnitySendMessage(string method, string message)
		{
			Debug.Log("SDK " + method + " " + message);
			GameObject.Find("ObvaVikSDK").SendMessage(method, message);
		}
	}
}
