using UnityEngine;

public class MLabel : MUIComponent {

	public Vector2 aligmentPadding;	//pixels
	public Vector2 alignment = new Vector2(0.5f, 0.5f);	//fractions of the view

	public string text {
		get { return GetComponent<TextMesh>().text; }
		set { GetComponent<TextMesh>().text = value; }
	}

	void LateUpdate () {
		Rect area = MApplication.instance.worldViewArea;
		float scale = area.height / MApplication.instance.appHeight;
		transform.position = new Vector3(area.x + area.width * alignment.x + aligmentPadding.x * scale, area.y + area.height * alignment.y + aligmentPadding.y * scale, transform.position.z);
	}
}
