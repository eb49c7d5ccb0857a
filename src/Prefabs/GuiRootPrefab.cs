using UnityEngine;

/// <summary>
/// The GUI root: GuiManager with the state and overlay panel parents, the popup, no-internet,
/// stall and transition panels, and the global bar.
/// </summary>
public static class GuiRootPrefab
{
	public static GameObject Build()
	{
		GameObject root = new GameObject("GUI Root");
		GuiManager gui = root.AddComponent<GuiManager>();
		gui._StatePanels = Child(root, "State Panels").transform;
		gui._OverlayPanels = Child(root, "Overlay Panels").transform;
		gui.popupPanel = Popup(root, "Panel - Popup", "Button - Popup OK");
		gui._NoInternetPopup = Popup(root, "Panel - No Internet", "Button - No Internet OK");
		gui._StallPanel = Hidden(Child(root, "Panel - Stall")).AddComponent<GuiPanel>();
		gui._TransitionPanel = Hidden(Child(root, "Panel - Transition")).AddComponent<GuiPanel>();

		GlobalPanel bar = Child(root, "Panel - Global").AddComponent<GlobalPanel>();
		bar._Close = Child(bar.gameObject, "Global - Close");
		bar._SignIn = Child(bar.gameObject, "Global - Sign In");
		bar._Settings = Child(bar.gameObject, "Global - Settings");
		bar._Background = Child(bar.gameObject, "Global - Background");
		bar._LinkButtons = Child(bar.gameObject, "Global - Link Buttons");
		bar._Quest = Child(bar.gameObject, "Global - Quest");
		bar._TopBar = Child(bar.gameObject, "Global - Top Bar");
		bar._EnergyButton = Child(bar.gameObject, "Global - Energy");
		return root;
	}

	static PopupPanel Popup(GameObject inRoot, string inName, string inOkName)
	{
		GameObject go = Hidden(Child(inRoot, inName));
		PopupPanel popup = go.AddComponent<PopupPanel>();
		popup._Message = Child(go, "Label - Message").AddComponent<UILabel>();
		popup._OkButton = Child(go, inOkName).AddComponent<UIButton>();
		return popup;
	}

	static GameObject Child(GameObject inParent, string inName)
	{
		GameObject go = new GameObject(inName);
		go.transform.parent = inParent.transform;
		return go;
	}

	static GameObject Hidden(GameObject inObject)
	{
		inObject.SetActive(false);
		return inObject;
	}
}
