// Stand-in for the report engine's interface (Telvovio.Report.Interface): a report and its parameters.
using System.Collections.Generic;

namespace Telvovio.Report.Interface
{
    public interface IGReport
    {
        Dictionary<string, object> Parameters { get; }
    }

    public class GReport : IGReport
    {
        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();
    }
}
