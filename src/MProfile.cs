public class MProfile {

	public float soundVolume = 1;
	public float musicVolume = 1;
	public int kitty;	//0-black; 1-white
	public int side;	//0-left; 1-right
}
