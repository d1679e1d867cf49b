/*
 * Static counters and settings shared across scenes: rocks, points, total score, volumes, lives
 * and loaded level name.
 */
using UnityEngine;

public class Globales : MonoBehaviour {
	public static int roches;
	public static int points;
	public static int pointsTotaux;
	[System.NonSerialized]
	public static float volumeMusique=1f;
	[System.NonSerialized]
	public static float volumeEffet=1f;
	[System.NonSerialized]
	public static int vie = 5;
	[System.NonSerialized]
	public static string loadedLevel = string.Empty;

}
