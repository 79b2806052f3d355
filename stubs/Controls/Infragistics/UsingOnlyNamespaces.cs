// Stand-in for the absent part of the controls library: namespaces that the library's files name only in using lines; no type of theirs is used, so none is written.
namespace Infragistics.AppStyling.Tools.Win
{
}

namespace Infragistics.Design
{
}

namespace Infragistics.Shared.Collections
{
}

namespace Infragistics.Win.AppStyling.Definitions.Collections
{
}

namespace Infragistics.Win.BestFit
{
}

namespace Infragistics.Win.Drawing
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

namespace Infragistics.Win.UIElementDrawFilters
{
}

namespace Infragistics.Win.UIElementDrivers
{
}

namespace Infragistics.Win.UltraWinDataSource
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

namespace Infragistics.Win.ValueEditors
{
}

namespace Infragistics.Win.ValueLists
{
}
