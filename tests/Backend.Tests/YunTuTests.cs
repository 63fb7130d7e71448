using JSON.GTA.Logistics;
using JSON.GTA.Logistics.YunTu;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 010 YunTu. Create and labels are dialogs, and the tracking query shows a message box in its
    /// body, so Mono (no WPF) cannot compile it; the account the login window saves is checked to be
    /// the one the jobs read.
    /// </summary>
    public class YunTuTests
    {
        [Fact]
        public void Jobs_ReadTheAccountSavedUnderThePluginsCompany()
        {
            var company = new YunTuLogistics().Company;
            try
            {
                // As LoginWindow.OK_Click saves it: the customer code alone.
                LogisticsClientHelper.Save(LogisticsCompany.云途物流, new[] { "C1" });

                Assert.Equal(LogisticsCompany.云途物流, company);
                Assert.Equal(new[] { "C1" }, Helper.GetCusPas());
            }
            finally
            {
                File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)company + ".txt"));
            }
        }
    }
}
