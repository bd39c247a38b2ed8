/*
 * Static values shared across scenes: PlayerPrefs keys, a store link built from the package id,
 * and mutable vehicle and ad state.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour {
	public static string keyForLevel="fz_game_level";
	public static string keyForSoundSetting="fz_game_sound";
	public static string rateUsUrl="https://play.google.com/store/apps/details?id="+AdNetworkID_Android.PACKAGE_ID;
	public static int SelectedVehicle=1;
	public static bool videoAdShown=false;
}
