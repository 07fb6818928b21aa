using UnityEngine;

public class MUIComponent : MonoBehaviour {

	public float alpha {
		get { return GetComponent<SpriteRenderer>().color.a; }
		set {
			SpriteRenderer sprite = GetComponent<SpriteRenderer>();
			Color color = sprite.color;
			color.a = value;
			sprite.color = color;
		}
	}
}
