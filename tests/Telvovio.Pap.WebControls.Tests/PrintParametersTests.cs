/*
 * Checks how GPapPrintParameters turns a restriction DTO plus server-wide state into report
 * parameters on an IGReport. The results are read back from the report's Parameters under X000n
 * keys. Each test calls one static ServerParameterMethod with Up and m_Report, or calls
 * GetRestrictionAlf directly, then compares exact strings, whitespace included. Some expected
 * values are not in the DTO, so they come from state set outside these tests. The theory writes
 * Server.Globals before each call.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Pap.Interface;
using Telvovio.Pap.WebClient;
using Telvovio.Report.Interface;
using Xunit;

namespace Telvovio.Pap.WebControls.Tests
{
    public class PrintParametersTests : PapHostSetup
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so parameters never carry over between
        /// tests. Within one test, later calls overwrite earlier keys.
        /// </summary>
        private readonly IGReport m_Report = new GReport();

        [Fact]
        public void ObecnyTiskFillsBooksAndHeader()
        {
            // Book codes are trimmed and their single quotes doubled before they go into the IN
            // list: " K'1 " becomes 'K''1'.
            var dto = new GRestrikceDto { agenda = "rza", knihy = new List<GString> { " K'1 ", "K2" }, ixs_esu = "ESU1" };

            GPapPrintParameters.ServerParameterMethodObecnyTisk(Up, m_Report, dto);

            Assert.Equal(" AND rzaspri.ixp_den IN ('K''1','K2')", m_Report.Parameters["X0000"]);
            Assert.Equal("12345678", m_Report.Parameters["X0003"]);
            Assert.Equal("2026", m_Report.Parameters["X0004"]);
            Assert.Equal("ESU1", m_Report.Parameters["X0005"].ToString());
            Assert.Equal("2  2026  12345678#ZMP=ZMP1|LPC=7|", m_Report.Parameters["X0009"]);
        }

        /// <summary>
        /// Book mode 0 restricts to a single book code that is not given in the DTO. Mode 10 with
        /// VA mode 20 restricts to the year's books through a subquery. When both book modes are
        /// 10, the operation mode picks the cis_real value: 10 gives the Realizator set below, and
        /// 20 gives a different value.
        /// </summary>
        [Theory]
        [InlineData(0, 0, 0, " AND rzaspri.ixp_den = 'KN1' ")]
        [InlineData(10, 20, 0, " AND rzaspri.ixp_den IN (select sden.ixp_den FROM vas.rzasden \r\n                    sden WHERE sden.rok = 2026)")]
        [InlineData(10, 10, 10, " AND ( rzaspri.cis_real = 'REAL1' ) ")]
        [InlineData(10, 10, 20, " AND ( rzaspri.cis_real = 'FUN1' ) ")]
        public void ObecnyTiskRestrictsByBookAndOperationMode(short rezimKni, short rezimKniVa, short rezimProvozu, string expected)
        {
            // These globals live on the shared server object, so they must be set before the call
            // for the case to take effect.
            Server.Globals.EkoXxxRezimKni = rezimKni;
            Server.Globals.EkoXxxRezimKniVa = rezimKniVa;
            Server.Globals.RezimProvozu = rezimProvozu;
            Server.Globals.Realizator = "REAL1";

            GPapPrintParameters.ServerParameterMethodObecnyTisk(Up, m_Report, new GRestrikceDto { agenda = "rza" });

            Assert.Equal(expected, m_Report.Parameters["X0000"]);
        }

        [Fact]
        public void DetailAndDistributionReportsRestrictToTheirRecord()
        {
            var dto = new GRestrikceDto { agenda = "zpa", identifikator = "I'1", ac = "AC1", ac_ag = "AG1" };

            // The same report is reused here: each call replaces X0000. X0005 holds ac for the
            // record detail and ac_ag for the document detail.
            GPapPrintParameters.ServerParameterMethodTiskDetailPri(Up, m_Report, dto);
            Assert.Equal(" AND zpaspri.ixs_pri = 'I''1' ", m_Report.Parameters["X0000"]);
            Assert.Equal("AC1", m_Report.Parameters["X0005"].ToString());

            GPapPrintParameters.ServerParameterMethodTiskListDP(Up, m_Report, dto);
            Assert.Equal(" AND zpavpop.ixp = 'I''1' ", m_Report.Parameters["X0000"]);

            GPapPrintParameters.ServerParameterMethodTiskDetailDok(Up, m_Report, dto);
            Assert.Equal(" AND  zpaspid.ixp = 'I''1' ", m_Report.Parameters["X0000"]);
            Assert.Equal("AG1", m_Report.Parameters["X0005"].ToString());
            Assert.Equal("", m_Report.Parameters["X0006"]);

            // The distribution method takes a GPapHromTiskDto and puts every identifier into an IN
            // clause on ixs_pri.
            GPapPrintParameters.ServerParameterMethodTiskyDistribuce(Up, m_Report, new GPapHromTiskDto { agenda = "rza", identifikatory = new List<GString> { "PRI1", "PRI2" } });
            Assert.Equal(" AND rzaspri.ixs_pri IN ('PRI1','PRI2') ", m_Report.Parameters["X0000"]);
        }

        [Fact]
        public void AgendaOtherThanAliasThrows()
        {
            // The agenda is used as a table prefix such as rzaspri, so a value that is more than
            // an alias is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => GPapPrintParameters.ServerParameterMethodObecnyTisk(Up, m_Report, new GRestrikceDto { agenda = "rza;x" }));
        }

        /// <summary>
        /// The suffix after rza_ptm_ selects the algorithm family, and sestava, ixs_esu and el
        /// refine it. For example, rzabase with subjDetail gives 000-04, but adding ixs_esu ESU1
        /// gives 000-03. rzapis gives 005 when el is true and 003 otherwise. Only listDP yields a
        /// complete code without the % wildcard.
        /// </summary>
        [Theory]
        [InlineData("rzabase", "zakl", "", false, " and ginsalv.typ_alg LIKE '000-00%' ")]
        [InlineData("rzabase", "subj", "", false, " and ginsalv.typ_alg LIKE '000-01%' ")]
        [InlineData("rzabase", "subjDetail", "", false, " and ginsalv.typ_alg LIKE '000-04%' ")]
        [InlineData("rzabase", "subjDetail", "ESU1", false, " and ginsalv.typ_alg LIKE '000-03%' ")]
        [InlineData("rzabase", "kontr", "", false, " and ginsalv.typ_alg LIKE '000-02%' ")]
        [InlineData("rzasez", null, "", false, " and ginsalv.typ_alg LIKE '001%' ")]
        [InlineData("rzadet", null, "", false, " and ginsalv.typ_alg LIKE '002-00%' ")]
        [InlineData("rzadet", "listDP", "", false, " and ginsalv.typ_alg LIKE '002-99-53' ")]
        [InlineData("rzapis", null, "", true, " and ginsalv.typ_alg LIKE '005%' ")]
        [InlineData("rzapis", null, "", false, " and ginsalv.typ_alg LIKE '003%' ")]
        [InlineData("rzauko", null, "", false, " and ginsalv.typ_alg LIKE '004%' ")]
        public void RestrictionAlfPicksAlgorithmOfThemeAndReport(string seznam, string sestava, string ixs_esu, bool el, string expected)
        {
            var dto = new GRestrikceDto { agenda = "rza", sestava = sestava, ixs_esu = ixs_esu, el = el };

            Assert.Equal(expected, GPapPrintParameters.GetRestrictionAlf(Up, "rza_ptm_" + seznam, dto));
        }
    }
}
