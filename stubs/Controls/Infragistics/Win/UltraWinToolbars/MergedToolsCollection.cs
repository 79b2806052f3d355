// Stand-in for the absent part of the controls library: the root tools that MDI children merged into the manager.
using System;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The tools merged into the manager from the toolbars of MDI child forms.</summary>
	[Serializable]
	public class MergedToolsCollection : ToolsCollectionBase
	{
		internal MergedToolsCollection( IToolsCollectionOwner owner ) : base( owner )
		{
		}

		protected MergedToolsCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
	}
}
