/*
 * Runs the bulk actions of GAkceHromadneOperaceTab over lists of GPapStruDto and expects one
 * status line per case, in input order. AkceHO covers a check or a run of one action per case
 * through IGPapHromadneOperace. AkceHOPri covers predani, prideleni, prevzeti and preevidence
 * under the owner and parameter rules. Vysledky flattens each response item to "status: message".
 * The effects of a run are read back from GPapServer's cases and from the DTOs passed in.
 */
using System.Collections.Generic;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.Pap.Interface;
using Xunit;

namespace Telvovio.Pap.WebControls.Tests
{
    public class HromadneOperaceTests : PapHostSetup
    {
        private readonly GAkceHromadneOperaceTab m_Tab = new GAkceHromadneOperaceTab();

        /// <summary>
        /// Builds one GPapStruDto per id, all in book KN1. PRI1 is owned by FUN1, the session's
        /// function, and every other id by FUN2, so PRI1 is the user's own case and the rest belong
        /// to someone else.
        /// </summary>
        private static List<GPapStruDto> Pripady(params string[] ixs) =>
            ixs.Select(i => new GPapStruDto { identifikator = i, ixp_den = "KN1", vlastnikIdent = i == "PRI1" ? "FUN1" : "FUN2" }).ToList();

        /// <summary>
        /// Each message is trimmed, CRs are dropped and LFs become spaces, so a message built over
        /// several lines compares as one line with its parts joined by single spaces.
        /// </summary>
        private static string[] Vysledky(GServiceGroupResponse<GPapStruDto> response) =>
            response.Items.Select(i => i.Status + ": " + i.Message.Value.Trim().Replace("\r", "").Replace("\n", " ")).ToArray();

        [Fact]
        public void AkceHOChecksEachCaseAndKeepsGoingPastUnknown()
        {
            // PRIX is not among the server's cases, so GPapServer.Pripad throws GNonFatalException
            // "Případ PRIX neexistuje.". That message is expected as an error item, and PRI1 is
            // still checked afterwards, giving the success text of resource 26600345.
            var response = m_Tab.AkceHO(Pripady("PRIX", "PRI1"), "uzavreni", "kontrola", "");

            Assert.Equal(new[] { "error: Případ PRIX neexistuje.", "success: Kontrola proběhla v pořádku." }, Vysledky(response));
        }

        [Fact]
        public void AkceHORunSetsState()
        {
            var pripady = Pripady("PRI1");

            // ProvedeniHO sets the case's stav to the action and returns it as hlavicka. The test
            // expects that text on the server's case and also on the DTO's stav_txt.
            var response = m_Tab.AkceHO(pripady, "uzavreni", "provedeni", "ESU1");

            Assert.Equal(new[] { "success: Akce byla provedena." }, Vysledky(response));
            Assert.Equal("uzavreni", Server.Pripady[0].stav);
            Assert.Equal("uzavreni", pripady[0].stav_txt.Value);
        }

        [Theory]
        [InlineData(true, "warning: Pozor")]
        [InlineData(false, "error: Zamítnuto")]
        public void AkceHOShowsServerMessage(bool ok, string expected)
        {
            // CreateObject returns the last registered object of the type asked for, so this
            // server now answers IGPapHromadneOperace instead of the GPapServer from setup. Its
            // hlas is the word after the space in expected, Pozor or Zamítnuto. ok true should
            // show it as a warning and ok false as an error.
            Up.Register(new OdpovidajiciServer(new GCommonReturnDto { ok = ok, hlas = expected.Split(' ')[1] }));

            Assert.Equal(new[] { expected }, Vysledky(m_Tab.AkceHO(Pripady("PRI1"), "uzavreni", "kontrola", "")));
        }

        /// <summary>
        /// Each row enables the action's parameter with 1, then checks PRI1 (the user's own case)
        /// and PRI2 (FUN2's). predani and prideleni refuse a case the user doesn't own, prevzeti
        /// refuses one the user already owns, and preevidence passes both.
        /// </summary>
        [Theory]
        [InlineData("predani", "xxx_rad_pricpr", "success: Operaci lze provést.", "error: Nejste vlastníkem případu.")]
        [InlineData("prideleni", "xxx_rad_prvprd", "success: Operaci lze provést.", "error: Nejste vlastníkem případu.")]
        [InlineData("prevzeti", "xxx_rad_priprd", "error: Už jste vlastníkem případu.", "success: Operaci lze provést.")]
        [InlineData("preevidence", "xxx_rad_precip", "success: Operaci lze provést.", "success: Operaci lze provést.")]
        public void AkceHOPriCheckAppliesOwnerRule(string akce, string parametr, string vlastni, string cizi)
        {
            Server.Parametry[parametr] = "1";

            var response = m_Tab.AkceHOPri(Pripady("PRI1", "PRI2"), akce, "kontrola", new GPapParamsPreevidDto(), false);

            Assert.Equal(new[] { vlastni, cizi }, Vysledky(response));
        }

        [Fact]
        public void AkceHOPriCheckListsEveryReason()
        {
            // No parameters are set here, so they read as "". For predani both cases fail on the
            // parameter, and PRI2 also fails on ownership, with both reasons in one message. For
            // rzapreevidence PRI1 passes and only PRI2 fails on the parameter.
            var pripady = Pripady("PRI1", "PRI2");

            Assert.Equal(new[] { "error: Předání nepovoluje parametr xxx_rad_pricpr.", "error: Předání nepovoluje parametr xxx_rad_pricpr. Nejste vlastníkem případu." },
                Vysledky(m_Tab.AkceHOPri(pripady, "predani", "kontrola", null, false)));
            Assert.Equal(new[] { "success: Operaci lze provést.", "error: Přeevidenci nepovoluje parametr xxx_rad_precip." },
                Vysledky(m_Tab.AkceHOPri(pripady, "rzapreevidence", "kontrola", null, false)));
        }

        [Fact]
        public void AkceHOPriPreevidenceMovesCasesToBook()
        {
            var pripady = Pripady("PRI1", "PRI2");
            // PRI2's DTO already names KN2, the target book, so it is expected as an error. PRI1
            // is re-filed, and ProvedeniPreevid writes KN2 into the server's case.
            pripady[1].ixp_den = "KN2";

            var response = m_Tab.AkceHOPri(pripady, "preevidence", "provedeni", new GPapParamsPreevidDto { ixp_den = "KN2" }, false);

            Assert.Equal(new[] { "success: Případ byl přeevidován.", "error: Případ už je v cílové knize." }, Vysledky(response));
            Assert.Equal("KN2", Server.Pripady[0].ixp_den);
        }

        [Fact]
        public void AkceHOPriPredaniHandsCaseToNewOwner()
        {
            // For any action but prevzeti, ProvedeniPrXxxxx takes the new owner from
            // param.vlastnik (FUN3), stores it on the case and answers with hlas "Nový vlastník:
            // FUN3", which is expected as the success message.
            var response = m_Tab.AkceHOPri(Pripady("PRI1"), "predani", "provedeni", new GPapParamsPreevidDto { vlastnik = "FUN3" }, false);

            Assert.Equal(new[] { "success: Nový vlastník: FUN3" }, Vysledky(response));
            Assert.Equal("FUN3", Server.Pripady[0].vlastnik);
        }

        // a PAP server that answers every check and run with the same result
        private class OdpovidajiciServer : IGPapHromadneOperace
        {
            /// <summary>
            /// One response object serves all four methods, so every case gets the same ok and
            /// hlas.
            /// </summary>
            private readonly GServiceResponse<GCommonReturnDto> m_Odpoved;

            public OdpovidajiciServer(GCommonReturnDto odpoved)
            {
                m_Odpoved = new GServiceResponse<GCommonReturnDto> { Data = odpoved };
            }

            public GServiceResponse<GCommonReturnDto> KontrolaHO(GPapStruDto pripad, GString akce) => m_Odpoved;
            public GServiceResponse<GCommonReturnDto> ProvedeniHO(GPapStruDto pripad, GString akce, GString paramEsu) => m_Odpoved;
            public GServiceResponse<GCommonReturnDto> ProvedeniPreevid(List<GString> pripady, GString akce, GPapParamsPreevidDto param, bool uvolneni) => m_Odpoved;
            public GServiceResponse<GCommonReturnDto> ProvedeniPrXxxxx(List<GString> pripady, GString akce, GPapParamsPreevidDto param) => m_Odpoved;
        }
    }
}
