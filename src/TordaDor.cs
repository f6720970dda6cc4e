/*
 * Adds a static record switch in front of GRKamcord: while it is false every call returns early
 * and IsEnabled reports false, which makes ShareVideoEnabled remove its object.
 */
using UnityEngine;

public class TordaDor
{
	public static bool record = true;
	
	protected static bool _initialized = false;
	
	public static void Initialize()
	{
		// Repeat calls return here, so the recorder prefab is instantiated only once.
		if (_initialized) { return; }
		
		_initialized = true;
		
		GRKamcord.Initialize();
	}
	
	public static bool IsEnabled()
	{
		if (!record) { return false; }
		
		return GRKamcord.IsEnabled();
	}
	
	public static void BeginRecording()
	{
		if (!record) { return; }
		
		GRKamcord.BeginRecording();
	}
	
	public static void StopRecording()
	{
		if (!record) { return; }
		
		GRKamcord.StopRecording();
	}
	
	public static void PauseRecording()
	{
		if (!record) { return; }
		
		GRKamcord.PauseRecording();
	}
	
	public static void ResumeRecording()
	{
		if (!record) { return; }
		
		GRKamcord.ResumeRecording();
	}
	
	public static void ViewLastRecording()
	{
		if (!record) { return; }
		
		GRKamcord.ViewLastRecording();
	}
}
