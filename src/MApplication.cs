using UnityEngine;

public class MApplication {

	public static MApplication instance = new MApplication();

	public MProfile profile = new MProfile();

	public Rect worldViewArea {
		get {
			Camera cam = Camera.main;
			float height = cam.orthographicSize * 2;
			float width = height * Screen.width / Screen.height;
			return new Rect(cam.transform.position.x - width / 2, cam.transform.position.y - height / 2, width, height);
		}
	}

	public float appHeight {
		get { return Screen.height; }
	}
}
