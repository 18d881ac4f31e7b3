/*
 * Shared string constants: scene names for level loading, the name of the object holding the
 * chosen outfit, ads identifiers, store links and in-app purchase product ids.
 */
using UnityEngine;

public class Constants
{
	/// <summary>
	/// These must match scene names in the build settings, because Application.LoadLevel loads
	/// scenes by name.
	/// </summary>
	public	const string	SCENE_MAIN				= "MainScene";
	public	const string	SCENE_CHOOSE_PLAYER		= "ChoosePlayerScene";
	public	const string	SCENE_GAME_PLAY_1		= "GamePlay1";
	public	const string	SCENE_GAME_PLAY_2		= "GamePlay2";
	public	const string	SCENE_GAME_PLAY_3		= "GamePlay3";
	/// <summary>
	/// Looked up with GameObject.Find, so the scene object must carry exactly this name.
	/// </summary>
	public	const string	USER_USING				= "UserUsing";

	public	const string	GAME_ID					= "YOUR_UNITY_ADS_GAME_ID";
	public	const string	ZONE_ID					= "rewardedVideoZone";
	public const string RATE_APP_FORCE = "http://monster-app.example/apps/monsterandroid.json";
	/// <summary>
	/// RATE_APP and HTTP_APP hold the same store URI.
	/// </summary>
	public const string RATE_APP = "market://details?id=com.ElleVik.monster";
	public const string HTTP_APP = "market://details?id=com.ElleVik.monster";

	/// <summary>
	/// The id text, not the constant name, identifies the product; IAP_UNLOCK_ALL_HAT, for
	/// instance, holds an id ending in unlockhat's counterpart unlockcrown.
	/// </summary>
	public	const string 	IAP_UNLOCK_ALL_HAIR		  = "com.selteto.unlockhair";
	public	const string 	IAP_UNLOCK_ALL_HAT		  = "com.selteto.unlockcrown";
	public	const string 	IAP_UNLOCK_ALL_GLASSES	  = "com.selteto.unlockearring";
	public	const string 	IAP_UNLOCK_ALL_MOUTH		  = "com.selteto.unlockmouth";
	public	const string 	IAP_UNLOCK_ALL_COAT		  = "com.selteto.unlockskirt";
	public	const string 	IAP_UNLOCK_ALL_FOOTWEAR	  = "com.selteto.unlockclogs";
	public	const string 	IAP_UNLOCK_ALL_GLOVES	  = "com.selteto.unlockwallet";
	public	const string 	IAP_UNLOCK_ALL			  = "com.selteto.unlockall";
	/// <summary>
	/// There is one unlock product for each locked character, 3 to 8, matching the choose grid,
	/// where characters 1 and 2 need no unlock.
	/// </summary>
	public	const string 	IAP_UNLOCK_CHARACTER_3		  = "com.selteto.unlockchar3";
	public	const string 	IAP_UNLOCK_CHARACTER_4		  = "com.selteto.unlockchar4";
	public	const string 	IAP_UNLOCK_CHARACTER_5		  = "com.selteto.unlockchar5";
	public	const string 	IAP_UNLOCK_CHARACTER_6		  = "com.selteto.unlockchar6";
	public	const string 	IAP_UNLOCK_CHARACTER_7		  = "com.selteto.unlockchar7";
	public	const string 	IAP_UNLOCK_CHARACTER_8		  = "com.selteto.unlockchar8";
	public	const string 	IAP_BUY_140			  	  = "com.selteto.140coin2";
	public	const string 	IAP_BUY_410			  	  = "com.selteto.410coin2";
	public	const string 	IAP_BUY_900			  	  = "com.selteto.900coin2";
	public	const string 	IAP_BUY_2000		  	  = "com.selteto.2000coin2";
	public	const string 	IAP_BUY_10000		  	  = "com.selteto.10000coin2";
	public	const string 	IAP_REMOVE_ADS				= "com.selteto.removeads";

}
