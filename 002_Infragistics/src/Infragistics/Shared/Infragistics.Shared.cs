/*
 * Resolves localized strings and objects by key from resource managers built over this assembly,
 * through one shared loader created on first use. The string path first asks
 * ResourceCustomizerLocator.Customizer for an override, except in the Uncustomized overloads. It
 * then tries each resource manager in order and applies composite formatting when arguments are
 * given. The two attribute classes send their category and description text through the
 * uncustomized lookup, so customizations never reach them.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;

namespace Infragistics.Shared {


    // *******************************************************************
    //  StringResources
    // ------------------------------------------------------------------
    //
    internal sealed class StringResources {

        /// <summary>
        /// Shared instance, set once by GetLoader; every static lookup goes through it.
        /// </summary>
        static StringResources loader;
        /// <summary>
        /// Searched in array order; the first manager that returns non-null wins.
        /// </summary>
        ResourceManager[] resources;

        private StringResources() {
            
            String resourceNames = "Infragistics.Win.AppStyling.RunTime.strings";

            // Splitting on ';' lets several base names be listed; the current literal contains
            // none, so one manager is created.
            String[] names = resourceNames.Split(';');

            // Two passes: non-empty names are counted first so the array has no null slots for the
            // lookup loops to dereference, e.g. "a;;b" gives a count of 2.
            int resCount = 0;
            foreach (String name in names)
            {
                if (name != null && name.Length > 0)
                    resCount++;
            }

            resources = new ResourceManager[resCount];

            Assembly assembly = (this.GetType().Assembly);

            int i = 0;
            foreach (String name in names)
            {
                if (name != null && name.Length > 0) resources[i++] = new ResourceManager(name, assembly);
            }

        }

        private static StringResources GetLoader() {
            // Double-checked: the outer test skips the lock once the loader exists, and the inner
            // test stops two racing threads from both constructing one.
            if ( loader == null ) {
                lock( typeof(StringResources) ) {
                    if ( loader == null ) loader = new StringResources();
                }
            }
            return loader;
        }

        public static string GetString(string name) {
            return GetString(null, name);
        }
        
        public static string GetString(string name, params object[] args) {
            return GetString(null, name, args);
        }

        public static string GetString(CultureInfo culture, string name) {
            // Passing null arguments means the helper never formats the result.
            return GetString(culture, name, null);
        }

        public static string GetString(CultureInfo culture, string name, params object[] args) {
            
            return GetStringHelper(true, culture, name, args);
        }

        private static String GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args) {

#pragma warning disable 0618

            string s = null;
            
            if (allowCustomizedStrings)
                s = ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

            // Resource lookup runs only when no customized text was found; a missing key becomes
            // an empty string, so s is never null at the Length test below.
            if (s == null)
            {
                StringResources sys = GetLoader();
                if (sys == null)
                    return string.Empty;
                s = sys.GetString(name, culture);
                if (s == null)
                    s = string.Empty;
            }

            // A string of two characters or fewer cannot hold a placeholder such as "{0}", so
            // formatting is skipped. Formatting errors are swallowed and the unformatted text is
            // returned, e.g. "{1}" with a single argument.
            if (args != null && args.Length > 0 && s.Length > 2)
            {
                try
                {
                    // A null provider means the current culture formats the arguments.
                    s = string.Format(null, s, args);
                }
                catch
                {
                }
            }
            
#pragma warning restore 0618

            return s;
        }

        private string GetString(string name, CultureInfo culture) {
            
            for(int i = 0; i < resources.Length; ++i)
            {
                string text = resources[i].GetString(name, culture);
                if (text != null)
                    return text;
            }
            return null;
        }

        /// <summary>
        /// The Uncustomized overloads pass false, so the customizer is skipped.
        /// </summary>
        public static String GetUncustomizedString(string name)
        {
            return GetUncustomizedString(null, name);
        }

        public static String GetUncustomizedString(string name, params object[] args)
        {
            return GetUncustomizedString(null, name, args);
        }

        public static String GetUncustomizedString(CultureInfo culture, string name)
        {
            return GetUncustomizedString(culture, name, null);
        }

        public static String GetUncustomizedString(CultureInfo culture, string name, params object[] args)
        {
            return GetStringHelper(false, culture, name, args);
        }

        public static object GetObject(string name)
        {
            return GetObject(null, name);
        }

        /// <summary>
        /// Objects bypass both the customizer and formatting; a missing key returns null.
        /// </summary>
        public static object GetObject(CultureInfo culture, string name) {
            StringResources sys = GetLoader();
            if (sys == null)
                return null;
            return sys.GetObject(name, culture);
        }

        private object GetObject(string name, CultureInfo culture)
        {

            for (int i = 0; i < resources.Length; ++i)
            {
                object text = resources[i].GetObject(name, culture);
                if (text != null)
                    return text;
            }
            return null;
        }


    }

    
#region LocalizedCategoryAttribute
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}

		/// <summary>
		/// The text given to the constructor is used as the resource key.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return StringResources.GetUncustomizedString(null, value); 
		}
	}
#endregion LocalizedCategoryAttribute

#region LocalizedDescriptionAttribute
    /// <summary>
    /// A DescriptionAttribute subclass which defers to the localization mechanism for the description text.
    /// </summary>
    /// <remarks>
    /// This attribute is used in place of <see cref="DescriptionAttribute"/> in the source code.
    /// </remarks>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// Set on first read so the lookup runs only once; after that DescriptionValue already
		/// holds the localized text.
		/// </summary>
		bool loaded;

		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}

		public override string Description
		{
			get 
			{
				if (!this.loaded)
				{
					this.loaded = true;
					// base.Description still returns the original key here, because
					// DescriptionValue has not yet been replaced.
					this.DescriptionValue = StringResources.GetUncustomizedString(null, base.Description);
				}
				return base.Description;
			}
		}
	}
#endregion LocalizedDescriptionAttribute
}
