// Stand-in for the Telvovio platform's resource texts (Telvovio.General.GResources): only the ids that src/ uses.
using System.Collections.Generic;

namespace Telvovio.General
{
    public static class GResources
    {
        private static readonly Dictionary<int, string> Texty = new Dictionary<int, string>
        {
            { 26600098, "Financování {0} – {1}" },
            { 26600114, "Stav financování {0} {1}" },
            { 26600115, "Financování {0}" },
            { 26600133, "Uvolnění {0} {1} na rok {2}" },
            { 26600236, "Schválení {0}" },
            { 26600345, "Kontrola proběhla v pořádku." },
            { 26600346, "Akce byla provedena." },
            { 26600362, "Případ už je v cílové knize." },
            { 26600364, "Případ byl přeevidován." },
            { 26600365, "Operaci lze provést." },
            { 26600534, "Předání nepovoluje parametr xxx_rad_pricpr." },
            { 26600535, "Nejste vlastníkem případu." },
            { 26600536, "Už jste vlastníkem případu." },
            { 26600537, "Přidělení nepovoluje parametr xxx_rad_prvprd." },
            { 26600538, "Převzetí nepovoluje parametr xxx_rad_priprd." },
            { 26600546, "Přeevidenci nepovoluje parametr xxx_rad_precip." }
        };

        public static string GetResourceText(int id, params object[] args) => string.Format(Texty[id], args);
    }
}
