using System;

public class MButton : MUIComponent {

	public Action<MButton> onClick, onDown;

	void OnMouseDown () {
		if (onDown != null) {
			onDown(this);
		}
	}

	void OnMouseUpAsButton () {
		if (onClick != null) {
			onClick(this);
		}
	}
}
