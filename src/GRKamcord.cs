/*
 * Thin static wrapper over the Kamcord API: each recording call first checks Kamcord.IsEnabled and
 * does nothing when it reports false.
 */
using UnityEngine;

public class GRKamcord {
	public static void Initialize() {
		GameObject prefab = GameObject.Instantiate(Resources.Load("Kamcord/KamcordPrefab", typeof(GameObject))) as GameObject;
		// Instantiate gives the copy a "(Clone)" suffix; this restores the plain name.
		prefab.name = "KamcordPrefab";
	}

	public static bool IsEnabled()
	{
		return Kamcord.IsEnabled();
	}

	public static void BeginRecording()
	{
		if (!Kamcord.IsEnabled()) { return; }
		
		Kamcord.StartRecording();
	}

	public static void StopRecording()
	{
		if (!Kamcord.IsEnabled()) { return; }
		
		Kamcord.StopRecording();
	}
	
	public static void PauseRecording()
	{
		if (!Kamcord.IsEnabled()) { return; }
		
		Kamcord.Pause();
	}
	
	public static void ResumeRecording()
	{
		if (!Kamcord.IsEnabled()) { return; }
		
		Kamcord.Resume();
	}

	public static void ViewLastRecording()
	{
		if (!Kamcord.IsEnabled()) { return; }
		
		Kamcord.ShowView();
	}
}
