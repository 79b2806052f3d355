using System.Collections;

namespace Infragistics.Win
{
    /// <summary>
    /// A specialized <see cref="EditorWithTextUIElementBase">editor element</see> that contains a <see cref="EditorWithTextBaseDropDownButtonUIElement">button element</see> for
    /// a dropdown portion.
    /// </summary>
    public class EditorWithComboUIElement : EditorWithTextAndDropDownUIElementBase
    {
        EditorWithCombo editorWithCombo;


        /// <summary>
        /// Initializes a new <see cref="EditorWithComboUIElement"/>
        /// </summary>
        /// <param name="parentElement">The parent element.</param>
        /// <param name="owner">The object that owns the element</param>
        /// <param name="editor">The associated editor</param>
        /// <param name="ownerContext">The context in which the element is being drawn</param>
        /// <param name="includeEditElements">Determines whether to include elements for text editing.</param>
        /// <param name="reserveSpaceForEditElements">Specifies whether to reserve space in the display area regardless of whether <paramref name="includeEditElements"/> is true.</param>
        /// <param name="drawOuterBorders">Determines whether to draw outer borders</param>
        /// <param name="isToolTip">Determines whether the element is in a tooltip.</param>
        public EditorWithComboUIElement(UIElement parentElement,
            EmbeddableEditorOwnerBase owner,
            EditorWithCombo editor,
            object ownerContext,
            bool includeEditElements,
            bool reserveSpaceForEditElements,
            bool drawOuterBorders,
            bool isToolTip)
            : base(parentElement,
                    owner,
                    editor,
                    ownerContext,
                    includeEditElements,
                    reserveSpaceForEditElements,
                    drawOuterBorders,
                    isToolTip)
        {
            // Keeps a typed reference so button style, alignment and display rules can be read
            // without casting on every access.
            this.editorWithCombo = editor;
        }

        /// <summary>
        /// Initializes the element.
        /// </summary>
        /// <param name="owner">The object that owns the element</param>
        /// <param name="editor">The associated editor</param>
        /// <param name="ownerContext">The context in which the element is being drawn</param>
        /// <param name="includeEditElements">Determines whether to include elements for text editing.</param>
        /// <param name="reserveSpaceForEditElements">Specifies whether to reserve space in the display area regardless of whether <paramref name="includeEditElements"/> is true.</param>
        /// <param name="drawOuterBorders">Determines whether to draw outer borders</param>
        /// <param name="isToolTip">Determines whether the element is in a tooltip.</param>
        public override void Initialize(EmbeddableEditorOwnerBase owner,
                                        EmbeddableEditorBase editor,
                                        object ownerContext,
                                        bool includeEditElements,
                                        bool reserveSpaceForEditElements,
                                        bool drawOuterBorders,
                                        bool isToolTip)
        {

            base.Initialize(owner,
                            editor,
                            ownerContext,
                            includeEditElements,
                            reserveSpaceForEditElements,
                            drawOuterBorders,
                            isToolTip);

            // Refreshes the typed editor reference when the element is reinitialized for reuse, so
            // the display style and alignment read below follow the new editor; a
            // non-EditorWithCombo editor throws here.
            this.editorWithCombo = (EditorWithCombo)editor;			
        }

        /// <summary>
        /// Creates a new <see cref="EditorWithTextBaseDropDownButtonUIElement"/>
        /// </summary>
        /// <param name="oldElements">The list of old elements that can be reused</param>
        /// <returns>An initialized button element</returns>
        protected override EditorWithTextBaseDropDownButtonUIElement CreateDropDownButton(UIElementsCollection oldElements)
        {
            // Reuses a button of this exact type from the old elements when one exists, so
            // repeated layout passes keep the same button instead of allocating a new one each
            // time.
            EditorWithComboDropDownButtonUIElement button = (EditorWithComboDropDownButtonUIElement)UIElement.ExtractExistingElement((ArrayList)oldElements, typeof(EditorWithComboDropDownButtonUIElement), true);

            // No reusable button was found in the old elements, so a fresh one is created with
            // this element as its parent.
            if (button == null)
                button = new EditorWithComboDropDownButtonUIElement(this);

            return button;
        }

        /// <summary>
        /// Indicates alignment of the dropdown button element within this element.
        /// </summary>
        protected internal override ButtonAlignment ButtonAlignment
        {
            // Alignment is taken from the editor on each read, so a change on the editor shows at
            // the next layout.
            get { return this.editorWithCombo.ButtonAlignment; }
        }

        /// <summary>
        /// Applies the default button appearance to the specified <see cref="AppearanceData"/>
        /// </summary>
        /// <param name="appData">The appearance data to modify</param>
        /// <param name="requestedProps">The formatting properties that need to be resolved</param>
        protected override void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // Delegates to the editor type's static defaults so every combo element resolves the
            // same button appearance.
            EditorWithCombo.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
        }

        /// <summary>
        /// Determines if the element should have an associated dropdown button.
        /// </summary>
        protected override bool IncludeDropDownButton
        {
            get
            {
                // Order matters: an explicit Never or Always display style decides first, before
                // the owner's draw-as-active state or hot tracking is consulted.
                if (this.editorWithCombo.ButtonDisplayStyle == ButtonDisplayStyle.Never)
                    return false;

                if (this.editorWithCombo.ButtonDisplayStyle == ButtonDisplayStyle.Always)
                    return true;

                // Only a Default result from the owner falls through to the hot-tracking check; an
                // explicit True or False settles visibility on its own.
                DefaultableBoolean drawAsActive = this.Owner.DrawAsActive(this.OwnerContext);

                if (drawAsActive == DefaultableBoolean.True)
                    return true;

                if (drawAsActive == DefaultableBoolean.False)
                    return false;

                // With hot tracking off, a Default draw-as-active state always hides the button,
                // even while the mouse is over the element or it is in edit mode.
                bool isHotTrackingEnabled = this.Owner.IsHotTrackingEnabled(this.OwnerContext);

                if (isHotTrackingEnabled == false)
                    return false;

                // With hot tracking on, the button appears only while the mouse is over the
                // element or while it is in edit mode.
                if (!(this.IsMouseOver == true || this.IsInEditMode == true))
                    return false;

                return true;
            }
        }
    }

}
