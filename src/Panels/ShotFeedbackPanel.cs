/// <summary>
/// The shot feedback overlay shown during a tournament round.
/// </summary>
public class ShotFeedbackPanel : GuiPanel
{
}
