// Stand-in for Unity Standard Assets' CrossPlatformInput: a registry of virtual axes.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis>();
		static CrossPlatformInputManager() { Host.resetting += axes.Clear; }

		public class VirtualAxis
		{
			public string name { get; }
			float value;
			public VirtualAxis(string name) { this.name = name; }
			public void Update(float value) => this.value = value;
			public float GetValue => value;

			public void Remove()
			{
				if (axes.TryGetValue(name, out var axis) && axis == this) axes.Remove(name);
			}
		}

		public static void RegisterVirtualAxis(VirtualAxis axis)
		{
			if (axes.ContainsKey(axis.name))
				Debug.LogError("There is already a virtual axis named " + axis.name + " registered.");
			else
				axes.Add(axis.name, axis);
		}

		public static float GetAxis(string name) => axes.TryGetValue(name, out var axis) ? axis.GetValue : 0f;
	}
}
