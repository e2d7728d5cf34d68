namespace Sollemex.FxEffectsNA.Properties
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

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(
                        "Sollemex.FxEffectsNA.Properties.Resources",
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

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap CenterCtrl
        {
            get
            {
                object obj = ResourceManager.GetObject("CenterCtrl", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap ChainBgndMint
        {
            get
            {
                object obj = ResourceManager.GetObject("ChainBgndMint", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap CheckmarkBlue
        {
            get
            {
                object obj = ResourceManager.GetObject("CheckmarkBlue", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap CheckmarkBlueUnchecked
        {
            get
            {
                object obj = ResourceManager.GetObject("CheckmarkBlueUnchecked", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap IdTag
        {
            get
            {
                object obj = ResourceManager.GetObject("IdTag", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap MoveToEndL16
        {
            get
            {
                object obj = ResourceManager.GetObject("MoveToEndL16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap MoveToEndR16
        {
            get
            {
                object obj = ResourceManager.GetObject("MoveToEndR16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap None
        {
            get
            {
                object obj = ResourceManager.GetObject("None", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap RestartHS
        {
            get
            {
                object obj = ResourceManager.GetObject("RestartHS", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap SineWave16
        {
            get
            {
                object obj = ResourceManager.GetObject("SineWave16", resourceCulture);
                return (Bitmap)obj;
            }
        }
    }
}
