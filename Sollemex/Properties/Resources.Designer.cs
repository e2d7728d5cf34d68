namespace Sollemex.DXSound.Properties
{
    using System.Drawing;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(
                        "Sollemex.DXSound.Properties.Resources",
                        typeof(Resources).Assembly
                    );
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap Pause16
        {
            get
            {
                object obj = ResourceManager.GetObject("Pause16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap Play16
        {
            get
            {
                object obj = ResourceManager.GetObject("Play16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap Stop16
        {
            get
            {
                object obj = ResourceManager.GetObject("Stop16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap Waveform5_16
        {
            get
            {
                object obj = ResourceManager.GetObject("Waveform5_16", resourceCulture);
                return (Bitmap)obj;
            }
        }
    }
}
