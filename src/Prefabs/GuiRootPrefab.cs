/*
 * Builds the GUI root in code: a GuiManager whose fields point at children created under the root.
 * These include two popups made by one helper, a stall panel, a transition panel, and a global bar
 * whose eight fields are bare child objects. The popups, stall panel and transition panel start
 * inactive.
 */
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
		gui._StatePanels = PrefabParts.Child(root, "State Panels").transform;
		gui._OverlayPanels = PrefabParts.Child(root, "Overlay Panels").transform;
		gui.popupPanel = Popup(root, "Panel - Popup", "Button - Popup OK");
		gui._NoInternetPopup = Popup(root, "Panel - No Internet", "Button - No Internet OK");
		// The object is deactivated before its GuiPanel is added, so that component's Awake waits
		// until the panel is first activated.
		gui._StallPanel = Hidden(PrefabParts.Child(root, "Panel - Stall")).AddComponent<GuiPanel>();
		gui._TransitionPanel = Hidden(PrefabParts.Child(root, "Panel - Transition")).AddComponent<GuiPanel>();

		GlobalPanel bar = PrefabParts.Child(root, "Panel - Global").AddComponent<GlobalPanel>();
		bar._Close = PrefabParts.Child(bar.gameObject, "Global - Close");
		bar._SignIn = PrefabParts.Child(bar.gameObject, "Global - Sign In");
		bar._Settings = PrefabParts.Child(bar.gameObject, "Global - Settings");
		bar._Background = PrefabParts.Child(bar.gameObject, "Global - Background");
		bar._LinkButtons = PrefabParts.Child(bar.gameObject, "Global - Link Buttons");
		bar._Quest = PrefabParts.Child(bar.gameObject, "Global - Quest");
		bar._TopBar = PrefabParts.Child(bar.gameObject, "Global - Top Bar");
		bar._EnergyButton = PrefabParts.Child(bar.gameObject, "Global - Energy");
		return root;
	}

	/// <summary>
	/// Creates a hidden child holding a PopupPanel with a message label and an OK button; the
	/// caller supplies the button's object name.
	/// </summary>
	static PopupPanel Popup(GameObject inRoot, string inName, string inOkName)
	{
		GameObject go = Hidden(PrefabParts.Child(inRoot, inName));
		PopupPanel popup = go.AddComponent<PopupPanel>();
		popup._Message = PrefabParts.Child<UILabel>(go, "Label - Message");
		popup._OkButton = PrefabParts.Child<UIButton>(go, inOkName);
		return popup;
	}

	/// <summary>
	/// Returns its argument so that deactivation can be chained inside an expression.
	/// </summary>
	static GameObject Hidden(GameObject inObject)
	{
		inObject.SetActive(false);
		return inObject;
	}
}
