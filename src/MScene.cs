using UnityEngine;

public class MScene : MonoBehaviour {

	int screenWidth, screenHeight;

	void Start () {
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		InitGui();
	}

	void Update () {
		// Escape is Android's back button.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnBackClick();
		}
		if (screenWidth != Screen.width || screenHeight != Screen.height) {
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			OnResize();
		}
	}

	virtual protected void InitGui () {
	}

	virtual protected void OnBackClick () {
	}

	virtual protected void OnResize () {
	}

	public MButton getButton (string name) {
		return GameObject.Find(name).GetComponent<MButton>();
	}

	public MSlider getSlider (string name) {
		return GameObject.Find(name).GetComponent<MSlider>();
	}

	public MLabel getLabel (string name) {
		return GameObject.Find(name).GetComponent<MLabel>();
	}

	public MSprite getSprite (string name) {
		return GameObject.Find(name).GetComponent<MSprite>();
	}

	public MSound getSound (string name) {
		return GameObject.Find(name).GetComponent<MSound>();
	}

	// Each component goes on the sorting layer named after its root object: "/Back/Ball" on "back".
	protected void distribToLayer () {
		foreach (MUIComponent component in FindObjectsOfType<MUIComponent>()) {
			component.renderer.sortingLayerName = component.transform.root.gameObject.name.ToLower();
		}
	}
}
