// Stand-in for NGUI (UILabel): not the UI toolkit; just enough for the game's scripts to run.
public class UILabel : UIWidget
{
	public string text = string.Empty;
}
