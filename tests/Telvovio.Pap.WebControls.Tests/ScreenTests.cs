/*
 * Renders PAP web controls through the shared host and checks both the produced page text and the
 * state they leave behind. GAdminTable and GPapSeznamFinancovani read their settings from Params
 * and from Server.Parametry, so the tests write those parameters before rendering.
 * GPapUtils.RegisterUserSettings is checked on a bare values object, without rendering.
 */
using Newtonsoft.Json.Linq;
using Telvovio.Gui.WebControls;
using Telvovio.Pap.WebClient;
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

            // The table name and the computed rza_rad_admcis flag are serialized together into the
            // page. For rzaxyz the flag is true without any parameter being set.
            Assert.Contains("\"nameTable\":\"rzaxyz\",\"rza_rad_admcis\":true", page);
            Assert.Contains("Telvovio.Pap.WebControls.GAdminTableTabScr", page);
            Assert.Contains("pap.webcontrols", page);
            Assert.Contains("wfl.filepreview", page);
            Assert.True(table.ForceClientRender);
        }

        [Fact]
        public void AdminTableOfTreeFollowsParameter()
        {
            var table = new GAdminTable { Params = new JObject { ["nameTable"] = "rzasleg" } };
            Render(table);
            // For rzasleg the flag stays false while no parameter is set. Setting rza_rad_admcis
            // to "1" makes rzaczpr report true, so for these tables the flag follows the
            // parameter.
            Assert.Equal(false, table.ContentValues.Values["rza_rad_admcis"]);

            Server.Parametry["rza_rad_admcis"] = "1";
            table = new GAdminTable { Params = new JObject { ["nameTable"] = "rzaczpr" } };
            Render(table);
            Assert.Equal(true, table.ContentValues.Values["rza_rad_admcis"]);
        }

        [Fact]
        public void SeznamFinancovaniRendersParametersAndSetsMode()
        {
            Server.Parametry["rza_def_ivzrmv"] = "1";
            var seznam = new GPapSeznamFinancovani { Params = new JObject { ["agenda"] = "rza" } };

            string page = Render(seznam);

            // ivzrmvParam mirrors the rza_def_ivzrmv parameter set above, while the ico value does
            // not come from Params.
            Assert.Contains("\"ico\":\"12345678\",\"filterSum\":{},\"ivzrmvParam\":true,\"isTskParam\":false", page);
            Assert.Contains("GEkoBookInit`4[Telvovio.Pap.Interface.IGPapKniha", page);
            Assert.Contains("eko.bookselector", page);
            Assert.Contains("\"agenda\":\"rza\"", page);
            Assert.Contains("Telvovio.Pap.WebControls.GPapSeznamFinancovaniScr", page);
            // Rendering has a side effect on the server: RezimNastaven is true afterwards.
            Assert.True(Server.RezimNastaven);
        }

        [Fact]
        public void RegisterUserSettingsRequiresPapAndQueuesForm()
        {
            var cv = new GWebControlAdvancedValues();

            GPapUtils.RegisterUserSettings(cv, Up);

            // Assert.Equal compares the keys in order, so registration must add pap.webcontrols
            // before pap.prefabs. Assert.Single requires exactly one queued script.
            Assert.Equal(new[] { "pap.webcontrols", "pap.prefabs" }, cv.Required.Keys);
            Assert.Equal("Telvovio.WebApp.globalSettingForms.register(Telvovio.Pap.AppSettings.ListsSettingsPapForm());", Assert.Single(cv.Scripts));
        }
    }
}
