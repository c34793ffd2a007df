/*
 * Global static settings for the program: leaderboard and achievement identifiers, an empty
 * product identifier list, a version string and a documentation address.
 */
using UnityEngine;

public static class Configuration {
	public static string LeaderBoardID="MostKills.EasyMode";
	public static string LeaderBoardIDhard="MostKills.HardMode";
	public static string LeaderBoardAssaultMode="MostKills.AssaultMode";
	public static string AchievementID="1101141411";
	public static string[] ProductIdentifiers = new string[]{};
	
	public static string Version= "1.0.0";
	
	public static string documentationURL="http://www.imagitechdj.com/ios-sdk-unity/";
	
}
