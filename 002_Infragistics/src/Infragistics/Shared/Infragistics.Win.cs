/*
 * Supplies the fixed list of product entries that a class marked with UltraLicenseAttribute
 * reports through GetLicensedWithProducts. The static constructor builds the list once, and every
 * attribute instance returns that same array, so the component name passed to the constructor has
 * no effect on it. Each entry combines a name, a path, a code built from a two-digit prefix plus a
 * suffix derived from a hard-coded version, a Guid, and the major and minor version bytes.
 */
using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Provides the products that a component decorated with <see cref="UltraLicenseAttribute"/> can be licensed with.
	/// </summary>
    [AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
        #region Private Vars

        /// <summary>
        /// Assigned only in the static constructor and shared by all instances; readonly fixes the
        /// reference, not the elements.
        /// </summary>
        static private readonly UltraProductInfoBase[] products;

	    #endregion Private Vars

        #region Static Constructor

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the table
        /// is ready for any GetLicensedWithProducts call.
        /// </summary>
        static UltraLicenseAttribute()
        {
            // Only Major and Minor are read below, so Build and Revision do not affect any entry.
            Version version = new Version(12, 1, 20121, 2082);
            // Casting to byte keeps only the low 8 bits in an unchecked context, so Major and
            // Minor pass through unchanged only while they stay within 0 to 255.
            byte majorR = (byte)version.Major;
            byte minorR = (byte)version.Minor;
            // With Major 12 and Minor 1: 12 * 2 + 1 - 23 + 14 = 16, which the "00" format renders
            // as "16". That format pads single digits, so 5 would become "05", while three-digit
            // results keep all their digits.
            int buildOffset = (((majorR) * 2) + minorR) - 23 + 14;
            string minorBuildO = buildOffset.ToString("00");
            // Always three less than buildOffset; for version 12.1 this is 13, giving "13".
            int buildOffset2 = buildOffset - 3;
            string minorBuildO2 = buildOffset2.ToString("00");
            
            // Thirty entries in five blocks of six that share one name (indices 0-5, 6-11, 12-17,
            // 18-23, 24-29). In each block the first three use one prefix with minorBuildO2 and
            // the next three another prefix with minorBuildO, and each triple covers the CLR2x,
            // CLR3x and CLR4x paths in that order.
            UltraProductInfoBase[] prods = new UltraProductInfoBase[30];
            // For version 12.1 the code here is "52" + "13" = "5213"; every entry passes true,
            // WinFormsComponent and the same majorR and minorR.
            prods[0] = new UltraProductInfo("NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR2x", @"52" + minorBuildO2, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[1] = new UltraProductInfo("NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR3x", @"52" + minorBuildO2, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[2] = new UltraProductInfo("NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR4x", @"52" + minorBuildO2, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.WinFormsComponent, majorR, minorR);
            // Repeats the path and Guid of index 0 with the other code, here "91" + "16" = "9116",
            // so each Guid in a block appears twice, once per code.
            prods[3] = new UltraProductInfo("NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR2x", @"91" + minorBuildO, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[4] = new UltraProductInfo("NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR3x", @"91" + minorBuildO, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[5] = new UltraProductInfo("NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR4x", @"91" + minorBuildO, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.WinFormsComponent, majorR, minorR);
            // Indices 6-11 follow the same pattern with prefixes "53" and "92"; the later blocks
            // use "54" and "93", "28" and "48", then "57" and "95".
            prods[6] = new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x", @"53" + minorBuildO2, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[7] = new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x", @"53" + minorBuildO2, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[8] = new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR4x", @"53" + minorBuildO2, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[9] = new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x", @"92" + minorBuildO, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[10] = new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x", @"92" + minorBuildO, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[11] = new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR4x", @"92" + minorBuildO, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[12] = new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", @"54" + minorBuildO2, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[13] = new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", @"54" + minorBuildO2, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[14] = new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", @"54" + minorBuildO2, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[15] = new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", @"93" + minorBuildO, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[16] = new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", @"93" + minorBuildO, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[17] = new UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", @"93" + minorBuildO, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[18] = new UltraProductInfo("NetAdvantage for Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", @"28" + minorBuildO2, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[19] = new UltraProductInfo("NetAdvantage for Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", @"28" + minorBuildO2, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[20] = new UltraProductInfo("NetAdvantage for Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", @"28" + minorBuildO2, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[21] = new UltraProductInfo("NetAdvantage for Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", @"48" + minorBuildO, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[22] = new UltraProductInfo("NetAdvantage for Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", @"48" + minorBuildO, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[23] = new UltraProductInfo("NetAdvantage for Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", @"48" + minorBuildO, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.WinFormsComponent, majorR, minorR); 
            prods[24] = new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", @"57" + minorBuildO2, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[25] = new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", @"57" + minorBuildO2, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[26] = new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", @"57" + minorBuildO2, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[27] = new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", @"95" + minorBuildO, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[28] = new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", @"95" + minorBuildO, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.WinFormsComponent, majorR, minorR);
            prods[29] = new UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", @"95" + minorBuildO, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.WinFormsComponent, majorR, minorR);
            // Assigned only after the array is fully filled, so the field never refers to a partly
            // built list.
            products = prods;
        }// ctor
		
		#endregion Static Constructor

        #region Constructor
        /// <summary>
        /// Creates a new instance of the <see cref="UltraLicenseAttribute"/> class
        /// </summary>
		internal UltraLicenseAttribute(string componentName ) : base( componentName ) {}
		#endregion Constructor

        #region GetLicensedWithProducts
        /// <summary>
        /// Gets the collection of ultra products that an App can be licensed with.
        /// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{ 
			// Returns the shared array itself, so a caller that writes to an element changes the
			// list for every instance.
			return products; 
		}//GetLicensedWithProducts()
		#endregion GetLicensedWithProducts
	}
}
