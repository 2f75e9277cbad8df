/*
 * Renders the admin table view on the client. After the base rendering it takes the table name
 * from the request parameters and passes it to the client script together with the PAP and
 * file-preview scripts. It also passes a boolean that comes from the rza_rad_admcis parameter for
 * some tables and is fixed for all others. The PapBaseClient is created on first use and reused
 * for the rest of the control's life.
 */
using Telvovio.Pap.Client;
using Telvovio.Gui.WebControls;
using System.Web.UI;
using Telvovio.Wfl.WebClient;
using Telvovio.General;

namespace Telvovio.Pap.WebControls
{
    public class GAdminTable : GAjaxContent
    {
        private GPapBaseClient m_PapBaseClient;
        public GPapBaseClient PapBaseClient
        {
            get
            {
                if (m_PapBaseClient == null)
                {
                    m_PapBaseClient = new GPapBaseClient(UserProcess);
                }
                return m_PapBaseClient;
            }
        }

        public override void RenderContent(HtmlTextWriter writer)
        {
            base.RenderContent(writer);
            GString name = Params["nameTable"].ToObject<GString>();

            ContentValues.AddObject("nameTable", name);
            ContentValues.Extends("Telvovio.Pap.WebControls.GAdminTableTabScr", true);
            GPapUtils.RequirePapScripts(ContentValues);
            GWflUtils.RegisterFilePreviewRequiredScripts(ContentValues);

            GString cislo_radu = GString.Parse(PapBaseClient.NactiParam("rza_rad_admcis"));
            // Only these seven tree tables follow the stored parameter. Any other name forces "1",
            // so the flag sent to the client is true even though the parameter was already read.
            if (name != "rzasleg" && name != "rzaskpu" && name != "rzacrez" && name != "rzascfp" && // kancelář strom
                name != "rzacpru" && name != "rzacvri" && name != "rzaczpr") // univerzum strom
            {
                cislo_radu = "1";
            }
            ContentValues.AddObject("rza_rad_admcis", cislo_radu == "1");

            ForceClientRender = true;
        }
    }
}
