using Lornevel.Networking;
using Xunit;

namespace Lornevel.Tests
{
    /// <summary>
    /// Mends found by running the jobs that group with no other test file: the machines' sales.
    /// </summary>
    public class MendTests
    {
        public MendTests()
        {
            TestEnvironment.Prepare();
        }

        [Fact]
        public void TheMachinesSellTheirCardBallAndToyForTheirPrices()
        {
            using (var game = new GameSession(StandInServer.DefaultSeed(), "Dierie"))
            {
                game.Login(1, "appel");
                foreach (string sale in new[] { "OracleCard", "MagicBall", "Knuffel" })
                {
                    Purchase purchase = Purchase.PurchaseExternalGame(sale);
                    Assert.True(GameSession.RunUntil(() => purchase.IsCompleted));
                    Assert.Equal(PurchaseResult.Success, purchase.Result);
                }
                ProfileMan.Instance.Profile.UpdateCoins();
                Assert.True(GameSession.RunUntil(() => ProfileMan.Instance.Profile.NbCoins == 250 - 5 - 5 - 10));
            }
        }
    }
}
