namespace Telvovio.Pap.WebControls {
    /// <summary>
    ///   Třída zdroje pro vyhledávání lokalizovaných řetězců, atd.
    /// </summary>
    // Tato třída byla generována automaticky třídou StronglyTypedResourceBuilder.
    // nástroj jako ResGen nebo Visual Studio.
    // Pro přidání nebo odebrání člena upravte soubor .ResX a pak znovu spusťte ResGen
    // s možností /str nebo přesvědčte Visual Studio, že soubor byl aktualizován.
    //
    // Pokud chcete změnit odsazování výstupu nebo název třídy, jděte do souboru .ResX, vyberte zdroj
    // v Průzkumníku řešení a podívejte se na jeho vlastnosti. Změňte v nich nástroj "ResXFileCodeGenerator",
    // £edicí "Vlastní nástroj" namísto prázdné hodnoty.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Telvovio_Pap_WebControls_Exceptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Telvovio_Pap_WebControls_Exceptions() {
        }
        
        /// <summary>
        ///   Vrací třídu ResourceManager s uloženou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Telvovio.Pap.WebControls.Telvovio.Pap.WebControls.Exceptions", typeof(Telvovio_Pap_WebControls_Exceptions).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí této silně typované třídy prostředků.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
