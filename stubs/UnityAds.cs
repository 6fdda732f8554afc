// Stand-in for Unity Ads, an ad service: nothing is shown, Show logs a line.
using System;

namespace UnityEngine.Advertisements;

public static class Advertisement
{
	// True unless a test sets it false.
	public static bool ready = true;

	public static bool IsReady() => ready;

	public static void Show() => Console.WriteLine("Unity Ads shown");
}
