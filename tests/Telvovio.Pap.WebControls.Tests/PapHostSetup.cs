/*
 * Gives each test class the same starting process. The constructor fills the session and EKO
 * values, seeds the server's globals and two cases, registers the server and finally makes Up the
 * process that GUserProcess.Current returns to every client. Render captures the text a
 * GAjaxContent writes into a page.
 */
using System.IO;
using System.Web.UI;
using Telvovio.General.ApplicationClient;
using Telvovio.Gui.WebControls;
using Telvovio.Pap.Client;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telvovio.Pap.WebControls.Tests
{
    // Joins the controls to the stand-ins as the host does: a session, its EKO parameters and a PAP server with two cases.
    public abstract class PapHostSetup
    {
        /// <summary>
        /// Up and Server are new for every test, because xUnit builds a new instance of the test
        /// class for each test.
        /// </summary>
        protected readonly GUserProcess Up = new GUserProcess();
        protected readonly GPapServer Server = new GPapServer();

        protected PapHostSetup()
        {
            // FUN1 is the current user's function and matches PRI1's owner, so the ownership rules
            // treat PRI1 as the user's own case.
            Up.SessionInfo.IxsFun = "FUN1";
            Up.SessionInfo.IxsZmp = "ZMP1";
            Up.SessionInfo.LogPorCislo = "7";
            Up.EkoParams.Ico = "12345678";
            Up.EkoParams.Ucs = "01";
            Up.EkoParams.Rok = "2026";
            Up.EkoParams.RokStavUzo = (short)0;
            Up.EkoParams.IxpDen = "KN1";
            Server.Globals.RadaNazev = "Akční plán";
            Server.Globals.ZkratkaAgenda = "zpa";
            // PRI1 carries every case field the tests read: owner FUN1, ixs_fun FUN9, vprc true,
            // ac_ver_zak with surrounding spaces, castka 150 and castka_bez 100. PRI2 belongs to
            // FUN2 and leaves vprc false and both sums null.
            Server.Pripady.Add(new GPapPripad { ixs_pri = "PRI1", ixp_den = "KN1", vlastnik = "FUN1", ixs_fun = "FUN9", vprc = true, ac_ver_zak = " AP-1 ", castka = 150m, castka_bez = 100m });
            Server.Pripady.Add(new GPapPripad { ixs_pri = "PRI2", ixp_den = "KN1", vlastnik = "FUN2", ixs_fun = "FUN2" });
            // Clients reach Server through CreateObject, which takes the last registered object of
            // a type. A test that later registers another IGPapHromadneOperace replaces it for
            // that interface only.
            Up.Register(Server);
            // Current is static and shared by all tests. The assembly's CollectionBehavior turns
            // off parallel runs, so one test's constructor can't replace the process another test
            // is using.
            GUserProcess.Current = Up;
        }

        /// <summary>
        /// Renders the control through RenderControl, as a page would. GAjaxContent writes its
        /// content and then a JSON script of its ContentValues, and the whole text is returned.
        /// </summary>
        protected static string Render(GAjaxContent content)
        {
            var page = new StringWriter();
            content.RenderControl(new HtmlTextWriter(page));
            return page.ToString();
        }
    }
}
