/*
 * Lays out and paints the middle layer of a group's item area, between the outer element and the
 * inner element that holds the items. Each layout pass keeps a single ItemAreaInnerUIElement,
 * reused when one exists, sized to this element's inside rect minus the group's
 * ItemAreaInnerMargins. Appearance comes from the group's inner item area resolution. When the
 * resolved gradient or background image matches the parent ItemAreaOuterUIElement's, painting is
 * done against the parent's rect so the fill lines up with the outer element instead of restarting
 * inside this smaller one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region ItemAreaMiddleUIElement Class
	/// <summary>
	/// <para>Displays Single Items or Multiple Items based on the group settings.</para>
	/// </summary>
	public class ItemAreaMiddleUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ItemAreaMiddleUIElement( UIElement parent ) : base( parent )
		{

		}

		#endregion Constructor
		
		#region Base Overrides

		#region DrawBackColor
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if (drawParams.DrawPhaseAlphaLevel < 1)
				return;

			// The parent-matching path is tried only for a real gradient with a non-empty second
			// color and default or element alignment; every other case falls through to the base
			// drawing.
			if (drawParams.AppearanceData.BackGradientStyle != GradientStyle.None &&
				drawParams.AppearanceData.BackGradientStyle != GradientStyle.Default)
			{
				Color backColor2 = drawParams.AppearanceData.BackColor2;

				if (!backColor2.IsEmpty)
				{
					if (drawParams.AppearanceData.BackGradientAlignment == GradientAlignment.Default ||
						drawParams.AppearanceData.BackGradientAlignment == GradientAlignment.Element)
					{
						UltraExplorerBarGroup group = this.Group;
						ItemAreaOuterUIElement parent = 
							this.Parent as ItemAreaOuterUIElement;

						if (parent != null && group != null)
						{
							// Asks the parent for just the four gradient properties, so the
							// comparison below is made against the outer element's own resolved
							// values.
							AppearanceData parentAppearance = new AppearanceData();
							AppearancePropFlags parentFlags = 
								AppearancePropFlags.BackColor | 
								AppearancePropFlags.BackColor2 | 
								AppearancePropFlags.BackGradientStyle | 
								AppearancePropFlags.BackGradientAlignment;
			
							parent.InternalInitAppearance( ref parentAppearance, ref parentFlags );

							// All four values must match; otherwise the two gradients differ and
							// each element draws its own.
							if (drawParams.AppearanceData.BackGradientAlignment == parentAppearance.BackGradientAlignment &&
								drawParams.AppearanceData.BackGradientStyle == parentAppearance.BackGradientStyle &&
								drawParams.AppearanceData.BackColor == parentAppearance.BackColor &&
								drawParams.AppearanceData.BackColor2 == parentAppearance.BackColor2)
							{
								// The gradient is computed over parent.Rect but clipped to the
								// invalid rect, so this element paints its part of the parent's
								// gradient.
								DrawUtility.DrawBackColor(
									group.ExplorerBar,	
									drawParams.Graphics, 
									ref drawParams.AppearanceData, 
									parent.Rect, 
									drawParams.InvalidRect,
									group.EnabledResolved,
									drawParams.AlphaBlendMode);

								// Returning here skips base drawing, which would otherwise paint a
								// second gradient scaled to this element's bounds.
								return;
							}
						}
					}
				}
			}

			base.DrawBackColor (ref drawParams);
		}
		#endregion DrawBackColor

		#region DrawImageBackground
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			if (drawParams.DrawPhaseAlphaLevel < 1 ||
				drawParams.AppearanceData.ImageBackground == null )
				return;

			// Only a Default origin is aligned with the parent; an explicit origin is drawn by the
			// base class.
			if (drawParams.AppearanceData.ImageBackgroundOrigin == ImageBackgroundOrigin.Default)
			{
				ItemAreaOuterUIElement parent = 
					this.Parent as ItemAreaOuterUIElement;

				if (parent != null)
				{
					AppearanceData parentAppearance = new AppearanceData();
					AppearancePropFlags parentFlags = 
						AppearancePropFlags.ImageBackgroundOrigin | 
						AppearancePropFlags.ImageBackgroundStyle | 
						AppearancePropFlags.ImageBackground | 
						AppearancePropFlags.ImageBackgroundDisabled;
			
					parent.InternalInitAppearance( ref parentAppearance, ref parentFlags );

					// Both images are fetched for the same enabled state, so the disabled image is
					// compared when this element is disabled.
					bool enabled = this.Enabled;
					Image img1 = drawParams.AppearanceData.GetImageBackground(enabled);
					Image img2 = parentAppearance.GetImageBackground(enabled);

					// The same image instance, origin and style mean the image continues the
					// parent's background.
					if (object.ReferenceEquals(img1, img2) &&
						drawParams.AppearanceData.ImageBackgroundOrigin == parentAppearance.ImageBackgroundOrigin &&
						drawParams.AppearanceData.ImageBackgroundStyle == parentAppearance.ImageBackgroundStyle)
					{
						// Passing the parent element lays the image out against the outer element
						// rather than this one.
						DrawUtility.DrawImageBackground(
							drawParams.Graphics,
							ref drawParams.AppearanceData,
							drawParams.AlphaBlendMode, 
							drawParams.InvalidRect, 
							parent,
							null );

						return;
					}
				}
			}

			base.DrawImageBackground (ref drawParams);
		}
		#endregion DrawImageBackground

		#region InitAppearance

		protected override void InitAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			// if no group, bail
			if (this.Group == null || this.ExplorerBar == null )
				return;

			// Clears a fixed set of bits from the requested flags, so the group resolution below
			// never fills those properties for this element.
			requestedProps = requestedProps & (AppearancePropFlags)(~0x3E00008L);

			// Resolve the item area inner appearance now
			this.Group.ResolveInnerItemAreaAppearance( ref appearance, ref requestedProps );

			
		}
		#endregion InitAppearance

		#region UIRole

		/// <summary>
		/// Gets an object that represents the applicable <see cref="Infragistics.Win.AppStyling.UIRole"/> which contains the resolved <see cref="Infragistics.Win.AppStyling.UIRoleStyle"/> information used to provide the element's formatting.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole(this.ExplorerBar, StyleUtils.Role.GroupItemAreaInner);
			}
		}

		#endregion UIRole

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			Rectangle viewRect = this.RectInsideBorders;

			// The current children are kept aside and the collection is reset, so ChildElements is
			// rebuilt from empty on every pass.
			UIElementsCollection oldElements = this.ChildElements;
			childElementsCollection = null;

			// Pulls a previous inner element out of the old list so the same instance survives
			// layout passes; a new one is only built when none exists.
			ItemAreaInnerUIElement newInner = (ItemAreaInnerUIElement)UIElement.ExtractExistingElement(
				oldElements, typeof(ItemAreaInnerUIElement), true);

			if ( newInner == null )
				newInner = new ItemAreaInnerUIElement( this );

			// The ItemAreaMiddleUIElement is responsible for handling any 'RealItems' margins
			Rectangle insideMargins = UltraExplorerBarUtility.RectMinusMargins
				( viewRect, this.Group.SettingsResolved.ItemAreaInnerMargins);

			
			newInner.Rect = insideMargins;

			this.ChildElements.Add( newInner );
		}
		#endregion PositionChildElements

		#endregion Base Overrides
		#region Group
		internal UltraExplorerBarGroup Group
		{
			get
			{
				return (UltraExplorerBarGroup)this.GetContext( typeof( UltraExplorerBarGroup ), true );
			}
		}
		#endregion Group

		#region ExplorerBar
		internal UltraExplorerBar ExplorerBar
		{
			get
			{
				// Returns null when there is no group or the group has no explorer bar; otherwise
				// the cast yields null if the owning control is not an UltraExplorerBar.
				if (this.Group == null || this.Group.ExplorerBar == null)
					return null;

				return this.ControlElement.UltraControl as UltraExplorerBar;
			}
		}
		#endregion ExplorerBar

	}
	#endregion ItemAreaMiddleUIElement Class

}
