// Stand-in for NGUI (UISprite): not the UI toolkit; just enough for the game's scripts to run.
public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}
