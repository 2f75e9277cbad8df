/*
 * Builds the parameters for PAP printed reports. The methods write SQL restriction fragments and
 * session values into the numbered report parameters. The agenda text becomes a table-name prefix
 * (e.g. "rza" gives "rzaspri"), and SqlAlias first checks that it holds only letters, digits and
 * underscores. SqlText doubles single quotes in identifier values. NaplnParamKni combines the book
 * selection with the operating-mode restriction. GetRestrictionAlf maps a print theme and report
 * variant to a LIKE condition on ginsalv.typ_alg.
 */
using System;
using Telvovio.General;
using Telvovio.Report.Interface;
using Telvovio.Pap.Interface;
using Telvovio.Pap.Client;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Pap.WebClient
{
    public class GPapPrintParameters
    {
        public static string NaplnParam9(GUserProcess up)
        {
            // Format: "2", two spaces, the year, then the Ico right-aligned in a 10-character
            // field, then "#ZMP=…|LPC=…|". E.g. Ico 12345 gets five leading spaces. An Ico longer
            // than 10 characters makes the space count negative, and the string constructor
            // throws.
            return "2  " + up.EkoParams.Rok.ToString() + new string(' ', 10 - up.EkoParams.Ico.ToString().Length) + up.EkoParams.Ico.ToString() + "#ZMP=" + up.SessionInfo.IxsZmp.ToString() + "|LPC=" + up.SessionInfo.LogPorCislo.ToString() + "|";
        }

        private static string SqlText(GString value)
        {
            // Null becomes an empty string, and each single quote is doubled, e.g. a'b becomes
            // a''b.
            return (object)value == null ? "" : value.ToString().Replace("'", "''");
        }

        private static string SqlAlias(GString agenda)
        {
            // Null gives an empty prefix. Any character other than a letter, digit or underscore
            // throws ArgumentException.
            string alias = (object)agenda == null ? "" : agenda.ToString();
            foreach (char c in alias)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                {
                    throw new ArgumentException("agenda");
                }
            }
            return alias;
        }

        private static string NaplnParamKni(GUserProcess up, GRestrikceDto customDto)
        {
            var papCommon = new GPapCommon(up);
            string agenda = SqlAlias(customDto.agenda);
            string knihy = "";
            // When no books are chosen, the filter depends on the book mode. Mode 0 limits to the
            // session's IxpDen. Mode 10 with sub-mode 20 limits to all books of the session year
            // through a subquery. Any other combination adds no book condition.
            if (customDto.knihy == null || customDto.knihy.Count == 0)
            {
                if (papCommon.Globals.EkoXxxRezimKni == GInt16.Parse(0))
                {
                    knihy = " AND " + agenda + "spri.ixp_den = '" + up.EkoParams.IxpDen + "' ";
                }
                if (papCommon.Globals.EkoXxxRezimKni == GInt16.Parse(10) && papCommon.Globals.EkoXxxRezimKniVa == GInt16.Parse(20))
                {
                    knihy += " AND " + agenda + "spri.ixp_den IN (select sden.ixp_den FROM vas." + agenda + "sden \r\n                    sden WHERE sden.rok = " + up.EkoParams.Rok + ")";

                }
            }
            else
            {
                // Explicit books are trimmed, quote-escaped and comma-joined, and the trailing
                // comma is cut off. E.g. A and B give " AND rzaspri.ixp_den IN ('A','B')".
                knihy += " AND " + agenda + "spri.ixp_den IN (";
                foreach (GString s in customDto.knihy)
                {
                    knihy += "'" + s.ToString().Trim().Replace("'", "''") + "',";
                }
                knihy = knihy.Substring(0, knihy.Length - 1) + ")";
            }
            // osobní univerzum 
            if (papCommon.Globals.RezimProvozu == GInt16.Parse(10))
            {
                knihy += " AND ( " + agenda + "spri.cis_real = '" + papCommon.Globals.Realizator + "' ) ";
            }
            // kancelářský režim 
            if (papCommon.Globals.RezimProvozu == GInt16.Parse(20))
            {
                knihy += " AND ( " + agenda + "spri.cis_real = '" + up.SessionInfo.IxsFun + "' ) ";
            }
            return knihy;
        }


        public static void ServerParameterMethodObecnyTisk(GUserProcess up, IGReport rep, GRestrikceDto customDto)
        {
            // The general print puts the book restriction in X0000. The document detail below uses
            // X0000 for the document and moves the book restriction to X0006.
            rep.Parameters["X0000"] = NaplnParamKni(up, customDto);
            rep.Parameters["X0003"] = up.EkoParams.Ico;
            rep.Parameters["X0004"] = up.EkoParams.Rok;
            rep.Parameters["X0005"] = customDto.ixs_esu;
            rep.Parameters["X0009"] = NaplnParam9(up);

        }

        public static void ServerParameterMethodTiskyDistribuce(GUserProcess up, IGReport rep, GPapHromTiskDto customDto)
        {
            var papHromTisk = new GPapHromTisk(up);
            // The distribution prints leave all parameter filling to GPapHromTisk.
            papHromTisk.FillReportParameters(customDto, ref rep);
        }

        public static void ServerParameterMethodTiskDetailPri(GUserProcess up, IGReport rep, GRestrikceDto customDto)
        {
            // Limits the report to the one position given by identifikator, with the account taken
            // from ac.
            rep.Parameters["X0000"] = " AND " + SqlAlias(customDto.agenda) + "spri.ixs_pri = '" + SqlText(customDto.identifikator) + "' ";
            rep.Parameters["X0003"] = up.EkoParams.Ico;
            rep.Parameters["X0004"] = up.EkoParams.Rok;
            rep.Parameters["X0005"] = customDto.ac;
            rep.Parameters["X0009"] = NaplnParam9(up);

        }
        public static void ServerParameterMethodTiskListDP(GUserProcess up, IGReport rep, GRestrikceDto customDto)
        {
            rep.Parameters["X0000"] = " AND " + SqlAlias(customDto.agenda) + "vpop.ixp = '" + SqlText(customDto.identifikator) + "' ";
            rep.Parameters["X0003"] = up.EkoParams.Ico;
            rep.Parameters["X0004"] = up.EkoParams.Rok;
            rep.Parameters["X0009"] = NaplnParam9(up);
        }
        public static void ServerParameterMethodTiskDetailDok(GUserProcess up, IGReport rep, GRestrikceDto customDto)
        {
            rep.Parameters["X0000"] = " AND  " + SqlAlias(customDto.agenda) + "spid.ixp = '" + SqlText(customDto.identifikator) + "' ";
            rep.Parameters["X0003"] = up.EkoParams.Ico;
            rep.Parameters["X0004"] = up.EkoParams.Rok;
            rep.Parameters["X0005"] = customDto.ac_ag;
            rep.Parameters["X0006"] = NaplnParamKni(up, customDto);
            rep.Parameters["X0009"] = NaplnParam9(up);
        }

        /// <summary>
        /// The theme names are built from the agenda, e.g. "rza" gives "rza_ptm_rzabase". A theme
        /// or report variant that does not match leaves the condition empty. The names differ only
        /// by suffix, so at most one branch sets cond.
        /// </summary>
        public static string GetRestrictionAlf(GUserProcess up, string tema, GRestrikceDto res)
        {
            string cond = "";
            string agenda = (string)res.agenda;
            string listBase = agenda + "_ptm_" + agenda + "base";
            string listSez = agenda + "_ptm_" + agenda + "sez";
            string listDet = agenda + "_ptm_" + agenda + "det";
            string listUko = agenda + "_ptm_" + agenda + "uko";
            string listPis = agenda + "_ptm_" + agenda + "pis";

            if (tema == listBase)
            {
                switch (res.sestava.ToString())
                {
                    case "zakl":
                        cond = " and ginsalv.typ_alg LIKE '000-00%' ";
                        break;
                    case "subj":
                        cond = " and ginsalv.typ_alg LIKE '000-01%' ";
                        break;
                    case "subjDetail":
                        // The subject detail chooses its template family by whether an ixs_esu is
                        // given: 000-03 when it is, 000-04 when it is empty.
                        if (res.ixs_esu.IsNullOrEmpty)
                        {
                            cond = " and ginsalv.typ_alg LIKE '000-04%' ";
                        }
                        else
                        {
                            cond = " and ginsalv.typ_alg LIKE '000-03%' ";
                        }
                        break;
                    case "kontr":
                        cond = " and ginsalv.typ_alg LIKE '000-02%' ";
                        break;
                }
            }
            if (tema == listSez)
            {
                cond = " and ginsalv.typ_alg LIKE '001%' ";
            }
            if (tema == listDet)
            {
                // The listDP variant matches one exact template code, with no wildcard.
                if (res.sestava != null && res.sestava == "listDP")
                {
                    cond = " and ginsalv.typ_alg LIKE '002-99-53' ";
                }
                else
                {
                    cond = " and ginsalv.typ_alg LIKE '002-00%' ";
                }
            }
            if (tema == listPis)
            {
                // Only el equal to true selects the 005 family; any other value falls back to 003.
                if (res.el == true)
                {
                    cond = " and ginsalv.typ_alg LIKE '005%' ";
                }
                else
                {
                    cond = " and ginsalv.typ_alg LIKE '003%' ";
                }
            }
            if (tema == listUko)
            {
                cond = " and ginsalv.typ_alg LIKE '004%' ";
            }

            return cond;
        }
    }
}
