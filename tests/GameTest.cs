using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using JAds;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Resets the host and the scripts' static state, and starts the game as the player does.</summary>
public abstract class GameTest : IDisposable
{
	HttpListener listener;

	protected GameTest()
	{
		Host.Reset();
		Host.echo = false;
		foreach (var type in typeof(Menu).Assembly.GetTypes())
			if (typeof(MonoBehaviour).IsAssignableFrom(type))
				foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!field.IsLiteral && !field.IsInitOnly)
						field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		// A closed loopback port: the download fails and the bundled ad XML is read.
		JAllIDS.GameDataXmlUrl = "http://127.0.0.1:9/ads.xml";
		Scenes.Register();
	}

	public void Dispose()
	{
		listener?.Stop();
		Assert.Empty(Host.errors);
	}

	/// <summary>Serves the bundled ad XML, with the given replacements, from a loopback listener.</summary>
	protected void ServeAdXml(string from, string to)
	{
		var xml = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "oiltractorconstructiontrucksimulator.xml")).Replace(from, to);
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		var served = listener;
		Task.Run(async () =>
		{
			while (served.IsListening)
			{
				var context = await served.GetContextAsync();
				var body = Encoding.UTF8.GetBytes(xml);
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		});
		JAllIDS.GameDataXmlUrl = "http://127.0.0.1:" + port + "/ads.xml";
	}

	protected static void Start(string scene)
	{
		Host.Load(scene);
		Host.Frame();
	}

	/// <summary>Launches at the splash and waits for the menu.</summary>
	protected static void ToMenu()
	{
		Start("Splash");
		Host.Run(4.1f);
		Assert.Equal("Menu", Host.scene);
	}

	protected static void Click(string name)
	{
		Assert.True(Host.Click(name), "no active button " + name);
		Host.Frame();
	}

	protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
	protected static bool Active(string name) => GameObject.Find(name);
	protected static System.Collections.Generic.List<string> Toasts => SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.toasts;
}
