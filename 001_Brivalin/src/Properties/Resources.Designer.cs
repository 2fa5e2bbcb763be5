namespace Brivalin.Properties;


/// <summary>
///   Klasa zasobu o określonym typie, służąca do wyszukiwania zlokalizowanych tekstów itd.
/// </summary>
// Ta klasa została wygenerowana automatycznie przez klasę StronglyTypedResourceBuilder
// za pomocą narzędzia, np. ResGen lub Visual Studio.
// Aby dodać lub usunąć składową, edytuj plik ResX, a następnie ponownie uruchom narzędzie ResGen
// z opcją /str lub ponownie skompiluj projekt programu VS.
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal class Resources {

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources() {
    }

    /// <summary>
    ///   Zwraca buforowane wystąpienie klasy ResourceManager używanej przez tę klasę.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Brivalin.Properties.Resources", typeof(Resources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    /// <summary>
    ///   Zastępuje bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
    ///   przypadków przeszukiwania zasobów za pomocą tej silnie typizowanej klasy zasobów.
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

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconAddPort {
        get {
            object obj = ResourceManager.GetObject("IconAddPort", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconAdnotacja {
        get {
            object obj = ResourceManager.GetObject("IconAdnotacja", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconCopy {
        get {
            object obj = ResourceManager.GetObject("IconCopy", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconCut {
        get {
            object obj = ResourceManager.GetObject("IconCut", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconDelete {
        get {
            object obj = ResourceManager.GetObject("IconDelete", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconDown {
        get {
            object obj = ResourceManager.GetObject("IconDown", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconDrug {
        get {
            object obj = ResourceManager.GetObject("IconDrug", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconKompilacja {
        get {
            object obj = ResourceManager.GetObject("IconKompilacja", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconLaduj {
        get {
            object obj = ResourceManager.GetObject("IconLaduj", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconMinPort {
        get {
            object obj = ResourceManager.GetObject("IconMinPort", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconNew {
        get {
            object obj = ResourceManager.GetObject("IconNew", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconNowaStrona {
        get {
            object obj = ResourceManager.GetObject("IconNowaStrona", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconOpen {
        get {
            object obj = ResourceManager.GetObject("IconOpen", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconPaste {
        get {
            object obj = ResourceManager.GetObject("IconPaste", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconPomniejsz {
        get {
            object obj = ResourceManager.GetObject("IconPomniejsz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconPowieksz {
        get {
            object obj = ResourceManager.GetObject("IconPowieksz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconPrint {
        get {
            object obj = ResourceManager.GetObject("IconPrint", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconReDo {
        get {
            object obj = ResourceManager.GetObject("IconReDo", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconReadPage {
        get {
            object obj = ResourceManager.GetObject("IconReadPage", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconSave {
        get {
            object obj = ResourceManager.GetObject("IconSave", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconUnDo {
        get {
            object obj = ResourceManager.GetObject("IconUnDo", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconUp {
        get {
            object obj = ResourceManager.GetObject("IconUp", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap IconWritePage {
        get {
            object obj = ResourceManager.GetObject("IconWritePage", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap TreeBlok {
        get {
            object obj = ResourceManager.GetObject("TreeBlok", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap TreeDrut {
        get {
            object obj = ResourceManager.GetObject("TreeDrut", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap TreePunkt {
        get {
            object obj = ResourceManager.GetObject("TreePunkt", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
