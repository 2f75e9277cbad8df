// Stand-in for the PAP application server's interface (Telvovio.Pap.Interface): the DTOs with the fields
// that src/ reads or writes, and the services that it calls.
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;

namespace Telvovio.Pap.Interface
{
    public interface IGPapKniha
    {
    }

    public interface IGPapObecneService
    {
        void NastavRezim();
    }

    public interface IGPapHromadneOperace
    {
        GServiceResponse<GCommonReturnDto> KontrolaHO(GPapStruDto pripad, GString akce);
        GServiceResponse<GCommonReturnDto> ProvedeniHO(GPapStruDto pripad, GString akce, GString paramEsu);
        GServiceResponse<GCommonReturnDto> ProvedeniPreevid(List<GString> pripady, GString akce, GPapParamsPreevidDto param, bool uvolneni);
        GServiceResponse<GCommonReturnDto> ProvedeniPrXxxxx(List<GString> pripady, GString akce, GPapParamsPreevidDto param);
    }

    public class GPapStruDto
    {
        public GString identifikator { get; set; }
        public GString ixp_den { get; set; }
        public GString vlastnikIdent { get; set; }
        public GString stav_txt { get; set; }
    }

    public class GPapParamsPreevidDto
    {
        public GString ixp_den { get; set; }
        public GString duvod { get; set; }
        public GString puv_vlastnik { get; set; }
        public GString vlastnik { get; set; }
    }

    public class GRestrikceDto
    {
        public GString agenda { get; set; }
        public List<GString> knihy { get; set; }
        public GString ixs_esu { get; set; }
        public GString identifikator { get; set; }
        public GString ac { get; set; }
        public GString ac_ag { get; set; }
        public GString sestava { get; set; }
        public bool el { get; set; }
    }

    public class GPapHromTiskDto
    {
        public GString agenda { get; set; }
        public List<GString> identifikatory { get; set; }
    }

    public class GPapXxxaaatFiltrDto
    {
    }

    public class GPapPolozkyPlanuConstDto
    {
        public string ixs_fun { get; set; }
        public string xxx_rad_eppbro { get; set; }
        public bool jeVprc { get; set; }
        public GString vlastnik { get; set; }
    }

    public class GPapFinancovaniConstDto
    {
        public string param_rad_finnew { get; set; }
        public string param_rad_finval { get; set; }
        public string param_rad_finsto { get; set; }
        public string param_rad_finedt { get; set; }
        public string param_rad_zpufin { get; set; }
        public GInt16 rezimKnihy { get; set; }
        public bool rokAktOperace { get; set; }
        public string titulek { get; set; }
        public string titulekStav { get; set; }
        public string titulekFinancovani { get; set; }
        public bool hlasimParam { get; set; }
    }

    public class GPapChangeFinDto
    {
        public GString xxxspid { get; set; }
        public GString prixxxspid { get; set; }
    }

    public class GPapAddUpdFinConstDto
    {
        public string ico { get; set; }
        public string ucs { get; set; }
        public string rok { get; set; }
    }

    public class GPapUvolneniConstDto
    {
        public GString ac_ver_zak { get; set; }
        public GString titulek { get; set; }
    }

    public class GPapPozadavkyConstDto
    {
        public GString vlastnik { get; set; }
        public bool jeVprc { get; set; }
        public string ixs_fun { get; set; }
        public GString ixs_fun_komp { get; set; }
        public string rok { get; set; }
    }

    public class GPapNavrhyConstDto
    {
        public string zkr { get; set; }
    }

    public class GPapSchvalParamConstDto
    {
        public GString ixs_pri { get; set; }
        public GString titulek { get; set; }
        public GDate datum { get; set; }
        public GDecimal castka { get; set; }
        public GDecimal castka_bez { get; set; }
    }
}
