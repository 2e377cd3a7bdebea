/*
 * Holds one static flag shared across instances and scenes, initially false.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour {
	public static bool soomlaInit = false;
}
