using UnityEngine;

/// <summary>
/// Moves the current form (person) on the ground plane by the joystick's axes, facing the way it
/// goes.
/// </summary>
public class JoystickEvent : MonoBehaviour {
	public GameObject person;
	public float speed;

	void Update () {
		Vector3 direction = new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
		if (person != null && direction != Vector3.zero) {
			person.transform.position += direction * speed * Time.deltaTime;
			person.transform.LookAt (person.transform.position + direction);
		}
	}
}
