/// <summary>
/// The in-match pause screen.
/// </summary>
public class PauseMenu : GuiPanel
{
}
