/*
 * While the shared Shakeduration is positive, jolts the transform back and forth along local z,
 * and the jolt shrinks by 3% every second frame.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{

	private float ShakeY = 0.5f;
	private float ShakeYSpeed = 0.97f;

	public static float Shakeduration = 0;


	public void setShake(float someY)
	{
		ShakeY = someY;
	}
	// Update is called once per frame
	void Update()
	{
		if (Shakeduration > 0)
		{
			Vector3 v = new Vector3(0, 0, ShakeY);
			if(ShakeY < 0)
			{
				ShakeY *= ShakeYSpeed;
			}
			ShakeY = -ShakeY;
			transform.Translate(v, Space.Self);
			Shakeduration -= 0.05f;
		}
	}
}
