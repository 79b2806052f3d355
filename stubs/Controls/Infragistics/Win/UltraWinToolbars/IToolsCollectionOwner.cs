// Stand-in for the absent part of the controls library: the owner of a tools collection (manager, toolbar, menu, ribbon group, shared props).
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The object that owns a <see cref="ToolsCollectionBase"/> and decides its rules.</summary>
	public interface IToolsCollectionOwner
	{
		UltraToolbarsManager ToolbarsManager { get; }

		/// <summary>The owning object itself.</summary>
		object Object { get; }

		bool CollectionIsReadOnly( ToolsCollectionBase toolsCollection );

		AllowDuplicates AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection );

		bool AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection );

		/// <summary>Whether a tool added to the collection is replaced by a new instance of it.</summary>
		bool CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection );

		bool CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection );

		void OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection );

		void OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection );

		void OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection );
	}
}
