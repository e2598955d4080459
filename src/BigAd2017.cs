using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Shows one game of the ad XML on the big-ad panel; a tap opens its store link.
/// </summary>
public class BigAd2017 : MonoBehaviour {

	public Text gameName;
	public Button openButton;
	[HideInInspector]
	public string pictureUrl;

	private string link;

	public void Initialize(XmlDocument xmldoc){
		List<string[]> games = JMoreGameList.ReadGames (xmldoc);
		if (games.Count == 0) {
			return;
		}
		string[] game = games [Random.Range (0, games.Count)];
		gameName.text = game [0];
		pictureUrl = game [1];
		link = game [2];
		openButton.onClick.RemoveAllListeners ();
		openButton.onClick.AddListener (() => Application.OpenURL (link));
	}
}
