// The host's part: sets up the stand-ins, renders two PAP screens, and calls a client constant,
// a bulk-operation check and a print callback, printing what each gives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gui.WebControls;
using Telvovio.Pap.Client;
using Telvovio.Pap.Interface;
using Telvovio.Pap.WebClient;
using Telvovio.Pap.WebControls;
using Telvovio.Report.Interface;

namespace PapHost
{
    public static class Program
    {
        /// <summary>
        /// Main sets up a session user process and a PAP server, then renders two screens and makes
        /// three calls in a fixed order, printing each result under a "==" title line.
        /// </summary>
        public static void Main()
        {
            var up = new GUserProcess();
            up.SessionInfo.IxsFun = "FUN001";
            up.SessionInfo.IxsZmp = "ZMP01";
            up.SessionInfo.LogPorCislo = "7";
            up.EkoParams.Ico = "12345678";
            up.EkoParams.Ucs = "01";
            up.EkoParams.Rok = "2026";
            up.EkoParams.RokStavUzo = (short)0;
            up.EkoParams.IxpDen = "KN01";
            // The process is made current here, before any render or call below runs; only the
            // print-parameter call further down is also handed it directly.
            GUserProcess.Current = up;

            // Each option value is set to "1". The two cases share ixp_den KN01 with the session,
            // but only PRI1 belongs to the session's function FUN001 and carries amounts.
            var server = new GPapServer();
            server.Parametry["rza_rad_admcis"] = "1";
            server.Parametry["rza_def_ivzrmv"] = "1";
            server.Parametry["xxx_rad_pricpr"] = "1";
            server.Globals.RadaNazev = "Akční plán";
            server.Globals.ZkratkaAgenda = "rza";
            server.Globals.EkoXxxRezimKni = (short)0;
            server.Globals.RezimProvozu = (short)20;
            server.Pripady.Add(new GPapPripad { ixs_pri = "PRI1", ixp_den = "KN01", vlastnik = "FUN001", ixs_fun = "FUN001", ac_ver_zak = "AP-1/2026", castka = 1500m, castka_bez = 1200m });
            server.Pripady.Add(new GPapPripad { ixs_pri = "PRI2", ixp_den = "KN01", vlastnik = "FUN002", ixs_fun = "FUN002", ac_ver_zak = "AP-2/2026" });
            // The server is registered on the process only after all of its options, globals and
            // cases are filled.
            up.Register(server);

            // Each control receives a JObject Params holding a single key: a table name for the
            // first, an agenda for the second.
            Render("GAdminTable", new GAdminTable { Params = new JObject { ["nameTable"] = "rzasleg" } });
            Render("GPapSeznamFinancovani", new GPapSeznamFinancovani { Params = new JObject { ["agenda"] = "rza" } });

            // Case PRI1 and agenda "rza" match the first server case and ZkratkaAgenda set above.
            Print("GConfigCnt.getSchvaleniConst(PRI1, rza)", new GConfigCnt().getSchvaleniConst("PRI1", "rza"));

            // These DTOs repeat the identifiers, ixp_den and owners of the two server cases, so
            // the bulk check runs over that same pair.
            var pripady = new List<GPapStruDto>
            {
                new GPapStruDto { identifikator = "PRI1", ixp_den = "KN01", vlastnikIdent = "FUN001" },
                new GPapStruDto { identifikator = "PRI2", ixp_den = "KN01", vlastnikIdent = "FUN002" }
            };
            Print("AkceHOPri(predani, kontrola)", new GAkceHromadneOperaceTab().AkceHOPri(pripady, "predani", "kontrola", new GPapParamsPreevidDto(), false));

            IGReport report = new GReport();
            // The method is given the current process, the empty report and a restriction for
            // agenda "rza". The report's Parameters are printed afterwards.
            GPapPrintParameters.ServerParameterMethodObecnyTisk(up, report, new GRestrikceDto { agenda = "rza", ixs_esu = "ESU1" });
            Print("ServerParameterMethodObecnyTisk", report.Parameters);
        }

        private static void Render(string title, GAjaxContent content)
        {
            // The control writes its markup through an HtmlTextWriter into this StringWriter, and
            // Console.WriteLine then prints the text gathered there.
            var page = new StringWriter();
            content.RenderControl(new HtmlTextWriter(page));
            Console.WriteLine($"== {title}");
            Console.WriteLine(page);
        }

        private static void Print(string title, object result)
        {
            Console.WriteLine($"== {title}");
            // Newtonsoft serializes any result, including a null, as indented JSON; a null prints
            // as "null".
            Console.WriteLine(JsonConvert.SerializeObject(result, Formatting.Indented));
        }
    }
}
