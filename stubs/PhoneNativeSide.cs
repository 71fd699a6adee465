// Stand-in for the phone's native side (ads, billing, leaderboard, rating, mic opt-out, quit),
// which the game reaches through ExternalInterfaceHandler. It prints each request and answers as
// a phone would with nothing bought or shown: purchases unpaid, the app not rated, no full-screen
// or background ads, the video ad watched to its end.
using System;
using System.Collections.Generic;

public static class PhoneNativeSide {
	// Only a test's own call sets this to "true"; the start never does.
	public static string PurchaseAnswer = "false";
	public static List<string> Scores = new List<string>();
	public static string MicState = "0";

	public static string Request(string type, string id) {
		Console.WriteLine("native: " + type + " " + id);
		switch (type) {
			case "InAppConsumable":
			case "InAppNonConsumable":
				return PurchaseAnswer;
			case "Show_Video_Ads":
				return "true";
			case "Send_Score":
				Scores.Add(id);
				return "true";
			case "Show_Score":
				Console.WriteLine("native: leaderboard " + string.Join(", ", Scores));
				return "true";
			case "MicStatus":
				MicState = id;
				return MicState;
			case "IsMicOn":
				return MicState;
			case "ApplicationQuit":
				UnityEngine.Application.Quit();
				return "true";
		}
		return "false";
	}

	public static void Reset() {
		PurchaseAnswer = "false";
		Scores.Clear();
		MicState = "0";
	}
}
