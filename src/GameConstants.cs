/*
 * Static state kept across scene loads: a number starting at 1 and two flags.
 */
using UnityEngine;

public static class GameConstants{

	public static int enviormentNo=1;

	public static bool animalPicked;

	public static bool soomlaInit = false;
}
