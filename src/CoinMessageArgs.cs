/// <summary>
/// Sent with Messages.CoinsUpdated: the player's coins after the change and before it.
/// </summary>
public class CoinMessageArgs
{
    public int NbCoins { get; set; }

    public int NbPreviousCoins { get; set; }

    public CoinMessageArgs()
    {
    }

    public CoinMessageArgs(int nbCoins, int nbPreviousCoins)
    {
        NbCoins = nbCoins;
        NbPreviousCoins = nbPreviousCoins;
    }
}
