// Stand-in for Stan's Assets' analytics (SA.Analytics.Google, SA.Analytics.Firebase): records the hits it is given.
using System.Collections.Generic;
using UnityEngine;

namespace SA.Analytics.Google
{
	public enum HitType { PAGEVIEW, SCREENVIEW, EVENT, SOCIAL }

	public class Client
	{
		public readonly List<string> hits = new List<string>();
		string hit;

		public void CreateHit(HitType type) => hit = type.ToString();
		public void SetDocumentHostName(string host) => hit += " " + host;
		public void SetDocumentPath(string path) => hit += path;
		public void SetDocumentTitle(string title) => hit += " " + title;
		public void Send() => hits.Add(hit);
		public void SendSocialHit(string action, string network, string target) => hits.Add("SOCIAL " + action + " " + network + " " + target);
		/// <summary>
		/// The interaction flag is left out of the recorded hit, while Google Analytics sends it
		/// with the event as the hit's interaction setting.
		/// </summary>
		public void SendEventHit(string category, string action, string label, int value, bool interaction) => hits.Add("EVENT " + category + " " + action + " " + label + " " + value);
		public void SendScreenHit(string screen) => hits.Add("SCREENVIEW " + screen);
	}

	public static class Manager
	{
		public static bool tracking;
		public static Client Client { get; private set; } = new Client();
		static Manager() { Host.resetting += () => { tracking = false; Client = new Client(); }; }
		public static void StartTracking() => tracking = true;
	}
}

namespace SA.Analytics.Firebase
{
	public static class Analytics
	{
		public static bool inited;
		static Analytics() { UnityEngine.Host.resetting += () => inited = false; }
		public static void Init() => inited = true;
	}
}
