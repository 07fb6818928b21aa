using System;
using UnityEngine;

public class MSlider : MUIComponent {

	public Action<MSlider> onUpdate;

	float sliderValue;

	public float value {
		get { return sliderValue; }
		set {
			sliderValue = value;
			if (onUpdate != null) {
				onUpdate(this);
			}
		}
	}

	void OnMouseDrag () {
		Bounds bounds = collider2D.bounds;
		float x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
		value = Mathf.Clamp01((x - bounds.min.x) / (bounds.max.x - bounds.min.x));
	}
}
