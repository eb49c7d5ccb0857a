namespace SelneRa
{
	/// <summary>A text for one language: Language is the Localization language name, ID the text.</summary>
	public class Locale
	{
		public string Language;
		public string ID;
	}
}
