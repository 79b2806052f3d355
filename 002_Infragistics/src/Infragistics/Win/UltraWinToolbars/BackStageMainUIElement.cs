/*
 * Lays out the BackStage as two side-by-side children: a navigation menu strip on the left and a
 * content area filling the rest. Both children are built lazily from the application menu's
 * navigation menu, cached in fields, and reused on every layout pass. The element draws no border
 * and sets no appearance of its own, so its client rectangle is split entirely between the two
 * children.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinToolbars
{
	#region BackStageMainUIElement Class

	/// <summary>
	/// The main ui element for the BackStage
	/// </summary>
	public class BackStageMainUIElement : UIElement
		{
			#region Private Variables

			/// <summary>
			/// Backstage menu supplied at construction; its NavigationMenu feeds both child
			/// elements and sizes the navigation strip.
			/// </summary>
			private ApplicationMenu2010 fileMenu;
			private BackStageContentAreaUIElement contentAreaElement;
			private NavigationMenuAreaUIElement navigationMenuElement;

			#endregion Private Variables

            #region constructor

			internal BackStageMainUIElement( UIElement parent, ApplicationMenu2010 backStage)
				: base( parent )
			{
				fileMenu = backStage;
			}

            #endregion constructor

			#region Base Class Overrides

			#region BorderSides

			/// <summary>
			/// Returns the border sides to draw for this element.
			/// </summary>
			public override Border3DSide BorderSides
				{
					get
					{
						// Zero selects no sides, so together with the None style no border is
						// drawn.
						return 0;
					}
				}

			#endregion BorderSides

			#region BorderStyle


			/// <summary>
			/// Returns the border style to draw for this element.
			/// </summary>
			public override UIElementBorderStyle BorderStyle
				{
					get
					{
						return  UIElementBorderStyle.None;
					}
				}

			#endregion BorderStyle

			#region InitAppearance

			/// <summary>
			/// Left empty so this element adds no appearance values of its own.
			/// </summary>
			protected override void InitAppearance( ref  AppearanceData appearance, ref AppearancePropFlags requestedProps )
				{
				}

			#endregion InitAppearance

			#region PositionChildElements

			protected override void PositionChildElements()
				{
					// Clearing first stops the cached children from being added twice on repeated
					// layout passes.
					this.ChildElements.Clear();

					Rectangle clientRect = this.RectInsideBorders;

					Rectangle navMenuRect;
					NavigationMenuAreaUIElement navMenu = this.NavigationMenuElement;
					navMenu.SetParentInternal( this );

					// Only the required width is used; the height always matches the client area.
					// Example: client (0,0,800,600) with required width 200 gives the navigation
					// strip (0,0,200,600) and the content area (200,0,600,600).
					Size size = this.ApplicationMenu2010.NavigationMenu.CalculateRequiredSize();
					navMenuRect = new Rectangle( clientRect.Location, new Size(size.Width, clientRect.Height) );
					clientRect.X += navMenuRect.Width;
					clientRect.Width -= navMenuRect.Width;

					navMenu.Rect = navMenuRect;
					this.ChildElements.Add( navMenu );

					BackStageContentAreaUIElement contentElement = this.ContentAreaElement;
					contentElement.SetParentInternal( this );
					contentElement.Rect = clientRect;
					this.ChildElements.Add( contentElement );
				}

			#endregion PositionChildElements	

			#endregion Base Class Overrides

			#region Properties
			#region ContentAreaElement

			internal BackStageContentAreaUIElement ContentAreaElement
			{
				get 
				{
					// Created on first access and then kept, so later layouts position this same
					// instance.
					if ( this.contentAreaElement == null )
					{
						this.contentAreaElement = new BackStageContentAreaUIElement( this, this.fileMenu.NavigationMenu );
					}

					return this.contentAreaElement;
				}
			}
			#endregion ContentAreaElement	

			#region NavigationMenuElement

			private NavigationMenuAreaUIElement NavigationMenuElement
			{
				get
				{
					if ( this.navigationMenuElement == null )
					{
						this.navigationMenuElement = new NavigationMenuAreaUIElement( this, this.fileMenu.NavigationMenu );
					}

					return this.navigationMenuElement;
				}
			}
			#endregion NavigationMenuElement

            #region Application Menu 2010

			internal ApplicationMenu2010 ApplicationMenu2010
			{
				get
				{
					return this.fileMenu;
				}
			}

			#endregion Application Menu 2010
			#endregion Properties

            #region Methods

			/// <summary>
			/// Exposes the protected SetParent so code inside the assembly can reparent this
			/// element.
			/// </summary>
			internal void SetParentInternal( UIElement parent )
			{
				this.SetParent( parent );
			}

            #endregion Methods
		}

	#endregion BackStageMainUIElement Class
}
