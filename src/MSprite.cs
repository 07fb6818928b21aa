public class MSprite : MUIComponent {

	public float width {
		get { return renderer.bounds.max.x - renderer.bounds.min.x; }
	}

	public float height {
		get { return renderer.bounds.max.y - renderer.bounds.min.y; }
	}
}
