using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolling list that builds only the rows that fit plus _BufferItemsCount, cloned from
/// _TemplateWidget under _ScrollView. A row that scrolls out at one end takes the next index at
/// the other and is refilled through SetNextItemInMenu.
/// </summary>
public class CGUIMenu : MonoBehaviour
{
	public GameObject _TemplateWidget;
	public UIScrollView _ScrollView;
	public float _ItemHeight = 80f;
	public float _MenuHeight = 640f;
	public int _BufferItemsCount = 2;

	protected int mItemsInMenu;
	protected int mMaxItems;
	protected List<CGWidget> mWidgets = new List<CGWidget>();

	protected virtual void Awake()
	{
		mItemsInMenu = Mathf.CeilToInt(_MenuHeight / _ItemHeight);
	}

	public GameObject AddTemplateWidget()
	{
		GameObject go = NGUITools.AddChild(_ScrollView.gameObject, _TemplateWidget);
		go.transform.localPosition = new Vector3(0f, -mWidgets.Count * _ItemHeight, 0f);
		CGWidget widget = go.GetComponent<CGWidget>();
		if(widget != null)
		{
			widget.SetIndex(mWidgets.Count);
			mWidgets.Add(widget);
		}
		return go;
	}

	/// <summary>Removes the rows, so the menu fills again from its first row.</summary>
	public void ClearMenu()
	{
		foreach(CGWidget widget in mWidgets)
			Destroy(widget.gameObject);
		mWidgets.Clear();
	}

	void LateUpdate()
	{
		int count = mWidgets.Count;
		if(count == 0)
			return;
		// Rows the pool should hold now: count indexes from the first row at the top of the view.
		int first = Mathf.Clamp(Mathf.FloorToInt(_ScrollView.transform.localPosition.y / _ItemHeight), 0, Mathf.Max(0, mMaxItems - count));
		foreach(CGWidget widget in mWidgets)
		{
			int index = widget.GetIndex();
			if(index >= first && index < first + count)
				continue;
			// The pool holds consecutive indexes, so the free slot is the one with the same remainder.
			widget.SetIndex(first + ((index - first) % count + count) % count);
			SetNextItemInMenu(widget);
		}
	}

	/// <summary>Places a recycled widget at its new index.</summary>
	protected virtual void SetNextItemInMenu(CGWidget inWidget)
	{
		Vector3 pos = inWidget.transform.localPosition;
		inWidget.transform.localPosition = new Vector3(pos.x, -inWidget.GetIndex() * _ItemHeight, pos.z);
	}
}
