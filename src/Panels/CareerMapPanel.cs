/// <summary>
/// The career map screen.
/// </summary>
public class CareerMapPanel : GuiPanel
{
}
