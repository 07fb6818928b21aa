using UnityEngine;

public class MMusic : MonoBehaviour {

	public static float volume = 1;

	void Update () {
		GetComponent<AudioSource>().volume = volume;
	}
}
