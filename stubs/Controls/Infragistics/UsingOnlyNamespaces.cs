// Stand-in for the absent part of the controls library: namespaces that the toolbars files name only in using lines; no type of theirs is used, so none is written.
namespace Infragistics.Design
{
}

namespace Infragistics.Shared.Collections
{
}

namespace Infragistics.Win.AppStyling.Definitions.Collections
{
}

namespace Infragistics.Win.Helpers
{
}

namespace Infragistics.Win.Printing
{
}

namespace Infragistics.Win.UIAutomation
{
}

namespace Infragistics.Win.UltraWinManager
{
}

namespace Infragistics.Win.UltraWinToolTip
{
}

namespace Infragistics.Win.UltraWinToolbars.Logging
{
}

namespace Infragistics.Win.UltraWinToolbars.RibbonLayouts
{
}
