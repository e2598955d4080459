using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Xml;
using JAds;

/// <summary>
/// Lists every game of the ad XML on the more-games panel; a tap on a game opens its store link.
/// </summary>
public class JMoreGameList : MonoBehaviour {

	// A hidden button with its Text, copied once for each game.
	public GameObject itemTemplate;

	/// <summary>
	/// The games listed under GameName/games: name, picture URL under JAllIDS.picsUrl, and link.
	/// </summary>
	public static List<string[]> ReadGames(XmlDocument xmldoc){
		List<string[]> games = new List<string[]> ();
		foreach (XmlNode game in xmldoc.SelectNodes ("GameName/games/game")) {
			games.Add (new string[] {
				game.Attributes.GetNamedItem ("name").Value,
				JAllIDS.picsUrl + game.Attributes.GetNamedItem ("pic").Value,
				game.Attributes.GetNamedItem ("link").Value
			});
		}
		return games;
	}

	public void Initialize(XmlDocument xmldoc){
		foreach (string[] game in ReadGames (xmldoc)) {
			GameObject item = Instantiate (itemTemplate) as GameObject;
			item.transform.SetParent (itemTemplate.transform.parent);
			item.name = game [0];
			item.GetComponent<Text> ().text = game [0];
			string link = game [2];
			item.GetComponent<Button> ().onClick.AddListener (() => Application.OpenURL (link));
			item.SetActive (true);
		}
	}
}
