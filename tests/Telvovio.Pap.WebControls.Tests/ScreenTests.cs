using Newtonsoft.Json.Linq;
using Xunit;

namespace Telvovio.Pap.WebControls.Tests
{
    public class ScreenTests : PapHostSetup
    {
        [Fact]
        public void AdminTableRendersTableAndScripts()
        {
            var table = new GAdminTable { Params = new JObject { ["nameTable"] = "rzaxyz" } };

            string page = Render(table);

            Assert.Contains("\"nameTable\":\"rzaxyz\",\"rza_rad_admcis\":true", page);
            Assert.Contains("Telvovio.Pap.WebControls.GAdminTableTabScr", page);
            Assert.Contains("pap.webcontrols", page);
            Assert.Contains("wfl.filepreview", page);
            Assert.True(table.ForceClientRender);
        }
    }
}
