/*
 * Loads ad settings from an XML document and turns named game moments into ad calls. Start
 * downloads the XML from JAllIDS.GameDataXmlUrl, or parses the saved_xml asset if the download
 * reports an error. It hands the document to BigAd2017 and JMoreGameList, then reads the ads
 * element into per-moment method names and interval seconds. SetAdsSequenceVal then initializes a
 * network and schedules banner setup. ShowAd and LoadAd turn a moment name into a SendMessage call
 * to one of the methods here, and those methods share Time.time stamps to space ads out.
 * initializeType picks the backend: "1" uses JHeyZap, "-1" turns ads off, and other values route
 * to JGoogleAds and JUnityAds.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using JAds;

public class JAdController : MonoBehaviour {

	/// <summary>
	/// Set in Awake; JAllCalls reaches the controller through it, so the last JAdController to wake
	/// is the one in use.
	/// </summary>
	public static JAdController instance ;
    private XmlNode node1;
    public static bool IsAdsdisable;
	/// <summary>
	/// Raw attribute strings in read order: 0–5 are method-name fragments for menu, levelsel,
	/// levelcom, levelfail, levelpas and gamewin, 6 is the adc flag, and 7 and 8 are the adtime and
	/// adctime seconds.
	/// </summary>
	private string[]nodeVal=new string[9];
	private string[]nodeTime=new string[4];
	public TextAsset saved_xml;
	[HideInInspector]public string fbImageLink="https://studio.example/allurl-mg/";
	/// <summary>
	/// Method-name fragments from the XML: ShowAd prefixes them with Show and LoadAd sends them as
	/// they are, so an attribute value of ad becomes Showad or ad.
	/// </summary>
	private string menu, levelsel, levelcom, levelfail, levelpas, gamewin,upgradepage,storepage;
	/// <summary>
	/// initializeType stays "0" until the XML is read, so banner calls made before then go to
	/// JGoogleAds; shouldShowAdcolony counts only when it is exactly "true".
	/// </summary>
	private string shouldShowAdcolony,initializeType="0";

	private float currentTime;
	/// <summary>
	/// Default intervals in seconds; Start overwrites all five once the XML parses.
	/// </summary>
	private int timeToLoad = 30, timeToC = 30, timeToU = 120, timeToAmz = 10,timeToLoadAdc=150;
	/// <summary>
	/// Time.time of the last ad per timer; they start at 0, so a timer's first ad can show once
	/// Time.time reaches its interval.
	/// </summary>
	private float previousTime, previousTimec,previousTimeu;
	void Awake(){
		instance = this;
	}
	public static void SetNoAdsPurchased(){
		PlayerPrefs.SetInt ("NoAds", 1);
	}
	public static bool IsNoAdsPurchased(){
		// GetInt returns 0 for a missing key, so only a stored 1 counts as purchased.
		if (PlayerPrefs.GetInt ("NoAds") == 1) {
			return true;
		}
		return false;
	}
	public void NoAdsPurchasedSucc(){
		SetNoAdsPurchased ();
	}
    // Use this for initialization
    IEnumerator Start()
    {
       
		// Keeps the controller and its timers alive across scene loads.
		DontDestroyOnLoad (gameObject);

		WWW www = new WWW(JAllIDS.GameDataXmlUrl);
		yield return www;
		if(www.error==null){
			
			// Only the download path stamps previousTime here; with the fallback XML the Showad
			// timer counts from game start.
			previousTime = Time.time;
			XmlDocument xmldoc = new XmlDocument ();
			// With no resolver, the parser does not fetch external DTDs or entities.
			xmldoc.XmlResolver = null;
			xmldoc.LoadXml (www.text);
			// Both components must be on this GameObject, or this call fails and Start stops.
			GetComponent<BigAd2017> ().Initialize (xmldoc);
			GetComponent<JMoreGameList> ().Initialize (xmldoc);
			// Takes the first ads element under the GameName root. Every attribute read below must
			// exist: GetNamedItem returns null for a missing one, .Value then throws, and Start
			// ends before ads are set up.
			node1 = xmldoc.SelectNodes ("GameName/ads")[0];
			nodeVal [0] = node1.Attributes.GetNamedItem ("menu").Value;
			nodeVal [1] = node1.Attributes.GetNamedItem ("levelsel").Value;
			nodeVal [2] = node1.Attributes.GetNamedItem ("levelcom").Value;
			nodeVal [3] = node1.Attributes.GetNamedItem ("levelfail").Value;
			nodeVal [4] = node1.Attributes.GetNamedItem ("levelpas").Value;
			nodeVal [5] = node1.Attributes.GetNamedItem ("gamewin").Value;
			nodeVal [6] = node1.Attributes.GetNamedItem ("adc").Value;
			nodeVal [7] = node1.Attributes.GetNamedItem ("adtime").Value;
			nodeVal [8] = node1.Attributes.GetNamedItem ("adctime").Value;
			upgradepage = node1.Attributes.GetNamedItem ("upgradepage").Value;
			storepage = node1.Attributes.GetNamedItem ("storepage").Value;
			initializeType = node1.Attributes.GetNamedItem ("init").Value;
			// int.Parse throws on a non-numeric value, which also ends Start early.
			timeToLoad = int.Parse (nodeVal [7]);
			timeToLoadAdc = int.Parse (nodeVal [8]);
			nodeTime [0] = node1.Attributes.GetNamedItem ("ctime").Value;
			nodeTime [1] = node1.Attributes.GetNamedItem ("utime").Value;
			nodeTime [2] = node1.Attributes.GetNamedItem ("utime").Value;
			timeToC = int.Parse (nodeTime [0]);
			timeToU = int.Parse (nodeTime [1]);
			timeToAmz = int.Parse (nodeTime [2]);
			SetAdsSequenceVal (nodeVal [0], nodeVal [1], nodeVal [2], nodeVal [3], nodeVal [4], nodeVal [5], nodeVal [6]);
				
		}else{
			XmlDocument xmldoc = new XmlDocument ();
			xmldoc.XmlResolver = null;
			xmldoc.LoadXml (saved_xml.text);
			GetComponent<BigAd2017> ().Initialize (xmldoc);
			GetComponent<JMoreGameList> ().Initialize (xmldoc);
			node1 = xmldoc.SelectNodes ("GameName/ads")[0];
			nodeVal [0] = node1.Attributes.GetNamedItem ("menu").Value;
			nodeVal [1] = node1.Attributes.GetNamedItem ("levelsel").Value;
			nodeVal [2] = node1.Attributes.GetNamedItem ("levelcom").Value;
			nodeVal [3] = node1.Attributes.GetNamedItem ("levelfail").Value;
			nodeVal [4] = node1.Attributes.GetNamedItem ("levelpas").Value;
			nodeVal [5] = node1.Attributes.GetNamedItem ("gamewin").Value;
			nodeVal [6] = node1.Attributes.GetNamedItem ("adc").Value;
			nodeVal [7] = node1.Attributes.GetNamedItem ("adtime").Value;
			nodeVal [8] = node1.Attributes.GetNamedItem ("adctime").Value;
			upgradepage = node1.Attributes.GetNamedItem ("upgradepage").Value;
			storepage = node1.Attributes.GetNamedItem ("storepage").Value;
			initializeType = node1.Attributes.GetNamedItem ("init").Value;
			timeToLoad = int.Parse (nodeVal [7]);
			timeToLoadAdc = int.Parse (nodeVal [8]);
			nodeTime [0] = node1.Attributes.GetNamedItem ("ctime").Value;
			nodeTime [1] = node1.Attributes.GetNamedItem ("utime").Value;
			nodeTime [2] = node1.Attributes.GetNamedItem ("utime").Value;
			timeToC = int.Parse (nodeTime [0]);
			timeToU = int.Parse (nodeTime [1]);
			timeToAmz = int.Parse (nodeTime [2]);
			SetAdsSequenceVal (nodeVal [0], nodeVal [1], nodeVal [2], nodeVal [3], nodeVal [4], nodeVal [5], nodeVal [6]);
		}

    }
	/// <summary>
	/// "0" starts JUnityAds and JGoogleAds, "1" starts JHeyZap, and any other value, "-1" included,
	/// starts nothing.
	/// </summary>
	private void InitializeAds(){
		switch (initializeType) {
		case "0":
			JUnityAds.instance.Initialize ();
			JGoogleAds.instance.InitializeAll ();
			break;
		case "1":
			JHeyZap.instance.Initialize ();
			break;
		}
	}
	void SetAdsSequenceVal(string m, string ls, string lc, string lf, string lp, string gw,string adc){
		InitializeAds ();
		menu = m;
		levelsel = ls;
		levelcom = lc;
		levelfail = lf;
		levelpas = lp;
		gamewin = gw;
		shouldShowAdcolony = adc;
		StartCoroutine (CreatesAds ());
	}
	IEnumerator CreatesAds(){
		yield return new WaitForSeconds (0.4f);
		CreateBanner();
		yield return new WaitForSeconds (0.5f);
		// Places the GPlus control 0.5% of the width from the left and 90% down: on a 1920×1080
		// screen that is x 9.6, y 972.
		float xval = Screen.width * 0.005f;
		float yval = Screen.height * 0.9f;
		JGameServices.instance.SetGPlus (xval, yval);
		yield return new WaitForSeconds (1f);
		// Only the JHeyZap path prefetches a full ad, about 1.9 seconds after setup began.
		if (initializeType == "1") {
			JHeyZap.instance.FetchAd ();
		}
	}
	private void menu0()
	{
	}
	
	private void Show0()
	{
				
	}

	/// <summary>
	/// Sends the configured name itself, e.g. a levelcom value of c calls c and so LoadChartBoost.
	/// Without DontRequireReceiver, a name that no script on this GameObject handles makes Unity
	/// log an error; "Null" always sends ad.
	/// </summary>
	public void LoadAd(string at){
		switch(at){
		case "menu":
			Debug.Log (menu+"  adfadfadf");
			SendMessage (menu);
			break;
		case "levelsel":
			SendMessage (levelsel);
			break;
		case "levelcom":
			SendMessage (levelcom);
			break;
		case "levelfail":
			SendMessage (levelfail);
			break;
		case "levelpas":
			SendMessage (levelpas);
			break;
		case "gamewin":
			SendMessage (gamewin);
			break;
		case "Null":
			SendMessage ("ad");
			break;
		}
	}

	/// <summary>
	/// Returns early if the static disable flag is set, the config says "-1" or no-ads was bought.
	/// Otherwise it sends Show plus the moment's name, e.g. menu set to c calls Showc; unknown
	/// moments and unmatched names are ignored.
	/// </summary>
	public void ShowAd(string at){
		if (IsAdsdisable || initializeType=="-1" || IsNoAdsPurchased ()) {
			return;
		}
		switch (at) {
		case "menu":
			SendMessage ("Show" + menu, SendMessageOptions.DontRequireReceiver);
			break;
		case "levelsel":
			SendMessage ("Show" + levelsel, SendMessageOptions.DontRequireReceiver);
			break;
		case "levelcom":
			SendMessage ("Show" + levelcom, SendMessageOptions.DontRequireReceiver);
			break;
		case "levelfail":
			SendMessage ("Show" + levelfail, SendMessageOptions.DontRequireReceiver);
			break;
		case "levelpas":
			SendMessage ("Show" + levelpas, SendMessageOptions.DontRequireReceiver);
			break;
		case "gamewin":
			SendMessage ("Show" + gamewin, SendMessageOptions.DontRequireReceiver);
			break;
		case "upgradepage":
			SendMessage ("Show" + upgradepage, SendMessageOptions.DontRequireReceiver);
			break;
		}
	}

	public void AddPushWoosh(){
		// Sets OnTimeAdd to 1 once the stored level reaches 3; after that later calls change
		// nothing.
		if (PlayerPrefs.GetInt ("Level") >= 3 && PlayerPrefs.GetInt ("OnTimeAdd") <= 0) {
			PlayerPrefs.SetInt ("OnTimeAdd", 1);
		}
	}

	private void c()
	{
		LoadChartBoost ();
	}
	private void ad()
	{
		   LoadAdmob();
	}
	private void adc()
	{
		if (shouldShowAdcolony == "true") {
			LoadAdColony ();
		}
	}
	
	private void Showc()
	{
		// Seconds left on the ctime interval: with timeToC 30, a last show at 100 and Time.time
		// 125 this is 5 and nothing shows; at 131 it is -1, an ad shows and the timer restarts.
		currentTime = timeToC - (Time.time - previousTimec);
		if (currentTime <= 0) {
            ShowChartBoost();
			previousTimec = Time.time;
		}
	}

	/// <summary>
	/// Shares previousTimeu with Showu, so either one showing restarts both. Under "1" it falls
	/// back to JUnityAds when JHeyZap.instance is missing.
	/// </summary>
	private void Showmv()
	{
		currentTime=timeToU-(Time.time-previousTimeu);
		if(currentTime<=0)
		{
			if(initializeType=="1")
			{
				if(JHeyZap.instance)
					JHeyZap.instance.ShowVideoAd();
				else
					JUnityAds.instance.ShowAds();
			}
			previousTimeu = Time.time;
		}
	}

	private void Showu()
	{
        currentTime = timeToU - (Time.time - previousTimeu);
		if (currentTime <= 0) {
            if(JUnityAds.instance)
			JUnityAds.instance.ShowAds ();
			
			previousTimeu = Time.time;
		}
	}

	private void Showad()
	{
		currentTime = timeToLoad - (Time.time - previousTime);
		if (currentTime <= 0) {
			ShowAdmob ();
			previousTime = Time.time;
		}
	}
	/// <summary>
	/// Uses previousTime, the same stamp as Showad and ShowChartBoost, so any of the three showing
	/// restarts this timer.
	/// </summary>
	private void Showadc()
	{
		if (shouldShowAdcolony == "true") {
			currentTime = timeToLoadAdc - (Time.time - previousTime);
			if (currentTime <= 0) {
				ShowAdColony ();
				previousTime = Time.time;
			}
		}
	}
		
	private void CreateFullAdmob(){
	}

	private void LoadAdmob()
	{
	}
	/// <summary>
	/// Shows a full ad at once, skipping the interval timers but keeping the disable, "-1" and
	/// no-ads checks.
	/// </summary>
	public void ShowDirectAds(){
		if (IsAdsdisable || initializeType=="-1" || IsNoAdsPurchased ()) {
			return;
		}
		if (initializeType == "1") {
			JHeyZap.instance.ShowFullAd ();
		} else {
			JGoogleAds.instance.ShowInterstitialAd ();
		}
	}
	/// <summary>
	/// Reached through Showad, so ShowAd's checks have already run; it repeats none of them.
	/// </summary>
	private void ShowAdmob()
	{
		if (initializeType == "1") {
			JHeyZap.instance.ShowFullAd ();
		} else {
			JGoogleAds.instance.ShowInterstitialAd ();
		}
	}

	private void LoadChartBoost()
	{
		Debug.Log ("Chart B load");
	}

	private void ShowChartBoost()
	{
		// Also restarts the Showad and Showadc timers whenever the ctime ad shows.
		previousTime = Time.time;
		if (initializeType == "1") {
			JHeyZap.instance.ShowFullAd ();
		} else {
			JGoogleAds.instance.ShowInterstitialAd ();
		}
	}

	private void LoadAdColony()
	{
	}

	private void ShowAdColony()
	{
	}
	public void CreateBanner(){
		// The banner methods skip work only for "-1"; the no-ads flag does not stop them.
		if (initializeType == "-1") {
			return;
		}
		if (initializeType == "1") {
			JHeyZap.instance.CreateBanner ();
		} else {
			JGoogleAds.instance.CreateBanner ();
		}

	}
	public void HideBanner(){
		if (initializeType == "-1") {
			return;
		}
		if (initializeType == "1") {
			JHeyZap.instance.HideBanner ();
		} else {
			JGoogleAds.instance.HideBanner ();
		}
	}
	public void ShowBanner(){
		if (initializeType=="-1") {
			return;
		}
		if (initializeType == "1") {
			JHeyZap.instance.ShowBanner ();
		} else {
			JGoogleAds.instance.ShowBanner ();
		}
	}
	/// <summary>
	/// Rewards go to JHeyZap under "1" and to JUnityAds for every other value except "-1".
	/// </summary>
	public void GiveRewards(){
		if (initializeType == "-1") {
			return;
		}
		if (initializeType == "1") {
			JHeyZap.instance.GiveRewards ();
		} else {
			JUnityAds.instance.GiveRewards();
		}
	}
}
