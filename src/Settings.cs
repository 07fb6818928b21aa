/*
 * Runs the settings screen, which sets sound and music volume, a kitty colour and a side, and
 * returns to the Menu scene. Each volume control writes the level both to the live MSound or
 * MMusic volume and to the profile. It then keeps the channel's mute button alpha and slider in
 * step. Kitty and side arrows store 0 or 1 in the profile and update their labels. OnResize
 * repeats the label padding sum, so the offset follows the current app height.
 */
using UnityEngine;

public class Settings : MScene
{
  private MUIComponent panel;
  private MLabel label;
  public Settings()
  {
  }
  override protected void InitGui()
  {
    base.InitGui();
    MButton sbtn = getButton("SoundBtn");
    MButton mbtn = getButton("MusicBtn");
    MButton kittyLeft = getButton("kitty_left");
    MButton kittyRight = getButton("kitty_right");
    MButton sideLeft = getButton("side_left");
    MButton sideRight = getButton("side_right");
    MSlider mslider = getSlider("MusicSlider");
    MSlider sslider = getSlider("SoundSlider");
    MLabel sideLabel = getLabel("side");
    MLabel kittyLabel = getLabel("kitty");
    panel = GameObject.Find("Panel").GetComponent<MUIComponent>();
    label = getLabel("Label");
    // A button is drawn at half alpha while its channel is muted (volume exactly 0) and at full
    // alpha otherwise.
    sbtn.alpha = MSound.volume == 0f ? 0.5f : 1.0f;
    mbtn.alpha = MMusic.volume == 0f ? 0.5f : 1.0f;

    mslider.value = MMusic.volume;
    sslider.value = MSound.volume;
    
    //on Click
    sbtn.onClick = (MButton button) => 
    {
      // Any nonzero volume, such as 0.4, becomes 0, and 0 becomes 1 rather than the earlier slider
      // level.
      float volume = MSound.volume == 0f ? 1 : 0;
      MApplication.instance.profile.soundVolume = volume;
      MSound.volume = volume;
      sbtn.alpha = MSound.volume == 0f ? 0.5f : 1.0f;
      // The slider is moved to the new level so that both controls show the same state.
      sslider.value = MSound.volume;
      getSound("UpSnd").play();
    };
    //on Down
    sbtn.onDown = ((MButton button) => 
    {
      getSound("DownSnd").play();
    });

    //on Click
    mbtn.onClick = ((MButton button) => 
    {
      float volume = MMusic.volume == 0f ? 1 : 0;
      MApplication.instance.profile.musicVolume = volume;
      MMusic.volume = volume;
      mbtn.alpha = MMusic.volume == 0f ? 0.5f : 1.0f;
      mslider.value = MMusic.volume;
      getSound("UpSnd").play();
    });
    //on Down
    mbtn.onDown = ((MButton button) => {
      getSound("DownSnd").play();
    });

    getButton("BackBtn").onClick = ((MButton button) => {
      getSound("UpSnd").play();
      Application.LoadLevel("Menu");
    });
    getButton("BackBtn").onDown = ((MButton button) => {
      getSound("DownSnd").play();
    });

    // Dragging sets the volume straight from the slider, and the button dims only at exactly 0.
    mslider.onUpdate = ((MSlider slider) => {
      float volume = mslider.value;
      MApplication.instance.profile.musicVolume = volume;
      MMusic.volume = volume;
      mbtn.alpha = MMusic.volume == 0f ? 0.5f : 1.0f;
    });
    sslider.onUpdate = ((MSlider slider) => {
      float volume = sslider.value;
      MApplication.instance.profile.soundVolume = volume;
      MSound.volume = volume;
      sbtn.alpha = MSound.volume == 0f ? 0.5f : 1.0f;
    });
        
    // Kitty 0 is shown as "black" and 1 as "white".
    kittyLeft.onClick = ((MButton button) => { kittyLabel.text = "black";
      MApplication.instance.profile.kitty = 0;
    });
    kittyRight.onClick = ((MButton button) => { kittyLabel.text = "white";
      MApplication.instance.profile.kitty = 1;
    });
    sideLeft.onClick = ((MButton button) => { sideLabel.text = "left";
      MApplication.instance.profile.side = 0;
    });
    sideRight.onClick = ((MButton button) => { sideLabel.text = "right";
      MApplication.instance.profile.side = 1;
    });
    // The labels start from the saved profile, and any value other than 1 shows "black" or "left".
    if (MApplication.instance.profile.kitty == 1)
    {
      kittyLabel.text = "white";
    }
    else
    {
      kittyLabel.text = "black";
    }
    if (MApplication.instance.profile.side == 1)
    {
      sideLabel.text = "right";
    }
    else
    {
      sideLabel.text = "left";
    }
    // Each arrow button gets a CircleCollider2D radius of 0.9.
    kittyLeft.gameObject.GetComponent<CircleCollider2D>().radius = 0.9f;
    kittyRight.gameObject.GetComponent<CircleCollider2D>().radius = 0.9f;
    sideLeft.gameObject.GetComponent<CircleCollider2D>().radius = 0.9f;
    sideRight.gameObject.GetComponent<CircleCollider2D>().radius = 0.9f;
    distribToLayer();
    // The padding is a negative tenth of the app height, so an appHeight of 1080 gives -108.
    label.aligmentPadding.y = -MApplication.instance.appHeight / 10f;    

  }//InitGui()
  override protected void OnBackClick()
  {
    base.OnBackClick();
    Application.LoadLevel("Menu");
  }
  override protected void OnResize()
  {
    label.aligmentPadding.y = -MApplication.instance.appHeight / 10f;
  }
}
