using JSON.GTA.Logistics;
using JSON.GTA.Logistics.LorleLia;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 048 LorleLia. Its jobs run in windows or in a view model that holds its window, which Mono
    /// cannot load; the account the Authorization window saves ([refresh_token, access_token]) is
    /// checked to be the one the requests then send.
    /// </summary>
    public class LorleLiaTests
    {
        [Fact]
        public void Account_TakesTheTokensInTheOrderAuthorizationSavesThem()
        {
            string file = Path.Combine(LogisticsHelper.SettingPath, string.Format("Client{0}.txt", (int)new LorleLiaLogistics().Company));
            Helper.Account = null;
            try
            {
                File.Delete(file);
                Assert.False(Helper.LoadAccount());

                LogisticsClientHelper.Save(LogisticsCompany.LorleLia, "REFRESH-1", "ACCESS-1");
                Assert.True(Helper.LoadAccount());

                Assert.Equal("ACCESS-1", Helper.Account.Token);
                Assert.Equal("REFRESH-1", Helper.Account.RefreshToken);
            }
            finally
            {
                Helper.Account = null;
                File.Delete(file);
            }
        }
    }
}
