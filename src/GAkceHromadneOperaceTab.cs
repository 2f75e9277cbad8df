/*
 * Runs bulk operations over a list of case records, either as a check-only pass or as a real run,
 * and gathers one outcome per record (error, warning or success) into a single group response.
 * AkceHO sends every record to the server-side bulk-operation object. AkceHOPri handles
 * pre-registration, assignment, hand-over and take-over, and in the check step decides locally
 * through the Lze* methods. For pre-registration the run is one batched call made before the
 * per-record loop, and its single result is reused for every record. The Lze* checks read settings
 * through the lazily created PapClient and compare the record owner with the session's IxsFun.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Telvovio.Gui.WebControls;
using Telvovio.Pap.Interface;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.Pap.Client;

namespace Telvovio.Pap.WebControls
{
    public class GAkceHromadneOperaceTab : GAjaxContent
    {  
        /// <summary>
        /// Backing field, filled on the first read of PapClient and reused afterwards for the
        /// lifetime of this object.
        /// </summary>
        private GPapBaseClient m_PapClient;
        public GPapBaseClient PapClient
        {
            get
            {
                if (m_PapClient == null)
                    m_PapClient = new GPapBaseClient(UserProcess);
                return m_PapClient;
            }
        }

        /// <summary>
        /// Akce - provedení, případně kontrola
        /// Provede hromadné akce - samotné provedení, vrací výsledky v požadovaném formátu
        /// </summary>
        /// <param name="pripady"></param>
        /// <param name="akceHO"></param>
        /// <param name="krok"></param>
        /// <returns></returns>
        // 25557 Kontrola správnosti podmínek hromadných operací - 2015-08-25
        public GServiceGroupResponse<GPapStruDto> AkceHO(List<GPapStruDto> pripady, GString akceHO, GString krok, GString paramEsu)
        {
            // One response collects a result for each input record, and the loop never stops
            // early, so a failing record does not stop the rest.
            GServiceGroupResponse<GPapStruDto> response = new GServiceGroupResponse<GPapStruDto>();
            bool ok = false;
            foreach (GPapStruDto pripad in pripady)
            {
                try
                {
                    GString hlas = "";
                    GCommonReturnDto ret;
                    // The step string selects the mode: exactly "kontrola" means check only, and
                    // any other value runs the operation.
                    if (krok == "kontrola")
                    {
                        ret = UserProcess.CreateObject<IGPapHromadneOperace>().KontrolaHO(pripad, akceHO).Data;
                    }
                    else
                    {
                        ret = UserProcess.CreateObject<IGPapHromadneOperace>().ProvedeniHO(pripad, akceHO, paramEsu).Data;
                    }
                    ok = ret.ok;
                    hlas = ret.hlas;
                    // On success a non-empty header from the server replaces the record's status
                    // text, so the caller's record object is changed in place.
                    if (ok && ret.hlavicka != "")
                        pripad.stav_txt = ret.hlavicka;

                    // Outcome rule: not ok is an error, ok with a message is a warning, and ok
                    // without a message is a success with a mode-specific text.
                    if (!ok)
                        response.AddError(pripad, hlas);
                    else if (ok && hlas != "")
                        response.AddWarning(pripad, hlas);
                    else
                        response.AddSuccess(pripad, krok == "kontrola" ? GResources.GetResourceText(26600345) : GResources.GetResourceText(26600346));
                }
                catch (GNonFatalException exc)
                {
                    // Only GNonFatalException becomes a per-record error; any other exception
                    // leaves the method.
                    response.AddError(pripad, exc);
                }
            }
            return response;
        }

        /// <summary>
        /// Akce - provedení, případně kontrola - pro operace preevidence, předání přidělení a převzetí
        /// V každém případě projede jednotlivé položky a přidá je do výstupní tabulky
        /// </summary>
        /// <param name="pripady"></param>
        /// <param name="akceHO"></param>
        /// <param name="krok"></param>
        /// <param name="paramIxsPri"></param>
        /// <returns></returns>
        // 25557 Kontrola správnosti podmínek hromadných operací - 2015-08-25
        public GServiceGroupResponse<GPapStruDto> AkceHOPri(List<GPapStruDto> pripady, GString akceHO, GString krok, GPapParamsPreevidDto paramIxsPri, bool uvolneni)
        {
            GServiceGroupResponse<GPapStruDto> response = new GServiceGroupResponse<GPapStruDto>();
            bool ok = false;
            GCommonReturnDto retPreevid = new GCommonReturnDto();

            // Pre-registration runs once for the whole list, not per record, and only in the run
            // step. In the check step retPreevid stays a freshly constructed object and is not
            // read.
            if (akceHO.Value == "preevidence" || akceHO.Value == "rzapreevidence" )
            {
                if (krok != "kontrola") // plný běh
                {
                    // NaplnPole passes each record as "identifier|day"; for example, identifier A7
                    // with ixp_den 3 becomes "A7|3".
                    retPreevid = UserProcess.CreateObject<IGPapHromadneOperace>().ProvedeniPreevid(NaplnPole(pripady), akceHO, paramIxsPri,uvolneni).Data;
                }
            }

            foreach (GPapStruDto pripad in pripady)
            {
                try
                {
                    GString hlas = "";
                    GCommonReturnDto ret = new GCommonReturnDto();
                    if (krok == "kontrola")
                    {
                        // In the check step nothing is sent to the server. Each Lze* method
                        // returns an empty string when the action is allowed, and only then is
                        // ret.ok set. An action name not listed here leaves ret as newly
                        // constructed.
                        switch (akceHO.ToString())
                        {
                            case "preevidence":
                            case "rzapreevidence":
                                ret.hlas = LzePreevidovat(pripad);
                                if (ret.hlas != "")
                                    break;
                                ret.ok = true;
                                break;
                            case "prideleni":
                                ret.hlas = LzePridelit(pripad);
                                if (ret.hlas != "")
                                    break;
                                ret.ok = true;
                                break;
                            case "prevzeti":
                                ret.hlas = LzePrevzit(pripad);
                                if (ret.hlas != "")
                                    break;
                                ret.ok = true;
                                break;
                            case "predani":
                                ret.hlas = LzePredat(pripad);
                                if (ret.hlas != "")
                                    break;
                                ret.ok = true;
                                break;
                        }
                    }
                    else
                    {
                        switch (akceHO.Value)
                        {
                            case "preevidence":
                            case "rzapreevidence":
                                // Every record shares the one batched pre-registration result. The
                                // exception is a record whose day already equals the target day:
                                // it gets its own new error object, so the shared result is not
                                // altered.
                                ret = retPreevid;
                                if (pripad.ixp_den == paramIxsPri.ixp_den)
                                {
                                    ret = new GCommonReturnDto();
                                    ret.ok = false;
                                    ret.hlas = GResources.GetResourceText(26600362);
                                }
                                break;
                            case "predani":
                            case "prideleni":
                            case "prevzeti":
                                var ids = new List<GString>();
                                ids.Add(pripad.identifikator);
                                // The shared parameter object is overwritten with this record's
                                // owner before each call, so the call must use it before the next
                                // iteration changes it again.
                                paramIxsPri.puv_vlastnik = pripad.vlastnikIdent;
                                ret = UserProcess.CreateObject<IGPapHromadneOperace>()
                                    .ProvedeniPrXxxxx(ids, akceHO, paramIxsPri).Data;
                                break;
                        }
                    }
                    ok = ret.ok;
                    hlas = ret.hlas;

                    if (!ok)
                        response.AddError(pripad, hlas);
                    else if (ok && !hlas.Trim().IsNullOrEmpty && (akceHO == "preevidence" || akceHO == "rzapreevidence"))
                        response.AddWarning(pripad, hlas);
                    else
                    {
                        if (akceHO == "preevidence" || akceHO == "rzapreevidence" )
                            response.AddSuccess(pripad, krok == "kontrola" ? GResources.GetResourceText(26600365) : GResources.GetResourceText(26600364));
                        else
                            response.AddSuccess(pripad, krok == "kontrola" ? GResources.GetResourceText(26600365) : hlas.ToString());
                    }
                }
                catch (GNonFatalException exc)
                {
                    response.AddError(pripad, exc);
                }
            }
            return response;
        }

        /// <summary>
        /// Builds the batched input for ProvedeniPreevid, one entry per record, in the list's
        /// order.
        /// </summary>
        private List<GString> NaplnPole(List<GPapStruDto> zaznam)
        {
            List<GString> poleProPreevidenci = new List<GString>();

            foreach (GPapStruDto row in zaznam)
            {
                poleProPreevidenci.Add(row.identifikator + "|" + row.ixp_den);
            }

            return poleProPreevidenci;
        }

        private List<GString> NaplnPoleRza(List<GPapStruDto> zaznam, GPapParamsPreevidDto paramIxsPri)
        {
            List<GString> poleProPreevidenci = new List<GString>();

            foreach (GPapStruDto row in zaznam)
            {
                // Four fields per entry: the record identifier, its current day, then the target
                // day and the reason from the shared parameters. The last two are the same in
                // every entry.
                poleProPreevidenci.Add(row.identifikator + "|" + row.ixp_den + "|" + paramIxsPri.ixp_den + "|" + paramIxsPri.duvod);
            }

            return poleProPreevidenci;
        }

        // Lze preevidovat RZA
        public string LzePreevidovatRza(GPapStruDto pripad)
        {
            StringBuilder hlas = new StringBuilder();

            // Unlike LzePreevidovat, ownership is not checked here; only the setting decides, and
            // an empty string means allowed.
            if (PapClient.NactiParam("xxx_rad_precip") != "1")
            {
                hlas.AppendLine(GResources.GetResourceText(26600546));
                return hlas.ToString();
            }

            return hlas.ToString();
        }
        
        // Lze preevidovat
        public string LzePreevidovat(GPapStruDto pripad)
        {
            StringBuilder hlas = new StringBuilder();

            // Refused only when both conditions hold: the user is not the owner and the setting is
            // not "1". For example, when the owner equals IxsFun, the result is an empty string
            // whatever the setting.
            if (pripad.vlastnikIdent != UserProcess.SessionInfo.IxsFun && PapClient.NactiParam("xxx_rad_precip") != "1")
            {
                hlas.AppendLine(GResources.GetResourceText(26600546));
                return hlas.ToString();
            }

            return hlas.ToString();
        }

        // lze předat
        public string LzePredat(GPapStruDto pripad)
        {
            // Unlike the early-return checks above, the checks below collect every failing reason,
            // each on its own line, so one record can report both a missing setting and a wrong
            // owner.
            StringBuilder hlas = new StringBuilder();

            if (PapClient.NactiParam("xxx_rad_pricpr") != "1")
            {
                hlas.AppendLine(GResources.GetResourceText(26600534));
            }

            if (pripad.vlastnikIdent != UserProcess.SessionInfo.IxsFun)
            {
                // (nejste vlastník)
                hlas.AppendLine(GResources.GetResourceText(26600535));
            }

            return hlas.ToString();
        }

        // lze pridelit
        public string LzePridelit(GPapStruDto pripad)
        {
            StringBuilder hlas = new StringBuilder();

            if (PapClient.NactiParam("xxx_rad_prvprd") != "1")
            {
                hlas.AppendLine(GResources.GetResourceText(26600537));
            }

            if (pripad.vlastnikIdent != UserProcess.SessionInfo.IxsFun)
            {
                // (nejste vlastník)
                hlas.AppendLine(GResources.GetResourceText(26600535));
            }

            return hlas.ToString();
        }

        // lze prevzit
        public string LzePrevzit(GPapStruDto pripad)
        {
            StringBuilder hlas = new StringBuilder();

            // Same pattern as LzePredat, but the owner condition is reversed: take-over is refused
            // when the user already is the owner.
            if (PapClient.NactiParam("xxx_rad_priprd") != "1")
            {
                hlas.AppendLine(GResources.GetResourceText(26600538));
            }

            // vlastník už je
            if (pripad.vlastnikIdent == UserProcess.SessionInfo.IxsFun)
            {
                // (už je vlastník)
                hlas.AppendLine(GResources.GetResourceText(26600536));
            }

            return hlas.ToString();
        }
    }
}
