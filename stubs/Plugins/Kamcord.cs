// Stand-in for the Kamcord video-recording plug-in (not its code): records no video. It keeps
// whether it is recording, paused or stopped with a last recording, and ShowView prints that one.
using System;
using UnityEngine;

public class Kamcord
{
	internal static string state = "stopped";
	internal static string lastRecording;
	static int recordings;
	static float startTime;

	public static bool IsEnabled()
	{
		return true;
	}

	public static void StartRecording()
	{
		recordings++;
		startTime = Time.time;
		Change("recording");
	}

	public static void StopRecording()
	{
		if (state == "stopped") { return; }
		lastRecording = "recording " + recordings + ", " + (Time.time - startTime).ToString("0.0") + " s";
		Change("stopped");
	}

	public static void Pause()
	{
		if (state == "recording") { Change("paused"); }
	}

	public static void Resume()
	{
		if (state == "paused") { Change("recording"); }
	}

	public static void ShowView()
	{
		Console.WriteLine("[video] " + (lastRecording == null ? "no recording yet" : "showing " + lastRecording));
	}

	static void Change(string newState)
	{
		state = newState;
		Console.WriteLine("[video] " + state);
	}
}
