namespace Infragistics.Win.UltraWinTree
{
    using System;
    using System.Drawing;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Shared;

    using Infragistics.Shared.Serialization;
    using System.Windows.Forms;


    /// <summary>
    /// A UI Element that is displayed to the left of a node. Allows a node to be checked/unchecked as
    /// a group with other items.
    /// </summary>
    public class NodeOptionButtonUIElement : OptionButtonUIElement
    {
        /// <summary>
        /// Constructor for NodeOptionButton.
        /// </summary>
        /// <param name="parent">Returns the intance of UIElement.</param>
        public NodeOptionButtonUIElement( UIElement parent ) : base ( parent )
        {
            // The check glyph is centered within the element's rectangle.
            this.CheckAlign = ContentAlignment.MiddleCenter;
        }


        /// <summary>
        /// Performs the top-level logic for a mouse-click event. A normal check box or option button just toggles the checkstate.
        /// </summary>
        protected internal override void OnClick()
        {
            // Clicking an already checked option does nothing; an option can only be turned on
            // here, never off.
            if (Node.CheckedState != CheckState.Checked)
            {
                BeforeCheckEventArgs beforeCheck = new BeforeCheckEventArgs(Node);

                beforeCheck.NewValue = CheckState.Checked;

                if (Control != null)
                    ((UltraTree)(this.Control)).FireEvent(TreeEventIds.BeforeCheck, beforeCheck);

                // A cancelled BeforeCheck skips AfterCheck too; a handler that changes NewValue
                // away from Checked still gets AfterCheck but no change.
                if (beforeCheck.Cancel)
                    return;

                if (beforeCheck.NewValue == CheckState.Checked)
                {
                    base.OnClick();
                    this.OnCheckStateChanged();
                }

                if (Control != null)
                {
                    NodeEventArgs e = new NodeEventArgs(Node);

                    ((UltraTree)(this.Control)).FireEvent(TreeEventIds.AfterCheck, e );
                }
            }
        }


        /// <summary>
        /// Draws the focus rectangle for the element.
        /// </summary>
        /// <param name="drawParames">UIElementDrawParams structure defining how the drawing should occur.</param>
        protected override void DrawFocus( ref UIElementDrawParams drawParames)
        {
            //do not draw focus rectangle for nodeOption buttons as they
            //should not get the focus
       
        }

        /// <summary>
        /// Marks this node as the checked option button of its collection and notifies of the checked state change.
        /// </summary>
        private void OnCheckStateChanged()
        {
            // Recording the index in the parent collection makes this node the single checked
            // option among its siblings.
            Node.ParentNodesCollection.CheckedOptionButtonIndex = Node.Index;

            //notify listeners that the checked state has changed
            Node.NotifyPropChange(PropertyIds.CheckedState, null);
        }

        
		/// <summary>
		/// Returns the node that this element is representing.
		/// </summary>
        public UltraTreeNode Node
        {
            get
            {
                return (UltraTreeNode)this.GetContext( typeof(UltraTreeNode) );
            }
        }

		/// <summary>
		/// Allows drawing of the back color of the element.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure defining how the drawing should occur.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Since the UltraTreeNodeOptionButton is only an option within a checkbox context
			// none of the special color drawing is required.
		}

		/// <summary>
		/// Allows drawing the image background.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure defining how the drawing should occur.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// Since the UltraTreeNodeOptionButton is only an option within a checkbox context
			// none of the special color drawing is required.
		}
    }
}
