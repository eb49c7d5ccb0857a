using UnityEngine;

/// <summary>
/// A widget with a label and the list index it shows (menus reuse widgets for other indexes).
/// </summary>
public class CGWidget : MonoBehaviour
{
	private int mIndex;

	/// <summary>Sets the first label under the widget, or every label when inAllLabels.</summary>
	public void SetText(string inText, bool inAllLabels = false)
	{
		foreach(UILabel label in GetComponentsInChildren<UILabel>())
		{
			label.text = inText;
			if(!inAllLabels)
				break;
		}
	}

	public void SetIndex(int inIndex)
	{
		mIndex = inIndex;
	}

	public int GetIndex()
	{
		return mIndex;
	}
}
