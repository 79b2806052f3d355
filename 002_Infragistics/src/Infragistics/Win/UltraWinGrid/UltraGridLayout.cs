/*
 * Resolves how one grid element looks by filling an AppearanceData from several ranked sources,
 * while the context's UnresolvedProps flags track which properties are still missing.
 * ResolveAppearance first checks element states such as preview, edit, active, selected, fixed,
 * formula error and group-by. For the first state that holds, it merges that state's appearance
 * and stops. Otherwise it merges the element type's appearances, then the layout's Default
 * appearance, then fixed defaults for colors, alignment, trimming and gradient. Every merge runs
 * through MergeOverrideAppearances or MergeLayoutAppearances, which place style-role lookups
 * around the control's own appearances in the order that ResolutionOrder gives. The rest of the
 * class rewires child objects after deserialization and releases cached editors.
 */
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridLayout
    {
        /// <summary>
        /// A flag set in context.UnresolvedProps marks a property still missing from appData. Each
        /// merge and default below fills some properties and clears their flags, and the flags left
        /// on return tell the caller what is still open. The state checks are ranked. An element
        /// that is both in edit and selected, for example, gets only the EditCell appearance,
        /// because the edit check returns first.
        /// </summary>
        internal void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext context)
        {
            if (context.IsRowPreview)
            {
                // A row preview takes only the RowPreview appearance in the Normal state. None of
                // the fixed defaults at the end of the method run for this or any other early
                // return, so any flag these merges leave set stays set for the caller.
                MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.RowPreview, RoleState.Normal);
                return;
            }

            if (context.IsInEdit)
            {
                MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.EditCell, RoleState.EditMode);
                return;
            }

            // An active cell that is also in the active row adds two more appearances after its
            // own ActiveCell one: the active-row cell appearance, then the active-row appearance.
            // The active-row appearance is looked up under the row role instead of context.Role.
            if (context.IsActiveCell)
            {
                MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.ActiveCell, RoleState.Active);
                if (context.IsActiveRow)
                {
                    MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.ActiveRowCellAppearance);
                    UIRole activeRowRole = StyleUtils.GetRole(this, StyleUtils.Role.Row);
                    MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.ActiveRow, activeRowRole, RoleState.Active);
                }
                return;
            }

            if (context.IsActiveRow)
            {
                // In the active row, card captions take only the ActiveCardCaption appearance.
                // Cells add ActiveRowCellAppearance before the row appearance. Every other type
                // gets just the active-row appearance under the row role.
                if (context.ObjectType == typeof(CardCaptionUIElement))
                {
                    MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.ActiveCardCaption, RoleState.Active);
                    return;
                }
                if (context.ObjectType == typeof(UltraGridCell))
                {
                    MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.ActiveRowCellAppearance);
                }
                UIRole rowRole = StyleUtils.GetRole(this, StyleUtils.Role.Row);
                MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.ActiveRow, rowRole, RoleState.Active);
                return;
            }

            if (context.IsSelected)
            {
                if (context.ObjectType == typeof(CardCaptionUIElement))
                {
                    MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.SelectedCardCaption, RoleState.Selected);
                }
                else
                {
                    if (context.ObjectType == typeof(UltraGridCell))
                    {
                        MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.SelectedCell, RoleState.Selected);
                    }
                    // Group-by rows keep their own role for the selected-row appearance. Every
                    // other selected type is styled under the row role.
                    UIRole selectedRole;
                    if (context.ObjectType != typeof(UltraGridGroupByRow))
                        selectedRole = StyleUtils.GetRole(this, StyleUtils.Role.Row);
                    else
                        selectedRole = context.Role;
                    MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.SelectedRow, selectedRole, RoleState.Selected);
                }
                // Because selectedPass is true, ResolveColors skips both the layout Default lookup
                // and the border. It only fills back and fore colors that are still missing and
                // whose preferred defaults are not empty.
                ResolveColors(ref appData, ref context, DefaultSelectedBackColorResolved, SystemColors.WindowFrame, DefaultSelectedForeColorResolved, true);
                return;
            }

            // The remaining state checks are exclusive in this order. An element that is both a
            // row selector and a fixed column, for example, gets only the RowSelector appearance.
            if (context.IsRowSelector)
            {
                MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.RowSelector, RoleState.Normal);
                return;
            }

            if (context.IsFixedHeader)
            {
                MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FixedHeaderAppearance, RoleState.FixedColumn);
                return;
            }

            if (context.IsFixedColumn)
            {
                MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FixedCellAppearance, RoleState.FixedColumn);
                return;
            }

            if (context.IsFormulaError)
            {
                MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FormulaErrorAppearance, RoleState.FormulaError);
                return;
            }

            if (context.IsGroupByColumnHeader)
            {
                MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.GroupByColumnHeader, RoleState.GroupByColumn);
                return;
            }

            if (context.IsGroupByColumn)
            {
                MergeOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.GroupByColumn, RoleState.GroupByColumn);
                return;
            }

            // From here on the element has no special state. Merges go through localContext, while
            // context.UnresolvedProps keeps the flags the caller asked for. resolvedProps collects
            // the flags each branch withholds from the layout Default merge, so they can be handed
            // back at the end.
            ResolveAppearanceContext localContext = context;
            AppearancePropFlags resolvedProps = 0;
            bool resolveBackground = true;

            if (context.ObjectType == typeof(CardCaptionUIElement))
            {
                // Card captions withhold their colors and background image. After the CardCaption
                // merge these flags are masked in localContext, so the layout Default appearance
                // below cannot fill them.
                MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.CardCaption, RoleState.Normal);
                localContext.UnresolvedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor);
                localContext.UnresolvedProps &= ~AppearancePropFlags.ImageBackground;
                resolvedProps |= AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground;
            }
            else if (context.ObjectType == typeof(CardAreaUIElement))
            {
                // Like the other branches, this merges through localContext, so flags this merge
                // resolves are cleared in the copy.
                MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.CardArea, RoleState.Normal);
                localContext.UnresolvedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled);
                resolvedProps |= AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled;
            }
            else if (context.ObjectType == typeof(HeaderBase))
            {
                // Headers withhold their colors and both background images in the same way, as do
                // rows, card areas and summary values.
                MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.Header, RoleState.Normal);
                localContext.UnresolvedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled);
                resolvedProps |= AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled;
            }
            else if (context.ObjectType == typeof(UltraGridCell))
            {
                // Cells first merge their own appearance and withhold only the background images.
                // Cell colors that are still missing can then come from the row merge below.
                MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.Cell, RoleState.Normal);
                localContext.UnresolvedProps &= ~(AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled);
                resolvedProps |= AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled;

                // When only the cell is wanted, it returns before the row and layout defaults,
                // after context.UnresolvedProps is rebuilt.
                if (context.IsCellOnly)
                {
                    // This hands withheld flags back early, in the same way as at the end of the
                    // method: a flag returns only if the caller had asked for it. Example: the
                    // caller asks for ForeColor and ImageBackground, and the Cell merge fills
                    // neither. localContext is left with ForeColor, and resolvedProps &
                    // context.UnresolvedProps adds ImageBackground, so the caller gets both back.
                    context.UnresolvedProps = localContext.UnresolvedProps | (resolvedProps & context.UnresolvedProps);
                    return;
                }

                // Cells then take the row appearance, or the alternate-row one, under the row
                // role. After that, the colors and background images are withheld too.
                UIRole cellRowRole = StyleUtils.GetRole(this, StyleUtils.Role.Row);
                if (context.IsAlternate)
                    MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.RowAlternate, cellRowRole, RoleState.AlternateItem);
                else
                    MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.Row, cellRowRole, RoleState.Normal);
                localContext.UnresolvedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled);
                resolvedProps |= AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled;
            }
            else if (context.ObjectType == typeof(UltraGridRow))
            {
                // Rows use context.Role here, not the row role that is looked up for cells.
                // Alternate rows take RowAlternate with the AlternateItem state.
                if (context.IsAlternate)
                    MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.RowAlternate, RoleState.AlternateItem);
                else
                    MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.Row, RoleState.Normal);
                localContext.UnresolvedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled);
                resolvedProps |= AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled;
            }
            else if (context.ObjectType == typeof(UltraGridLayout))
            {
                // For the layout itself, only the caption withholds anything. Any other layout
                // element clears resolveBackground, so the Default appearance can still fill its
                // background flags.
                if (context.IsCaption)
                {
                    MergeLayoutAppearances(ref appData, ref localContext, LayoutAppearanceIndex.Caption, context.Role, RoleState.Normal);
                    localContext.UnresolvedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor);
                    resolvedProps |= AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
                }
                else
                {
                    resolveBackground = false;
                }

                // Each message text merges its own appearance: the first comes from the layout's
                // appearances, the other two from the override's. If more than one message flag is
                // set, all of the matching appearances are merged.
                if (context.IsNoDataSourceMessageText)
                    MergeLayoutAppearances(ref appData, ref localContext, LayoutAppearanceIndex.NoDataSourceMessageAppearance, context.Role, RoleState.Normal);

                if (context.IsNoRowsInDataSourceMessageText)
                    MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.NoRowsInDataSourceMessageAppearance, context.Role, RoleState.Normal);

                if (context.IsNoVisibleRowsMessageText)
                    MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.NoVisibleRowsMessageAppearance, context.Role, RoleState.Normal);

                // Message texts that still have no trimming get an ellipsis here. This runs before
                // the plain Character trimming default near the end, which then finds the flag
                // cleared.
                if ((context.IsNoDataSourceMessageText || context.IsNoRowsInDataSourceMessageText || context.IsNoVisibleRowsMessageText)
                    && (localContext.UnresolvedProps & AppearancePropFlags.TextTrimming) != 0)
                {
                    appData.TextTrimming = TextTrimming.EllipsisCharacter;
                    localContext.UnresolvedProps &= ~AppearancePropFlags.TextTrimming;
                }
            }
            else if (context.ObjectType == typeof(SummaryFooterUIElement))
            {
                // Summary footers and their captions withhold only the background images, so their
                // colors can still come from the layout Default appearance.
                MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.SummaryFooterAppearance, RoleState.Normal);
                localContext.UnresolvedProps &= ~(AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled);
                resolvedProps |= AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled;
            }
            else if (context.ObjectType == typeof(SummaryFooterCaptionUIElement))
            {
                MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.SummaryFooterCaptionAppearance, RoleState.Normal);
                localContext.UnresolvedProps &= ~(AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled);
                resolvedProps |= AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled;
            }
            else if (context.ObjectType == typeof(SummaryValueUIElement))
            {
                MergeOverrideAppearances(ref appData, ref localContext, UltraGridOverride.OverrideAppearanceIndex.SummaryValueAppearance, RoleState.Normal);
                // Summary values default to ellipsis trimming before their colors and background
                // images are withheld.
                if ((localContext.UnresolvedProps & AppearancePropFlags.TextTrimming) != 0)
                {
                    appData.TextTrimming = TextTrimming.EllipsisCharacter;
                    localContext.UnresolvedProps &= ~AppearancePropFlags.TextTrimming;
                }
                localContext.UnresolvedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled);
                resolvedProps |= AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundDisabled;
            }

            // Unless resolveBackground was cleared above, the gradient style and second back color
            // are withheld along with the background images. This also applies to element types
            // that match no branch; for those, resolvedProps holds only these four flags.
            if (resolveBackground)
            {
                resolvedProps |= AppearancePropFlags.ImageBackground | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackgroundDisabled;
                localContext.UnresolvedProps &= ~resolvedProps;
            }

            if (!context.IsAlternate)
            {
                // Alternate rows and cells skip the layout Default appearance. The role lookup
                // also overwrites localContext.ResolutionOrder, so this merge follows the control
                // area role's order instead of the caller's.
                UIRole controlAreaRole = StyleUtils.GetRole(this, StyleUtils.GetControlAreaRole(this), out localContext.ResolutionOrder);
                MergeLayoutAppearances(ref appData, ref localContext, LayoutAppearanceIndex.Default, controlAreaRole, RoleState.Normal);
            }

            // Withheld flags go back to the caller only if the caller had asked for them. Example:
            // the caller asks for BackColor and TextHAlign, and resolvedProps holds BackColor,
            // ForeColor and the background flags. resolvedProps is cut down to BackColor. If the
            // Default merge filled TextHAlign and cleared its flag, the caller ends up with
            // BackColor alone.
            resolvedProps &= context.UnresolvedProps;
            context.UnresolvedProps = localContext.UnresolvedProps | resolvedProps;

            // The method returns here when nothing is open except withheld flags, or nothing at
            // all, so the defaults below run only when some other property is missing. In the
            // example above, BackColor & ~resolvedProps is zero, so the method returns with
            // BackColor still flagged.
            if ((context.UnresolvedProps & ~resolvedProps) == 0)
                return;

            // When ResolveDefaultColors is false, every fixed default below is skipped, not only
            // the colors.
            if (!context.ResolveDefaultColors)
                return;

            // Rows and cells get no color defaults here. Alternate ones also return before the
            // alignment and other defaults, leaving those flags open.
            if (context.ObjectType == typeof(UltraGridRow) || context.ObjectType == typeof(UltraGridCell))
            {
                if (context.IsAlternate)
                    return;
            }
            else
            {
                // Other element types pick a back and fore color by type, while the border always
                // uses the window frame color.
                Color borderColor = SystemColors.WindowFrame;
                Color backColor;
                Color foreColor;

                if (context.ObjectType == typeof(CardAreaUIElement) || context.ObjectType == typeof(UltraGridLayout) || context.ObjectType == typeof(SummaryFooterUIElement))
                {
                    // Print layouts use white and black instead of system colors for card areas,
                    // the layout and summary footers.
                    if (IsPrintLayout)
                    {
                        backColor = Color.White;
                        foreColor = Color.Black;
                    }
                    else
                    {
                        backColor = SystemColors.Control;
                        foreColor = SystemColors.ControlText;
                    }
                }
                else if (context.ObjectType == typeof(SummaryValueUIElement))
                {
                    // Summary values use the window color darkened by SUMMARY_FOOTER_SHADE_AMOUNT.
                    backColor = DarkenColor(SystemColors.Window, SUMMARY_FOOTER_SHADE_AMOUNT);
                    foreColor = SystemColors.WindowText;
                }
                else if (context.ObjectType == typeof(CardCaptionUIElement))
                {
                    backColor = SystemColors.InactiveCaption;
                    foreColor = SystemColors.InactiveCaptionText;
                }
                else
                {
                    backColor = SystemColors.Control;
                    foreColor = SystemColors.ControlText;
                }

                ResolveColors(ref appData, ref context, backColor, borderColor, foreColor, false);
            }

            // Each default below fires only when its flag is still set and appData has not set the
            // property. The flag is then flipped with ^=, which clears it because the condition
            // has proved it set. Alpha is also left alone unless it is still zero; in that case it
            // becomes fully opaque at 255.
            if ((context.UnresolvedProps & AppearancePropFlags.AlphaLevel) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel) && appData.AlphaLevel == 0)
            {
                appData.AlphaLevel = 255;
                context.UnresolvedProps ^= AppearancePropFlags.AlphaLevel;
            }

            if ((context.UnresolvedProps & AppearancePropFlags.ImageHAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
            {
                appData.ImageHAlign = HAlign.Left;
                context.UnresolvedProps ^= AppearancePropFlags.ImageHAlign;
            }

            if ((context.UnresolvedProps & AppearancePropFlags.ImageVAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
            {
                appData.ImageVAlign = VAlign.Middle;
                context.UnresolvedProps ^= AppearancePropFlags.ImageVAlign;
            }

            // Order matters here. Card captions are checked before IsCard, so a card's caption is
            // centered while other card text is left aligned. Captions and headers are centered,
            // and everything else is left aligned.
            if ((context.UnresolvedProps & AppearancePropFlags.TextHAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                if (context.ObjectType == typeof(CardCaptionUIElement))
                    appData.TextHAlign = HAlign.Center;
                else if (context.IsCard)
                    appData.TextHAlign = HAlign.Left;
                else if (context.IsCaption || context.ObjectType == typeof(HeaderBase))
                    appData.TextHAlign = HAlign.Center;
                else
                    appData.TextHAlign = HAlign.Left;
                context.UnresolvedProps ^= AppearancePropFlags.TextHAlign;
            }

            if ((context.UnresolvedProps & AppearancePropFlags.TextVAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {
                // Captions and headers are centered vertically; everything else is aligned to the
                // top.
                if (context.IsCaption || context.ObjectType == typeof(HeaderBase))
                    appData.TextVAlign = VAlign.Middle;
                else
                    appData.TextVAlign = VAlign.Top;
                context.UnresolvedProps ^= AppearancePropFlags.TextVAlign;
            }

            if ((context.UnresolvedProps & AppearancePropFlags.ImageBackgroundStyle) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundStyle))
            {
                appData.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
                context.UnresolvedProps ^= AppearancePropFlags.ImageBackgroundStyle;
            }

            // Message texts and summary values reach this point with the flag already cleared, so
            // they keep their ellipsis.
            if ((context.UnresolvedProps & AppearancePropFlags.TextTrimming) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextTrimming))
            {
                appData.TextTrimming = TextTrimming.Character;
                context.UnresolvedProps ^= AppearancePropFlags.TextTrimming;
            }

            if ((context.UnresolvedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appData.BackGradientStyle = GradientStyle.None;
                context.UnresolvedProps ^= AppearancePropFlags.BackGradientStyle;
            }

            // The cursor only comes from an UltraCombo's own appearance, and only when that
            // appearance has set one. Otherwise the flag stays open for the caller.
            if ((context.UnresolvedProps & AppearancePropFlags.Cursor) != 0)
            {
                UltraCombo combo = grid as UltraCombo;
                if (combo != null && combo.HasAppearance && combo.Appearance.Data.HasPropertyBeenSet(AppearancePropFlags.Cursor))
                {
                    appData.Cursor = combo.Appearance.Data.Cursor;
                    context.UnresolvedProps ^= AppearancePropFlags.Cursor;
                }
            }
        }

        /// <summary>
        /// Fills the back, border and fore colors that are still flagged and not yet set in
        /// appData. On a normal pass, fore and border colors are first looked for in the layout
        /// Default appearance, and the preference colors fill the rest. Empty preferences are
        /// skipped in the first back and fore steps.
        /// </summary>
        internal void ResolveColors(ref AppearanceData appData, ref ResolveAppearanceContext context, Color preferenceBack, Color preferenceBorder, Color preferenceFore, bool selectedPass)
        {
            bool resolveBack = (context.UnresolvedProps & AppearancePropFlags.BackColor) != 0
                               && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor);
            bool resolveBorder = (context.UnresolvedProps & AppearancePropFlags.BorderColor) != 0
                                 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor);
            bool resolveFore = (context.UnresolvedProps & AppearancePropFlags.ForeColor) != 0
                               && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor);

            // The separate context holds only the ForeColor flag, so the Default merge cannot fill
            // anything else. Its flags are discarded afterwards, and resolveFore is recomputed
            // from appData.
            if (resolveFore && !selectedPass)
            {
                ResolveAppearanceContext foreContext = context;
                foreContext.UnresolvedProps = AppearancePropFlags.ForeColor;
                UIRole foreRole = StyleUtils.GetRole(this, StyleUtils.GetControlAreaRole(this));
                MergeLayoutAppearances(ref appData, ref foreContext, LayoutAppearanceIndex.Default, foreRole, RoleState.Normal);
                resolveFore = !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor);
            }

            // The border color gets the same single-flag lookup in the layout Default appearance.
            if (resolveBorder && !selectedPass)
            {
                ResolveAppearanceContext borderContext = context;
                borderContext.UnresolvedProps = AppearancePropFlags.BorderColor;
                UIRole borderRole = StyleUtils.GetRole(this, StyleUtils.GetControlAreaRole(this));
                MergeLayoutAppearances(ref appData, ref borderContext, LayoutAppearanceIndex.Default, borderRole, RoleState.Normal);
                resolveBorder = !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor);
            }

            // When preferenceBack or preferenceFore was applied here, its flag has already been
            // cleared. The resolveBack and resolveFore steps below then set the same color again
            // and leave the flag cleared.
            if (resolveBack && !preferenceBack.IsEmpty)
            {
                appData.BackColor = preferenceBack;
                context.UnresolvedProps ^= AppearancePropFlags.BackColor;
            }

            if (resolveFore && !preferenceFore.IsEmpty)
            {
                appData.ForeColor = preferenceFore;
                context.UnresolvedProps ^= AppearancePropFlags.ForeColor;
            }

            // The selected pass never sets a border. A normal pass with no border to fill also
            // ends here, after the back and fore steps above.
            if (selectedPass || !resolveBorder)
                return;

            appData.BorderColor = preferenceBorder;
            context.UnresolvedProps ^= AppearancePropFlags.BorderColor;

            // The &= ~ form clears the flag whether or not the step above already flipped it,
            // which ^= could not do safely. When preferenceBack is empty, this is the only place
            // BackColor is assigned, and the method returns before the fore step.
            if (resolveBack)
            {
                appData.BackColor = preferenceBack;
                context.UnresolvedProps &= ~AppearancePropFlags.BackColor;
                return;
            }

            // This is reached only when no back color was needed. Fore is set again the same way,
            // even when preferenceFore is empty.
            if (resolveFore)
            {
                appData.ForeColor = preferenceFore;
                context.UnresolvedProps &= ~AppearancePropFlags.ForeColor;
            }
        }

        /// <summary>
        /// Merges the external appearance for the index first, then the override object's own
        /// appearance if one is allocated. Both update the same flags. With no override object, or
        /// no allocated appearance, only the external source is used.
        /// </summary>
        internal void MergeOverrideAppearances(ref AppearanceData appData, ref ResolveAppearanceContext context, UltraGridOverride.OverrideAppearanceIndex index)
        {
            MergeExternalAppearance(ref appData, ref context.UnresolvedProps, index);
            if (overrideObj != null)
            {
                AppearanceBase appearance = overrideObj.GetAppearanceIfAllocated(index);
                if (appearance != null)
                    appearance.MergeData(ref appData, ref context.UnresolvedProps);
            }
        }

        /// <summary>
        /// Uses the same two sources in the same order, but on a bare flags value instead of a
        /// context.
        /// </summary>
        internal void MergeOverrideAppearances(ref AppearanceData appData, ref AppearancePropFlags flags, UltraGridOverride.OverrideAppearanceIndex index)
        {
            MergeExternalAppearance(ref appData, ref flags, index);
            if (overrideObj != null)
            {
                AppearanceBase appearance = overrideObj.GetAppearanceIfAllocated(index);
                if (appearance != null)
                    appearance.MergeData(ref appData, ref flags);
            }
        }

        /// <summary>
        /// Uses the element's own context.Role as the style role.
        /// </summary>
        internal void MergeOverrideAppearances(ref AppearanceData appData, ref ResolveAppearanceContext context, UltraGridOverride.OverrideAppearanceIndex index, RoleState roleState)
        {
            MergeOverrideAppearances(ref appData, ref context, index, context.Role, roleState);
        }

        /// <summary>
        /// ResolutionOrder chooses which of three steps run, always in this order: the style role's
        /// appearance before, the control's own appearances, then the style role's appearance
        /// after. Both style steps make the same call, so the order only decides whether styles
        /// come before or after the control's settings.
        /// </summary>
        internal void MergeOverrideAppearances(ref AppearanceData appData, ref ResolveAppearanceContext context, UltraGridOverride.OverrideAppearanceIndex index, UIRole role, RoleState roleState)
        {
            if (context.ResolutionOrder.UseStyleBefore)
                StyleUtils.ResolveAppearance(role, roleState, ref appData, ref context);

            if (context.ResolutionOrder.UseControlInfo)
                MergeOverrideAppearances(ref appData, ref context, index);

            if (context.ResolutionOrder.UseStyleAfter)
                StyleUtils.ResolveAppearance(role, roleState, ref appData, ref context);
        }

        /// <summary>
        /// Returns false when there is no override object.
        /// </summary>
        internal bool HasOverrideAppearance(UltraGridOverride.OverrideAppearanceIndex index)
        {
            if (overrideObj != null)
                return overrideObj.HasAppearance(index);
            return false;
        }

        /// <summary>
        /// Takes the layout's own appearance at the index only when it is allocated. Otherwise
        /// appData and flags are left unchanged.
        /// </summary>
        internal void MergeLayoutAppearances(ref AppearanceData appData, ref AppearancePropFlags flags, LayoutAppearanceIndex index)
        {
            AppearanceBase appearance = GetAppearanceIfAllocated(index);
            if (appearance != null)
                appearance.MergeData(ref appData, ref flags);
        }

        /// <summary>
        /// Looks up the role for the enum value together with its resolution order, and merges in
        /// that order.
        /// </summary>
        internal void MergeLayoutAppearances(ref AppearanceData appData, ref AppearancePropFlags flags, LayoutAppearanceIndex index, StyleUtils.Role eRole, RoleState roleState)
        {
            ResolutionOrderInfo resOrderInfo;
            UIRole role = StyleUtils.GetRole(this, eRole, out resOrderInfo);
            MergeLayoutAppearances(ref appData, ref flags, index, role, resOrderInfo, roleState);
        }

        /// <summary>
        /// Applies the same before, control and after ordering as the override form, driven by the
        /// given resolution order.
        /// </summary>
        internal void MergeLayoutAppearances(ref AppearanceData appData, ref AppearancePropFlags flags, LayoutAppearanceIndex index, UIRole role, ResolutionOrderInfo resOrderInfo, RoleState roleState)
        {
            if (resOrderInfo.UseStyleBefore)
                StyleUtils.ResolveAppearance(role, roleState, ref appData, ref flags);

            if (resOrderInfo.UseControlInfo)
                MergeLayoutAppearances(ref appData, ref flags, index);

            if (resOrderInfo.UseStyleAfter)
                StyleUtils.ResolveAppearance(role, roleState, ref appData, ref flags);
        }

        /// <summary>
        /// In the context form, the order comes from context.ResolutionOrder. ResolveAppearance
        /// sets that value just before its Default merge.
        /// </summary>
        internal void MergeLayoutAppearances(ref AppearanceData appData, ref ResolveAppearanceContext context, LayoutAppearanceIndex index, UIRole role, RoleState roleState)
        {
            MergeLayoutAppearances(ref appData, ref context.UnresolvedProps, index, role, context.ResolutionOrder, roleState);
        }

        /// <summary>
        /// The parameterless form treats the call as coming from EndInit.
        /// </summary>
        internal void OnDeserializationComplete()
        {
            OnDeserializationComplete(true);
        }

        /// <summary>
        /// Marks the synchronized column lists dirty and sets up the appearance holders first. It
        /// then hands the appearances collection, or this layout, to each child object that exists,
        /// skipping null children. The calledFromEndInit flag is passed only to the loaded bands
        /// and the bands.
        /// </summary>
        internal void OnDeserializationComplete(bool calledFromEndInit)
        {
            SynchronizedColListsDirty = true;
            InitAppearanceHolders();

            if (valuelists != null)
                valuelists.InitAppearances(appearances);

            if (colScrollRegions != null)
                colScrollRegions.InitLayout(this);

            if (rowScrollRegions != null)
                rowScrollRegions.InitLayout(this);

            if (loadedBands != null)
                loadedBands.InitLayout(this, calledFromEndInit);

            if (bands != null)
                bands.InitLayout(this, calledFromEndInit);

            if (scrollbarLook != null)
                scrollbarLook.InitializeAppearances(Appearances);

            if (emptyRowSettings != null)
                emptyRowSettings.OnDeserializationComplete(this);
        }

        /// <summary>
        /// Releases each cached editor and the image renderer, setting every field to null so a
        /// repeated call skips it.
        /// </summary>
        private void DisposeCachedEditors()
        {
            if (editorWithMask != null)
            {
                // The mask editor's event handlers are removed before it is disposed. Removing a
                // newly built delegate works because delegates to the same method on the same
                // target compare equal.
                editorWithMask.InvalidChar -= new EditorWithMask.InvalidCharEventHandler(OnMaskEditControlInvalidChar);
                editorWithMask.InvalidOperation -= new EditorWithMask.InvalidOperationEventHandler(OnMaskEditControlInvalidOperation);
                editorWithMask.Dispose();
                editorWithMask = null;
            }

            if (editorWithText != null)
            {
                editorWithText.Dispose();
                editorWithText = null;
            }

            if (colorPickerEditor != null)
            {
                colorPickerEditor.Dispose();
                colorPickerEditor = null;
            }

            if (checkEditor != null)
            {
                checkEditor.Dispose();
                checkEditor = null;
            }

            if (checkEditorTriState != null)
            {
                checkEditorTriState.Dispose();
                checkEditorTriState = null;
            }

            if (dateTimeEditor != null)
            {
                dateTimeEditor.Dispose();
                dateTimeEditor = null;
            }

            if (imageRenderer != null)
            {
                imageRenderer.Dispose();
                imageRenderer = null;
            }

            // Once the shared editors above are released, every column in every band of
            // sortedBands has its default editor marked dirty. The filter operator editor is
            // released after that.
            if (sortedBands != null)
            {
                foreach (UltraGridBand band in sortedBands)
                {
                    foreach (UltraGridColumn column in band.Columns)
                        column.DirtyDefaultEditor();
                }
            }

            if (filterOperatorEditor_WithOperand != null)
            {
                filterOperatorEditor_WithOperand.Dispose();
                filterOperatorEditor_WithOperand = null;
            }
        }
    }
}
