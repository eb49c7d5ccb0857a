namespace SelneRa
{
	/// <summary>The product's settings (from GameDataConfig.xml).</summary>
	public class ProductConfig
	{
		static ProductConfig mInstance;

		/// <summary>Base URL of the Facebook payment objects; the item code is appended.</summary>
		public string FBPayment;

		public static ProductConfig pInstance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = new ProductConfig();
					mInstance.FBPayment = GameDataConfig.GetString("FBPayment", string.Empty);
				}
				return mInstance;
			}
		}
	}
}
