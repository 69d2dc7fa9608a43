/*
 * Logging entry point whose body discards the message.
 */
using UnityEngine;

public class SDK
{
	public SDK()
	{
		
	}
	
	public static void Log(string log)
	{
	}
}
