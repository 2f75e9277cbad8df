/*
 * Holds shared helpers that register the PAP client script bundles and the user settings form for
 * a control's content values.
 */
using Telvovio.Gui.WebControls;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Pap.WebControls
{
    public class GPapUtils
    {
        public static string BundleId = "pap.webcontrols";

        public static void RequirePapScripts(GWebControlAdvancedValues cv)
        {
            // Both requirements name "wfl.webclient" as their third argument. The first bundle is
            // registered under the public BundleId.
            cv.Require(BundleId, "~/gin/pap/pap.webcontrols.js?Telvovio.Pap.WebControls", "wfl.webclient", true);
            cv.Require("pap.prefabs", "~/gin/pap/pap.fields.js?Telvovio.Pap.Client", "wfl.webclient", true);
        }

        public static void RegisterUserSettings(GWebControlAdvancedValues contentValues, GUserProcess up)
        {
            // Requires the PAP bundles before queuing the script that registers the PAP lists
            // settings form, so the form's code is part of the required scripts.
            RequirePapScripts(contentValues);

            contentValues.Run5("Telvovio.WebApp.globalSettingForms.register(Telvovio.Pap.AppSettings.ListsSettingsPapForm());");
        }
    }
}
