// Stand-in for the Telvovio web application's AJAX content base (Telvovio.Gui.WebControls): it keeps what a
// content hands to the client and writes it into the page as JSON; the client bundles are only recorded.
using System.Collections.Generic;
using System.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Gui.WebControls
{
    public class GWebControlAdvancedValues
    {
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public string Extended { get; private set; }

        public Dictionary<string, string> Required { get; } = new Dictionary<string, string>();

        public List<string> Scripts { get; } = new List<string>();

        public void AddObject(string name, object value) => Values[name] = value;

        public void Extends(string name, bool clientRender) => Extended = name;

        public void Require(string id, string url, string dependsOn, bool async)
        {
            if (!Required.ContainsKey(id))
                Required.Add(id, url);
        }

        public void Run5(string script) => Scripts.Add(script);
    }

    public class GAjaxContent : Control
    {
        public GUserProcess UserProcess => GUserProcess.Current;

        public JObject Params { get; set; }

        public GWebControlAdvancedValues ContentValues { get; } = new GWebControlAdvancedValues();

        public bool ForceClientRender { get; set; }

        public virtual void RenderContent(HtmlTextWriter writer)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            RenderContent(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "application/json");
            writer.RenderBeginTag(HtmlTextWriterTag.Script);
            writer.Write(JsonConvert.SerializeObject(ContentValues));
            writer.RenderEndTag();
        }
    }
}
