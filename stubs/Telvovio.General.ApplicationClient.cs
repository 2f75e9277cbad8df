// Stand-in for the Telvovio platform's user process and service client (Telvovio.General.ApplicationClient):
// the session, the EKO parameters and the services that the host registers.
using System.Collections.Generic;
using System.Linq;

namespace Telvovio.General.ApplicationClient
{
    public class GUserProcess
    {
        private readonly List<object> m_Services = new List<object>();

        public static GUserProcess Current { get; set; }

        public GSessionInfo SessionInfo { get; } = new GSessionInfo();

        public GEkoParams EkoParams { get; } = new GEkoParams();

        public void Register(object service) => m_Services.Add(service);

        public T CreateObject<T>() => m_Services.OfType<T>().Last();
    }

    public class GSessionInfo
    {
        public string IxsFun { get; set; }
        public string IxsZmp { get; set; }
        public string LogPorCislo { get; set; }
    }

    public class GEkoParams
    {
        public string Ico { get; set; }
        public string Ucs { get; set; }
        public string Rok { get; set; }
        public GInt16 RokStavUzo { get; set; }
        public string IxpDen { get; set; }
    }

    public class GServiceClient
    {
        private readonly GUserProcess m_UserProcess;

        public GServiceClient(GUserProcess up)
        {
            m_UserProcess = up;
        }

        public T CreateObject<T>() => m_UserProcess.CreateObject<T>();
    }
}
