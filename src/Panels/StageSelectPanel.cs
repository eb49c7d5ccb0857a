/// <summary>
/// The stage picker screen.
/// </summary>
public class StageSelectPanel : GuiPanel
{
}
