/*
 * A ribbon button tool that toggles the ribbon between minimized and restored when clicked. Its
 * image and caption are worked out from the ribbon's current state each time they are requested,
 * so the tool keeps no state besides its owner reference.
 */
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using SR = Infragistics.Shared.SR;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Button tool that minimizes or restores the ribbon.
	/// </summary>
	internal class RibbonPinButtonTool : ButtonTool
	{
		#region Private Members

		private object owner;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Created with an empty key and registered as its own root tool.
		/// </summary>
		public RibbonPinButtonTool( object owner ) : base( string.Empty )
		{
			this.owner = owner;

			this.SharedProps.InternalSetRootTool( this );
		} 

		#endregion // Constructor

		#region Base Class Overrides

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Overridden. Specifies the logical size of each instance of the tool.
		/// </summary>
		/// <returns>Size in pixels.</returns>
		protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
		{
			// Every instance has a fixed logical size of 22x22.
			return new System.Drawing.Size( 22, 22 );
		}
		#endregion // CalculateLogicalSizeOfToolInstance

		#region ResolveAppearancePhase
		/// <summary>
		/// Resolves the appearance of this tool for a given phase.
		/// </summary>
		/// 
		protected override void ResolveAppearancePhase(ref Infragistics.Win.UltraWinToolbars.ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( phaseInfo.Phase == Infragistics.Win.UltraWinToolbars.ToolBase.AppearanceResolutionPhase.Initial )
			{
				// The image is chosen only in the initial phase. An open tab popup takes the pin
				// bitmap before a minimized ribbon takes the expand bitmap; otherwise the collapse
				// bitmap is used. With no ribbon, the image is left to the base.
				if ( ( requestedProps & AppearancePropFlags.Image ) == AppearancePropFlags.Image )
				{
					UltraToolbarsManager managerInstance = this.ToolbarsManagerInControl;

					Ribbon ribbon = managerInstance != null
						? managerInstance.Ribbon
						: null;

					Image pinImage = null;

					if ( ribbon != null )
					{
						if ( ribbon.IsTabPopupOpen )
							pinImage = managerInstance.Office2010RibbonPinButtonPinBitmap;
						else if ( ribbon.IsMinimized )
							pinImage = managerInstance.Office2010RibbonPinButtonExpandBitmap;
						else
							pinImage = managerInstance.Office2010RibbonPinButtonCollapseBitmap;
					}

					if ( pinImage != null )
					{
						appearance.Image = pinImage;
						// XOR clears the flag here because the enclosing check proved it set, so
						// the base does not replace the image.
						requestedProps ^= AppearancePropFlags.Image;
					}
				}
			}
			
			base.ResolveAppearancePhase (ref phaseInfo, ref appearance, ref requestedProps);
		} 
		#endregion // ResolveAppearancePhase

		#region OnToolClick

		protected internal override void OnToolClick()
		{
			Ribbon ribbon = this.GetRibbon();

			// Each click flips the minimized state; with no ribbon the click is ignored.
			if (ribbon != null)
				ribbon.IsMinimized = !ribbon.IsMinimized;
		}
		#endregion // OnToolClick

		protected internal override string DefaultCaption
		{
			get
			{
				Ribbon ribbon = this.GetRibbon();

				// The caption names the action a click would take: expand when minimized, minimize
				// otherwise.
				if (ribbon != null)
					return ribbon.IsMinimized
						? SR.GetString( "RibbonPinButton_Expand_TooltipText" )
						: SR.GetString( "RibbonPinButton_Minimize_TooltipText" );

				return string.Empty;
			}
		}

		#endregion // Base Class Overrides
		
		#region Internal Properties
		/// <summary>
		/// Returns the object passed to the constructor, unchanged.
		/// </summary>
		internal object ActualOwner
		{
			get { return this.owner; }
		}
		#endregion // Internal Properties

		#region GetRibbon (Private)

		private Ribbon GetRibbon()
		{
			UltraToolbarsManager tbManager = this.ToolbarsManagerInControl;
			Ribbon ribbon = tbManager == null ? null : tbManager.Ribbon;

			return ribbon;
		}
		#endregion //GetRibbon
	}
}
