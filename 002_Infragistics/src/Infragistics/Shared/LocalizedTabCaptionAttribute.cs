namespace Infragistics.Shared
{
	using System;

	/// <summary>
	/// AllowMultiple lets one component class carry several of these attributes, one per
	/// property-page tab.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]		   
	internal sealed class LocalizedTabCaptionAttribute : UltraPropertyPageAttribute
	{
		public LocalizedTabCaptionAttribute( string tabCaption, Type ultraPropControlType) : base( tabCaption, ultraPropControlType)
		{
		}

		public LocalizedTabCaptionAttribute( string tabCaption, string ultraPropControlType) : base( tabCaption, ultraPropControlType)
		{
		}

		// Override the property so it untranslates the string so the control can syndicate any
		// translated text into the appropriate tab
		//
		public override string TabCaption
		{
			get
			{
				// The lookup receives null as its first argument, so only the base caption selects
				// the uncustomized string.
				return UncustomizedStringLookup.GetUncustomizedString( null, base.TabCaption );
			}
		}
	}
}
