namespace OBRETIX.ItemContent {
	/// <summary>
	/// Shared cost formatter for the coin lists.
	/// </summary>
	internal class Printer { // Generic printer that is used by all lists
		public string GetCost(double cost){ // print number in a more understandable format
			return GameManager.Instance.NumStr(cost);
		}
	}
}
