// Stand-in for the WFL module's web client (Telvovio.Wfl.WebClient): requires its file-preview bundle.
using Telvovio.Gui.WebControls;

namespace Telvovio.Wfl.WebClient
{
    public static class GWflUtils
    {
        public static void RegisterFilePreviewRequiredScripts(GWebControlAdvancedValues cv) =>
            cv.Require("wfl.filepreview", "~/gin/wfl/wfl.filepreview.js?Telvovio.Wfl.WebClient", "wfl.webclient", true);
    }
}
