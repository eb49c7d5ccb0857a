/*
 * A button whose click opens the linked selection panel with the newline-separated options; the
 * string picked there becomes the selection and the label text.
 */
using UnityEngine;
using System;

public class LongSelectionButton : MonoBehaviour
{
	string[]                _stringArray;

	public string options;

	public UILabel label;

	public LongSelectionPanel longSelectionPanel;

	public string selection;

	void Start()
	{
		_stringArray = options.Split('\n');
		UIEventListener.Get(gameObject).onClick += HandleOnClick;
		// The selection starts as the label's initial text, which need not match any option.
		selection = label.text;
	}

	void HandleOnClick (GameObject go)
	{
		longSelectionPanel.OpenPanel(_stringArray, HandleOnSelected);
	}

	void HandleOnSelected (string selectedString)
	{
		selection = selectedString;
		label.text = selection;
	}
}
