// Stand-in for the PAP application server and its client (Telvovio.Pap.Client): GPapServer holds the
// parameters, globals and cases in memory and does the server's work on them; the clients read it
// through the user process that the host registered it with.
using System.Collections.Generic;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Pap.Interface;
using Telvovio.Report.Interface;

namespace Telvovio.Pap.Client
{
    public class GPapGlobals
    {
        public string RadaNazev { get; set; }
        public string ZkratkaAgenda { get; set; }
        public string Realizator { get; set; }
        public GInt16 EkoXxxRezimKni { get; set; }
        public GInt16 EkoXxxRezimKniVa { get; set; }
        public GInt16 RezimProvozu { get; set; }
    }

    public class GPapPripad
    {
        public string ixs_pri { get; set; }
        public string ixp_den { get; set; }
        public string vlastnik { get; set; }
        public string ixs_fun { get; set; }
        public bool vprc { get; set; }
        public string ac_ver_zak { get; set; }
        public string stav { get; set; }
        public decimal? castka { get; set; }
        public decimal? castka_bez { get; set; }
    }

    public class GPapServer : IGPapKniha, IGPapObecneService, IGPapHromadneOperace
    {
        public Dictionary<string, string> Parametry { get; } = new Dictionary<string, string>();

        public GPapGlobals Globals { get; } = new GPapGlobals();

        public List<GPapPripad> Pripady { get; } = new List<GPapPripad>();

        public bool RezimNastaven { get; private set; }

        public GPapPripad Pripad(GString ixs_pri)
        {
            GPapPripad pripad = Pripady.Find(p => ixs_pri == p.ixs_pri);
            if (pripad == null)
                throw new GNonFatalException($"Případ {ixs_pri} neexistuje.");
            return pripad;
        }

        public void NastavRezim() => RezimNastaven = true;

        public GServiceResponse<GCommonReturnDto> KontrolaHO(GPapStruDto pripad, GString akce)
        {
            Pripad(pripad.identifikator);
            return Vysledek(new GCommonReturnDto { ok = true });
        }

        public GServiceResponse<GCommonReturnDto> ProvedeniHO(GPapStruDto pripad, GString akce, GString paramEsu)
        {
            GPapPripad p = Pripad(pripad.identifikator);
            p.stav = (string)akce;
            return Vysledek(new GCommonReturnDto { ok = true, hlavicka = p.stav });
        }

        public GServiceResponse<GCommonReturnDto> ProvedeniPreevid(List<GString> pripady, GString akce, GPapParamsPreevidDto param, bool uvolneni)
        {
            foreach (GString klic in pripady)
                Pripad(klic.ToString().Split('|')[0]).ixp_den = (string)param.ixp_den;
            return Vysledek(new GCommonReturnDto { ok = true });
        }

        public GServiceResponse<GCommonReturnDto> ProvedeniPrXxxxx(List<GString> pripady, GString akce, GPapParamsPreevidDto param)
        {
            string vlastnik = akce == "prevzeti" ? GUserProcess.Current.SessionInfo.IxsFun : (string)param.vlastnik;
            foreach (GString ixs_pri in pripady)
                Pripad(ixs_pri).vlastnik = vlastnik;
            return Vysledek(new GCommonReturnDto { ok = true, hlas = "Nový vlastník: " + vlastnik });
        }

        private static GServiceResponse<GCommonReturnDto> Vysledek(GCommonReturnDto dto) =>
            new GServiceResponse<GCommonReturnDto> { Data = dto };
    }

    public class GPapBaseClient
    {
        protected readonly GUserProcess m_UserProcess;

        public GPapBaseClient(GUserProcess up)
        {
            m_UserProcess = up;
        }

        protected GPapServer Server => m_UserProcess.CreateObject<GPapServer>();

        public GPapGlobals Globals => Server.Globals;

        public string NactiParam(string name) => Server.Parametry.TryGetValue(name, out string value) ? value : "";
    }

    public class GPapCommon : GPapBaseClient
    {
        public GPapCommon(GUserProcess up) : base(up)
        {
        }

        public bool VratVprc(GString ixs_pri) => Server.Pripad(ixs_pri).vprc;

        public GString GetVlastnikWfl(GString ixs_pri) => Server.Pripad(ixs_pri).vlastnik;

        public GString VratIxsFunPri(GString ixs_pri) => Server.Pripad(ixs_pri).ixs_fun;

        public GString ZjistiAcVerZak(GString ixs_pri) => Server.Pripad(ixs_pri).ac_ver_zak;

        // klíč "ixs" dává částku, "ixs|bez" částku bez
        public GDecimal VratEsuCRealSum(GString klic)
        {
            string[] casti = klic.ToString().Split('|');
            GPapPripad pripad = Server.Pripad(casti[0]);
            decimal? castka = casti.Length > 1 ? pripad.castka_bez : pripad.castka;
            return castka == null ? null : GDecimal.Parse(castka.Value);
        }

        public string VratPozadavky() => m_UserProcess.EkoParams.Rok;

        public GPapFinancovaniConstDto NastavFinancovaniConst(GString ixs_pri, GString agenda) => new GPapFinancovaniConstDto();

        public GPapChangeFinDto NaplnChangeParams(GString xxxspid, GString prixxxspid) =>
            new GPapChangeFinDto { xxxspid = xxxspid, prixxxspid = prixxxspid };
    }

    public class GPapHromTisk
    {
        private readonly GUserProcess m_UserProcess;

        public GPapHromTisk(GUserProcess up)
        {
            m_UserProcess = up;
        }

        public void FillReportParameters(GPapHromTiskDto dto, ref IGReport rep)
        {
            IEnumerable<string> pripady = dto.identifikatory.Select(i => "'" + i.ToString().Replace("'", "''") + "'");
            rep.Parameters["X0000"] = " AND " + dto.agenda.ToString() + "spri.ixs_pri IN (" + string.Join(",", pripady) + ") ";
            rep.Parameters["X0003"] = m_UserProcess.EkoParams.Ico;
            rep.Parameters["X0004"] = m_UserProcess.EkoParams.Rok;
        }
    }
}
