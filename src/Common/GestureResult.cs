using System.Collections.Generic;

/// <summary>
/// How well a shot's drawn gesture matched the served template.
/// </summary>
[System.Serializable]
public struct GestureResult
{
	public string templateName;
	public float score;

	/// <summary>
	/// Reads the dictionary JSONDeserializer gives for a written GestureResult.
	/// </summary>
	public GestureResult(object obj)
	{
		Dictionary<string, object> dic = (Dictionary<string, object>)obj;
		templateName = (string)dic["templateName"];
		score = System.Convert.ToSingle(dic["score"]);
	}
}
