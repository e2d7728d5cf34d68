namespace Sollemex.UILib.Properties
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
                        "Sollemex.UILib.Properties.Resources",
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

        internal static Bitmap Add16
        {
            get
            {
                object obj = ResourceManager.GetObject("Add16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap AddViolet16
        {
            get
            {
                object obj = ResourceManager.GetObject("AddViolet16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap ColorGroup
        {
            get
            {
                object obj = ResourceManager.GetObject("ColorGroup", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap CopyHS
        {
            get
            {
                object obj = ResourceManager.GetObject("CopyHS", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap DeleteBlack16
        {
            get
            {
                object obj = ResourceManager.GetObject("DeleteBlack16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap DeleteRed
        {
            get
            {
                object obj = ResourceManager.GetObject("DeleteRed", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap EditPencil16
        {
            get
            {
                object obj = ResourceManager.GetObject("EditPencil16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap Edit_RedoHS
        {
            get
            {
                object obj = ResourceManager.GetObject("Edit_RedoHS", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap Export
        {
            get
            {
                object obj = ResourceManager.GetObject("Export", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap GradientRedBlue
        {
            get
            {
                object obj = ResourceManager.GetObject("GradientRedBlue", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap KeyBlue16
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBlue16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap ListboxSelect
        {
            get
            {
                object obj = ResourceManager.GetObject("ListboxSelect", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap LockOpen16
        {
            get
            {
                object obj = ResourceManager.GetObject("LockOpen16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap MessageSend
        {
            get
            {
                object obj = ResourceManager.GetObject("MessageSend", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap New16
        {
            get
            {
                object obj = ResourceManager.GetObject("New16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap NumberedListEdit16
        {
            get
            {
                object obj = ResourceManager.GetObject("NumberedListEdit16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap PasteHS
        {
            get
            {
                object obj = ResourceManager.GetObject("PasteHS", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap PowerKey16b
        {
            get
            {
                object obj = ResourceManager.GetObject("PowerKey16b", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap RefreshValue
        {
            get
            {
                object obj = ResourceManager.GetObject("RefreshValue", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap Shortcut16
        {
            get
            {
                object obj = ResourceManager.GetObject("Shortcut16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap Undo
        {
            get
            {
                object obj = ResourceManager.GetObject("Undo", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap UpDownArrows
        {
            get
            {
                object obj = ResourceManager.GetObject("UpDownArrows", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap View
        {
            get
            {
                object obj = ResourceManager.GetObject("View", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap saveHS
        {
            get
            {
                object obj = ResourceManager.GetObject("saveHS", resourceCulture);
                return (Bitmap)obj;
            }
        }
    }
}
