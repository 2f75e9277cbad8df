/*
 * Provides the helper constants for client forms as DTOs: position, financing, release, requests,
 * proposals and approval. Every method builds its own GPapCommon or GPapBaseClient from
 * GUserProcess.Current, so nothing carries over between calls and they can be called in any order.
 * Values come from three places: stored parameters read through NactiParam, session and EkoParams
 * data, and lookups by the position key ixs_pri. Titles are formatted from resource texts with
 * agenda-dependent abbreviations.
 */
using System;
using System.Web.UI;
using Telvovio.Gui.WebControls;
using Telvovio.Pap.Client;
using Telvovio.Pap.Interface;
using Telvovio.General.ApplicationClient;
using Telvovio.General;
using Telvovio.Eko.WebClient;


namespace Telvovio.Pap.WebControls
{
    public class GConfigCnt : GAjaxContent
    {
        /// <summary>
        /// Funkce pro naplneni společných pomocných proměnných pozice
        /// </summary>
        /// <param name="ixs_pri"></param>
        /// <returns></returns>
        public GPapPolozkyPlanuConstDto getPolozkyPlanuConst(GString ixs_pri)
        {
            GPapPolozkyPlanuConstDto res = new GPapPolozkyPlanuConstDto();
            var papCommon = new GPapCommon(GUserProcess.Current);
            res.ixs_fun = GUserProcess.Current.SessionInfo.IxsFun;
            GPapBaseClient client = new GPapBaseClient(GUserProcess.Current);
            res.xxx_rad_eppbro = client.NactiParam("xxx_rad_eppbro");

            // Both values are looked up by ixs_pri through GPapCommon, the same as in
            // getPozadavkyConst.
            res.jeVprc = papCommon.VratVprc(ixs_pri);
            res.vlastnik = papCommon.GetVlastnikWfl(ixs_pri);

            return res;
        }

        /// <summary>
        /// Funkce pro naplneni pomocných proměnných pro financování
        /// </summary>
        /// <param name="ixs_pri"></param>
        /// <param name="agenda"></param> RZA - rozpatrovací AP; ZPA - zadávací AP
        /// <returns></returns>
        public GPapFinancovaniConstDto getFinancovaniConst(GString ixs_pri, GString agenda)
        {
            var papCommon = new GPapCommon(GUserProcess.Current);
            GPapFinancovaniConstDto res = papCommon.NastavFinancovaniConst(ixs_pri, agenda);
            // Each parameter is read through a fresh client instance, and the raw strings are
            // passed to the client as they are.
            res.param_rad_finnew = new GPapBaseClient(GUserProcess.Current).NactiParam("xxx_rad_finnew");
            res.param_rad_finval = new GPapBaseClient(GUserProcess.Current).NactiParam("xxx_rad_finval");
            res.param_rad_finsto = new GPapBaseClient(GUserProcess.Current).NactiParam("xxx_rad_finsto");
            res.param_rad_finedt = new GPapBaseClient(GUserProcess.Current).NactiParam("xxx_rad_finedt");

            res.param_rad_zpufin = new GPapBaseClient(GUserProcess.Current).NactiParam("eko_rad_zpufin");

            res.rezimKnihy = papCommon.Globals.EkoXxxRezimKni;
            // Operations for the current year are allowed when RokStavUzo is 0 or 100. The
            // xxx_rad_neaakt check below can only switch this on, never off.
            res.rokAktOperace = UserProcess.EkoParams.RokStavUzo == 0
             || UserProcess.EkoParams.RokStavUzo == 100;

            if (new GPapBaseClient(GUserProcess.Current).NactiParam("xxx_rad_neaakt") == "1") {
                res.rokAktOperace = true;
            }
            var pap = new GPapBaseClient(GUserProcess.Current);
            // For "rza" the abbreviation is "AP". Otherwise it is characters 1 and 2 of the agenda
            // in upper case, e.g. "zpa" gives "PA", so the agenda needs at least three characters
            // or Substring throws.
            res.titulek = GResources.GetResourceText(26600098, new object[]
                                                {agenda == "rza" ? "AP" : agenda.ToString().Substring(1,2).ToUpper(),
                                                 pap.Globals.RadaNazev});

            // Unlike the first title, the next two use the agenda abbreviation from Globals, not a
            // part of the agenda string.
            res.titulekStav = GResources.GetResourceText(26600114, new object[]
                                                { agenda == "rza" ? "AP" : pap.Globals.ZkratkaAgenda.ToString().ToUpper(),
                                                 ixs_pri});

            res.titulekFinancovani = GResources.GetResourceText(26600115, new object[]
                                                { agenda == "rza" ? "AP" : pap.Globals.ZkratkaAgenda.ToString().ToUpper()
                                                 });

            // True only when the parameter is exactly "1"; any other or missing value gives false.
            res.hlasimParam = new GPapBaseClient(GUserProcess.Current).NactiParam("xxx_rez_disroz") == "1";

            return res;
        }

        public GPapChangeFinDto naplnChangeParams(GString xxxspid, GString prixxxspid)
        {
            var papCommon = new GPapCommon(GUserProcess.Current);
            return papCommon.NaplnChangeParams(xxxspid, prixxxspid);
        }


        /// <summary>
        ///     Variabilní symbol, účty a další pro kancelář
        /// </summary>
        /// <returns></returns>
        public GDataSentenceDto getDataSentence()
        {
            return GMagicServiceContent.LoadDataSentence(null, GUserProcess.Current);
        }

        /// <summary>
        ///     Konstanty pro udpadte financování a přidání financování
        /// </summary>
        /// <returns></returns>
        public GPapAddUpdFinConstDto getAddUpdFinConst()
        {
            // The identification, accounting unit and year come straight from the session's
            // EkoParams.
            return new GPapAddUpdFinConstDto
            {
                ico = UserProcess.EkoParams.Ico,
                ucs = UserProcess.EkoParams.Ucs,
                rok = UserProcess.EkoParams.Rok
            };
        }


        /// <summary>
        ///     Pomocné konstanty pro uvolnění
        /// </summary>
        /// <param name="ixs_pri"></param>
        /// <param name="agenda"></param>
        /// <returns></returns>
        public GPapUvolneniConstDto getUvolneniConst(GString ixs_pri, GString agenda)
        {
            var res = new GPapUvolneniConstDto();
            var papCommon = new GPapCommon(GUserProcess.Current);
            res.ac_ver_zak = papCommon.ZjistiAcVerZak(ixs_pri);

            // Uses the same characters-1-and-2 rule as getFinancovaniConst, with no "AP" case, so
            // "rza" gives "ZA". The year is passed as text.
            res.titulek = GResources.GetResourceText(26600133, new object[] { agenda.ToString().Substring(1, 2).ToUpper(),
                                                                                   res.ac_ver_zak.Trim(),
                                                                                   UserProcess.EkoParams.Rok.ToString()});
            return res;
        }

        /// <summary>
        /// Funkce pro naplneni pomocných proměnných pozice
        /// </summary>
        /// <param name="ixs_pri"></param>
        /// <returns></returns>
        public GPapPozadavkyConstDto getPozadavkyConst(GString ixs_pri)
        {
            GPapPozadavkyConstDto res = new GPapPozadavkyConstDto();
            var papCommon = new GPapCommon(GUserProcess.Current);
            res.vlastnik = papCommon.GetVlastnikWfl(ixs_pri);
            res.jeVprc = papCommon.VratVprc(ixs_pri);
            res.ixs_fun = GUserProcess.Current.SessionInfo.IxsFun;
            res.ixs_fun_komp = papCommon.VratIxsFunPri(ixs_pri);
            res.rok = papCommon.VratPozadavky();

            return res;
        }

        /// <summary>
        /// Funkce pro naplneni pomocných proměnných pro návrhy
        /// </summary>
        /// <returns></returns>
        public GPapNavrhyConstDto getNavrhyConst()
        {
            GPapNavrhyConstDto res = new GPapNavrhyConstDto();
            var papClient = new GPapBaseClient(GUserProcess.Current);
            res.zkr = papClient.Globals.ZkratkaAgenda.ToString().ToUpper();
            return res;
        }

        public GPapSchvalParamConstDto getSchvaleniConst(GString ixs_pri, GString agenda)
        {
            var res = new GPapSchvalParamConstDto();
            var papClient = new GPapBaseClient(GUserProcess.Current);
            GPapCommon papCommon = new GPapCommon(GUserProcess.Current);
            res.ixs_pri = ixs_pri;
            res.titulek = GResources.GetResourceText(26600236, new object[] { papClient.Globals.ZkratkaAgenda.ToString().ToUpper() });
            // The date is the server's current local time.
            res.datum = new GDate(DateTime.Now);

            // For "rza" the sum is looked up with a key made from the trimmed ixs_pri plus "|bez"
            // and stored in castka_bez. Other agendas store the plain sum in castka.
            if (agenda == "rza")
            {
                GString ixs_sf_klic = ixs_pri.Trim() + "|bez";
                res.castka_bez = papCommon.VratEsuCRealSum(ixs_sf_klic);
            }
            else
            {
                res.castka = papCommon.VratEsuCRealSum(ixs_pri);
            }


            // Only castka gets a zero default, so castka_bez may stay null when the lookup returns
            // nothing.
            if (res.castka == null) res.castka = GDecimal.Parse(0);

            return res;
        }
    }

}
