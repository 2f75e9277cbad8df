// Stand-in for the EKO module (Telvovio.Eko.*): the book selector's bundle and type arguments, and the
// office data sentence read from the session's EKO parameters.
using Telvovio.General.ApplicationClient;
using Telvovio.Gui.WebControls;

namespace Telvovio.Eko.Interface
{
    public class GEkosdenDto
    {
    }

    public class FilterEkosden
    {
    }

    public class GBookFilterDto<TFilter>
    {
    }
}

namespace Telvovio.Eko.Client
{
    public class GEkoBookInit<TService, TDto, TFilter, TBookFilter>
    {
    }
}

namespace Telvovio.Eko.WebClient
{
    public static class GEkoUtils
    {
        public static void RegisterEkoBookSelector<TService, TInit>(GWebControlAdvancedValues cv, GUserProcess up)
        {
            cv.Require("eko.bookselector", "~/gin/eko/eko.bookselector.js?Telvovio.Eko.WebClient", "wfl.webclient", true);
            cv.AddObject("bookSelectorInit", typeof(TInit).ToString());
        }
    }

    public class GDataSentenceDto
    {
        public string ico { get; set; }
        public string ucs { get; set; }
        public string rok { get; set; }
    }

    public static class GMagicServiceContent
    {
        public static GDataSentenceDto LoadDataSentence(object filter, GUserProcess up) =>
            new GDataSentenceDto { ico = up.EkoParams.Ico, ucs = up.EkoParams.Ucs, rok = up.EkoParams.Rok };
    }
}
