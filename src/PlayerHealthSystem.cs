using UnityEngine;

/// <summary>
/// The player's two health values, both full at 1: Life, which enemies drain, and bloodLife, the
/// hunger that falls with time and that eating animals feeds. A refill restores both.
/// </summary>
public class PlayerHealthSystem : MonoBehaviour {
	public float Life;
	public static float bloodLife;

	void Start () {
		Life = 1;
		bloodLife = 1;
	}

	void Update () {
		bloodLife -= 0.01f * Time.deltaTime;
		if (GameDialogs.refillChecker) {
			GameDialogs.refillChecker = false;
			Life = 1;
			bloodLife = 1;
		}
	}
}
