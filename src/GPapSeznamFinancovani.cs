/*
 * Renders the financing list view. It passes the client the Ico, a default financing filter, two
 * agenda-specific flags, the book selector setup and the agenda. It then calls the PAP service's
 * NastavRezim before requiring the PAP scripts and the client script class. The PapClient is
 * created on first use and reused by both parameter reads.
 */
using System.Web.UI;
using Telvovio.Eko.WebClient;
using Telvovio.General.ApplicationClient;
using Telvovio.Gui.WebControls;
using Telvovio.Pap.Client;
using Telvovio.Pap.Interface;
using Telvovio.Pap.WebControls;
using Telvovio.Wfl.WebClient;
using Newtonsoft.Json;

namespace Telvovio.Pap.WebClient
{
    public class GPapSeznamFinancovani : GAjaxContent
    {
        private GPapBaseClient m_PapClient;
        public GPapBaseClient PapClient
        {
            get
            {
                if (m_PapClient == null)
                {
                    m_PapClient = new GPapBaseClient(UserProcess);
                }
                return m_PapClient;
            }
        }



        public override void RenderContent(HtmlTextWriter writer)
        {
            base.RenderContent(writer);

            string agenda = Params["agenda"].ToString();
            var ico = UserProcess.EkoParams.Ico;

            ContentValues.AddObject("ico", ico);
            //nastavení filtru na výchozí hodnotu
            GPapXxxaaatFiltrDto filterSum = new GPapXxxaaatFiltrDto();
            // The filter starts as a new DTO with its default values, which is the initial filter
            // state sent to the client.
            ContentValues.AddObject("filterSum", filterSum);

            // The parameter names are built from the agenda, e.g. "rza" gives "rza_def_ivzrmv" and
            // "rza_def_buvlrr". Each flag is true only when the value is exactly "1".
            ContentValues.AddObject("ivzrmvParam", PapClient.NactiParam($"{agenda}_def_ivzrmv") == "1");
            ContentValues.AddObject("isTskParam", PapClient.NactiParam($"{agenda}_def_buvlrr") == "1");

            GEkoUtils.RegisterEkoBookSelector<IGPapKniha, Eko.Client.GEkoBookInit<IGPapKniha, Eko.Interface.GEkosdenDto, Eko.Interface.FilterEkosden, Eko.Interface.GBookFilterDto<Eko.Interface.FilterEkosden>>>(ContentValues, UserProcess);

            ContentValues.AddObject("agenda", agenda);

            // The call is made only for its effect on the service side; its result is not used.
            new GServiceClient(UserProcess).CreateObject<IGPapObecneService>().NastavRezim();

            GPapUtils.RequirePapScripts(ContentValues);
            ContentValues.Extends("Telvovio.Pap.WebControls.GPapSeznamFinancovaniScr", true);

            GWflUtils.RegisterFilePreviewRequiredScripts(ContentValues);

            ForceClientRender = true;
        }
    }
}
