/*
 * Gives typed access to the images embedded in this assembly's Properties.Resources. A single
 * ResourceManager is created on first use. Each image property looks up its named object through
 * that manager, passing the Culture override, and casts the result to Icon or Bitmap. While
 * Culture is null, lookups use the current UI culture, as ResourceManager does for a null culture.
 */
namespace Pelmevia.PackageTracker.Mobile.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Cached manager, created by the ResourceManager getter on its first access and reused
        /// after that.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null until Culture is set, so lookups follow the thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built only when no cached instance exists yet.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name has to match the name of the embedded resources; if it
                    // doesn't, the first image lookup throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pelmevia.PackageTracker.Mobile.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        
        internal static global::System.Drawing.Icon connected {
            get {
                // GetObject gives null for an unknown name, and the cast then yields null. A
                // stored object of another type throws InvalidCastException here instead.
                object obj = ResourceManager.GetObject("connected", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon download {
            get {
                object obj = ResourceManager.GetObject("download", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon notconnected {
            get {
                object obj = ResourceManager.GetObject("notconnected", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        /// The only property that returns a Bitmap instead of an Icon.
        /// </summary>
        internal static global::System.Drawing.Bitmap Selector {
            get {
                object obj = ResourceManager.GetObject("Selector", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon upload {
            get {
                object obj = ResourceManager.GetObject("upload", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon PelmeviaIcon {
            get {
                object obj = ResourceManager.GetObject("PelmeviaIcon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
	}
}
