/*
 * Gives typed access to resources embedded in this assembly under the name
 * "CalmeVan.Properties.Resources". A ResourceManager is built on first use and kept in a static
 * field. Each lookup property asks it for an object by name and casts the result to the expected
 * drawing type. Culture, when set, is passed to every lookup; while it stays null, ResourceManager
 * uses the current UI culture.
 */
using System.Resources;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace CalmeVan.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				// There is no lock here, so concurrent first calls may each build a manager; the
				// last one assigned is kept.
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalmeVan.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		internal static global::System.Drawing.Icon _2dgauss {
			get {
				object obj = ResourceManager.GetObject("_2dgauss", resourceCulture);
				// GetObject returns null when no resource has this name, so this property returns
				// null. If the stored object is not an Icon, the cast throws InvalidCastException.
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap chroma {
			get {
				// As above, a missing resource gives null and a non-Bitmap object throws on the
				// cast.
				object obj = ResourceManager.GetObject("chroma", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
	}
}
