/// <summary>
/// A defender placed in a shot scenario (the game reads none of its settings).
/// </summary>
[System.Serializable]
public class DefenderData
{
}
