/*
 * Tags a class with property-page tabs, one per use, each pairing a caption with a control given
 * as a Type or type name, the caption resolved through ResourceStrings.
 */
using System;
using System.Windows.Forms;
namespace Infragistics.Shared
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class LocalizedTabCaptionAttribute2 : UltraPropertyPageAttribute
	{
		public LocalizedTabCaptionAttribute2(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType)
		{
		}
		public LocalizedTabCaptionAttribute2(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType)
		{
		}
		/// <summary>
		/// Computed on every read: the caption passed to the constructor is looked up with a null
		/// first argument.
		/// </summary>
		public override string TabCaption { get => ResourceStrings.GetUncustomizedString(null, base.TabCaption); }
	}
}
