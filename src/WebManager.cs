using UnityEngine;

public class WebManager : CustomUnitySingletonPersistent<WebManager> {
	/// <summary>
	/// Enum order is the index into the three cobrand arrays below, so a new entry must be added at
	/// the same position in each.
	/// </summary>
	public enum Cobrands { simple, dailyfreegames, gamesfree, gamesxl, fog, jsoftj, myPlayYard, nowgamez, trochoivui, y8, kibaGames };
	/// <summary>
	/// An empty URL marks a cobrand with no portal link, such as simple and myPlayYard.
	/// </summary>
	public static string[] cobrandUrls = new string[]{"", "http://www.dailyfreegames.com/", "http://gamesfree.com/", "http://www.gamesxl.com/", "http://www.freeonlinegames.com/", "http://jsoftj.com/", "", "http://www.nowgamez.com/", "http://trochoivui.com/", "http://www.y8.com/", "http://www.kibagames.com/"};
	public static string[] cobrandSpriteName = new string[] { "", "DAILYFREEGAMES", "GAMESFREE", "GAMESXL", "", "JSOFTJ", "", "NOWGAMEZ", "TROCHOIVUI", "Y8", "KibaGames" };
	public static string[] cobrandName =  new string[]{"SIMPLE", "DAILYFREEGAMES", "GAMESFREE", "GAMESXL", "FOG", "JSOFTJ", "MYPLAYYARD", "NOWGAMEZ", "TROCHOIVUI", "Y8", "KibaGames" };
	public string moreGamesUrl;
	public string gameName;
	public Cobrands cobrand;

	protected override void Start () {}

	public void moreGamesClick(string gameZone) {
		var sourceString = (cobrand == Cobrands.simple ? "simple" : "cobrand");
		// On the web player Utils.OpenURL puts the URL in window.open('...'): the quotes close and
		// reopen that JavaScript string, so utm_source is the page's host name with "www" taken
		// out. utm_content joins source and zone with a pipe, e.g. "cobrand|menu".
		Utils.OpenURL (moreGamesUrl + "?utm_campaign=" + gameName + "&utm_source=' + window.location.hostname.replace('www','') + '&utm_medium=game_referral&utm_content=" + sourceString + "|" + gameZone);
	}

	public void cobrandClick(){
		Utils.OpenURL (cobrandUrls [(int)cobrand]);
	}
}
