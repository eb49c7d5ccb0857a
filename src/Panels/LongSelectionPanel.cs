using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of options opened by a LongSelectionButton; picking one closes the panel and calls back
/// with it. Each option row is named as its text.
/// </summary>
public class LongSelectionPanel : GuiPanel
{
	public GameObject _Template;
	public UIGrid _Grid;

	private List<GameObject> mRows = new List<GameObject>();

	public void OpenPanel(string[] inOptions, Action<string> inOnSelected)
	{
		// Shown first: the rows are filled in while the panel is active.
		Show(true);
		foreach(GameObject old in mRows)
		{
			old.SetActive(false);
			Destroy(old);
		}
		mRows.Clear();

		foreach(string option in inOptions)
		{
			string picked = option;
			GameObject row = NGUITools.AddChild(_Grid.gameObject, _Template);
			row.name = option;
			row.SetActive(true);
			row.GetComponentInChildren<UILabel>().text = option;
			UIEventListener.Get(row).onClick += (go) =>
			{
				Hide(true);
				inOnSelected(picked);
			};
			mRows.Add(row);
		}
		_Grid.repositionNow = true;
	}
}
