/// <summary>
/// The coins of each colour that a new install starts with, as ConfirmPanel and CarMenuCoinScore
/// set them.
/// </summary>
public enum CoinStore
{
	Initial_Coin_Value = 10000000
}
