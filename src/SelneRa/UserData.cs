/*
 * Keeps two balances in account data: each read goes to AccountManager.GetInt, giving 0 when the
 * key is absent, and each change writes back the current value plus or minus the amount.
 */
namespace SelneRa
{
	/// <summary>The player's coins ("crowns") and cash (hard currency), kept as account data (saved by AccountManager.Save).</summary>
	public class UserData
	{
		const string CrownsKey = "Crowns";
		const string HardCurrencyKey = "HardCurrency";

		public int pCrowns { get { return AccountManager.GetInt(CrownsKey, 0); } }
		public int pHardCurrency { get { return AccountManager.GetInt(HardCurrencyKey, 0); } }

		public void AddCrowns(int inAmount)
		{
			AccountManager.AddData(CrownsKey, pCrowns + inAmount);
		}

		public void SubtractCrowns(int inAmount)
		{
			// For example, with 10 crowns stored, SubtractCrowns(3) reads 10 and stores 7.
			AccountManager.AddData(CrownsKey, pCrowns - inAmount);
		}

		public void AddHardCurrency(int inAmount)
		{
			AccountManager.AddData(HardCurrencyKey, pHardCurrency + inAmount);
		}

		public void SubtractHardCurrency(int inAmount)
		{
			AccountManager.AddData(HardCurrencyKey, pHardCurrency - inAmount);
		}
	}
}
