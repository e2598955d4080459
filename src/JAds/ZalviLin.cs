/*
 * Gathers ad service identifiers and web addresses as public static strings on JAllIDS, next to an
 * empty AdsPlaceholder class.
 */
namespace JAds
{
    /// <summary>
    /// Declares no members, so it carries no data or behavior.
    /// </summary>
    public class AdsPlaceholder
    {

    }

    public class JAllIDS
    {

        /// <summary>
        /// None of these fields is readonly, so any code may reassign them at run time.
        /// </summary>
        public static string gamexmlid = "oiltractorconstructiontrucksimulator";
        public static string bannerId = "YOUR_BANNER_AD_UNIT_ID";
        public static string InterstitialAdId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        public static string HeyId = "YOUR_HEYZAP_PUBLISHER_ID"; 
        public static string unityId = "YOUR_UNITY_ADS_GAME_ID";
        public static string cloudId = "YOUR_CLOUD_PROJECT_ID";
        /// <summary>
        /// Its file name repeats gamexmlid plus .xml, so change both together.
        /// </summary>
        public static string GameDataXmlUrl = "http://games.example/mobilegames/datagames/oiltractorconstructiontrucksimulator.xml";
        public static string moregameUrl = "https://play.google.com/store/apps/developer?id=Sample+Studio";
        public static string facebookPage = "https://www.facebook.com/samplestudio/";
        public static string picsUrl = "https://assets.example/allurl-mg/";
        public static string youtubesubUrl = "https://www.youtube.com/channel/YOUR_CHANNEL_ID";
        public static string rateUrlIOS = "https://itunes.apple.com/us/app/sample-app/id0000000000";
    }


}
