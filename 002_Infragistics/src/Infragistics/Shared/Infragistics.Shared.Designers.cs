using System;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	/// <summary>
	/// A UltraPropertyPageAttribute subclass which defers to the localization mechanism for the <see cref="TabCaption"/> text.
	/// </summary>        
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
			: base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
			: base(tabCaption, ultraPropControlType)
		{
		}

        /// <summary>
		/// String that is shown as Page Tab Caption in PropertyPageViewer
		/// </summary>
		public override string TabCaption
		{
			// The caption is looked up again on every get and is not cached.
			get { return StringResources.GetUncustomizedString(null, base.TabCaption); }
		}
	}
}
