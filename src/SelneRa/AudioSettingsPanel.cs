/*
 * Builds one slider row per audio category from a template, then keeps each category's volume in
 * step with its slider and percentage label.
 */
using UnityEngine;
namespace SelneRa
{
	public class AudioSettingsPanel : GuiPanel
	{
		public GameObject _Template;

		public UITable _Table;
		// Use this for initialization
		private void Start()
		{
			foreach (var category in AudioController.Instance.AudioCategories)
			{
				GameObject row =  NGUITools.AddChild(_Table.gameObject, _Template);
				// The row takes the category name; OnVolumeChanged matches slider objects against
				// category names by this name.
				row.name = category.Name;
				UISlider slider = row.GetComponent<UISlider>();
				slider.value = category.Volume;
				Transform child = row.transform.Find("Name");
				UILabel label = child.GetComponent<UILabel>();
				label.text = category.Name;
				child = row.transform.Find("Percentage");
				label = child.GetComponent<UILabel>();
				// For example, a volume of 0.5 is shown as 50.
				label.text = (category.Volume * 100.0f).ToString("G7");
				row.SetActive(true);
			}
		}

		public void OnVolumeChanged(UISlider slider)
		{
			foreach(var category in AudioController.Instance.AudioCategories)
			{
				if (slider.gameObject.name == category.Name)
				{
					category.Volume = slider.value;
					var percentage = slider.transform.Find("Percentage");
					UILabel label = percentage.GetComponent<UILabel>();
					label.text = (category.Volume * 100.0f).ToString("G7");
					// Stops at the first category whose name matches; a slider matching no
					// category changes nothing.
					return;
				}
			}
		}

		public void OnClose()
		{
			Hide(true);
		}
	}
}
