/*
 * Checks the constants that GConfigCnt hands to its screens. Each test calls one get method and
 * compares the fields with values seeded by PapHostSetup: session function FUN1, EKO year 2026,
 * case PRI1, and the server's parameters and globals. A parameter that a test doesn't set reads as
 * an empty string, because GPapBaseClient.NactiParam returns "" for a missing name. Theories vary
 * one input at a time to show which value drives a field.
 */
using System;
using Xunit;

namespace Telvovio.Pap.WebControls.Tests
{
    public class ConfigCntTests : PapHostSetup
    {
        /// <summary>
        /// Field initializers of this class run before the PapHostSetup constructor. At that point
        /// GUserProcess.Current still holds the previous test's process, or null on the first test,
        /// so anything GConfigCnt read from the process while being constructed would come from
        /// that process.
        /// </summary>
        private readonly GConfigCnt m_Config = new GConfigCnt();

        [Fact]
        public void PolozkyPlanuReadSessionParameterAndCase()
        {
            Server.Parametry["xxx_rad_eppbro"] = "1";

            // xxx_rad_eppbro is expected back as its text "1". ixs_fun is expected to be the
            // session's FUN1, and jeVprc and vlastnik to be PRI1's vprc and owner; that owner is
            // also FUN1.
            var res = m_Config.getPolozkyPlanuConst("PRI1");

            Assert.Equal("FUN1", res.ixs_fun);
            Assert.Equal("1", res.xxx_rad_eppbro);
            Assert.True(res.jeVprc);
            Assert.Equal("FUN1", res.vlastnik.Value);
        }

        [Fact]
        public void FinancovaniScreenConstants()
        {
            Server.Parametry["xxx_rad_finnew"] = "1";
            Server.Parametry["eko_rad_zpufin"] = "2";
            Server.Parametry["xxx_rez_disroz"] = "1";
            Server.Globals.EkoXxxRezimKni = (short)10;

            // rezimKnihy should be Globals.EkoXxxRezimKni (10). param_rad_finval is never set, so
            // it is expected as "". param_rad_zpufin should carry the "2" stored under
            // eko_rad_zpufin, and hlasimParam should be true with xxx_rez_disroz set to 1.
            var res = m_Config.getFinancovaniConst("PRI1", "rza");

            Assert.Equal("1", res.param_rad_finnew);
            Assert.Equal("", res.param_rad_finval);
            Assert.Equal("2", res.param_rad_zpufin);
            Assert.Equal(10, res.rezimKnihy.Value);
            // rokAktOperace is expected true here, with RokStavUzo 0 from setup and xxx_rad_neaakt
            // unset.
            Assert.True(res.rokAktOperace);
            // The titles trace through the resource formats. 26600098 with AP and
            // Globals.RadaNazev "Akční plán" gives titulek, 26600114 with AP and PRI1 gives
            // titulekStav, and 26600115 with AP gives titulekFinancovani.
            Assert.Equal("Financování AP – Akční plán", res.titulek);
            Assert.Equal("Stav financování AP PRI1", res.titulekStav);
            Assert.Equal("Financování AP", res.titulekFinancovani);
            Assert.True(res.hlasimParam);

            // getAddUpdFinConst and getDataSentence should return the session's EKO ico, ucs and
            // rok, and naplnChangeParams should pass both ids through unchanged.
            var fin = m_Config.getAddUpdFinConst();
            Assert.Equal(new[] { "12345678", "01", "2026" }, new[] { fin.ico, fin.ucs, fin.rok });
            var change = m_Config.naplnChangeParams("SP1", "PSP1");
            Assert.Equal(new[] { "SP1", "PSP1" }, new[] { change.xxxspid.Value, change.prixxxspid.Value });
            Assert.Equal("12345678", m_Config.getDataSentence().ico);
        }

        /// <summary>
        /// With xxx_rad_neaakt empty, rokAktOperace follows RokStavUzo: 100 gives true and 50 gives
        /// false. Setting the parameter to 1 turns the 50 case to true.
        /// </summary>
        [Theory]
        [InlineData(100, "", true)]
        [InlineData(50, "", false)]
        [InlineData(50, "1", true)]
        public void RokAktOperaceFollowsYearStateOrParameter(short rokStavUzo, string neaakt, bool expected)
        {
            Up.EkoParams.RokStavUzo = rokStavUzo;
            Server.Parametry["xxx_rad_neaakt"] = neaakt;

            Assert.Equal(expected, m_Config.getFinancovaniConst("PRI1", "rza").rokAktOperace);
        }

        [Fact]
        public void FinancovaniTitlesOfOtherAgendaUseItsAbbreviation()
        {
            // For agenda zpa the two titles use different abbreviations: PA in titulek and ZPA in
            // titulekStav.
            var res = m_Config.getFinancovaniConst("PRI1", "zpa");

            Assert.Equal("Financování PA – Akční plán", res.titulek);
            Assert.Equal("Stav financování ZPA PRI1", res.titulekStav);
        }

        [Fact]
        public void UvolneniReadsCaseVersion()
        {
            // ac_ver_zak keeps the spaces around PRI1's " AP-1 ". The title, resource 26600133,
            // gets ZA, the trimmed AP-1 and the EKO year 2026.
            var res = m_Config.getUvolneniConst("PRI1", "rza");

            Assert.Equal(" AP-1 ", res.ac_ver_zak.Value);
            Assert.Equal("Uvolnění ZA AP-1 na rok 2026", res.titulek.Value);
        }

        [Fact]
        public void PozadavkyReadCaseAndSession()
        {
            // vlastnik and jeVprc should come from PRI1 (FUN1, vprc true) and ixs_fun from the
            // session. ixs_fun_komp should be PRI1's own ixs_fun FUN9, and rok the EKO year.
            var res = m_Config.getPozadavkyConst("PRI1");

            Assert.Equal("FUN1", res.vlastnik.Value);
            Assert.True(res.jeVprc);
            Assert.Equal("FUN1", res.ixs_fun);
            Assert.Equal("FUN9", res.ixs_fun_komp.Value);
            Assert.Equal("2026", res.rok);
        }

        [Fact]
        public void NavrhyUpperCaseAgenda()
        {
            // Globals.ZkratkaAgenda is zpa in PapHostSetup, and the expected zkr is that value in
            // upper case.
            Assert.Equal("ZPA", m_Config.getNavrhyConst().zkr);
        }

        [Fact]
        public void SchvaleniOfRzaTakesSumWithout()
        {
            // With agenda rza, castka_bez should be PRI1's sum without (100), and castka 0 rather
            // than the case's 150. The title carries ZPA even though the agenda argument is rza.
            var res = m_Config.getSchvaleniConst("PRI1", "rza");

            Assert.Equal("Schválení ZPA", res.titulek.Value);
            Assert.Equal(DateTime.Today, res.datum.Value.Date);
            Assert.Equal(100m, res.castka_bez.Value);
            Assert.Equal(0m, res.castka.Value);
        }

        /// <summary>
        /// PRI1 has castka 150. PRI2 has no sums, and its castka is expected as 0 rather than null.
        /// For zpa, castka_bez stays null in both cases.
        /// </summary>
        [Theory]
        [InlineData("PRI1", 150)]
        [InlineData("PRI2", 0)]
        public void SchvaleniOfOtherAgendaTakesSumOrZero(string ixs_pri, int castka)
        {
            var res = m_Config.getSchvaleniConst(ixs_pri, "zpa");

            Assert.Equal(castka, res.castka.Value);
            Assert.Null(res.castka_bez);
        }
    }
}
