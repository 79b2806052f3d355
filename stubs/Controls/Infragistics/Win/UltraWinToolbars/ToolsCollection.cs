// Stand-in for the absent part of the controls library: the tool instances of a toolbar, menu, ribbon group or shared props.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The tool instances of an owner. <see cref="AddTool"/> adds a new instance of the manager's
	/// root tool with the key; the instance shares that tool's <see cref="ToolBase.SharedProps"/>.
	/// </summary>
	[Serializable]
	public class ToolsCollection : ToolsCollectionBase
	{
		[NonSerialized]
		private NewToolPlaceHolderTool newToolPlaceHolder;

		internal ToolsCollection( IToolsCollectionOwner owner ) : base( owner )
		{
		}

		protected ToolsCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		/// <summary>Adds an instance of the root tool with the key and returns it.</summary>
		public ToolBase AddTool( string key )
		{
			return this.AddToolHelper( key, -1 );
		}

		/// <summary>Inserts an instance of the root tool with the key at the index and returns it.</summary>
		public ToolBase InsertTool( int index, string key )
		{
			return this.AddToolHelper( key, index );
		}

		/// <summary>Adds the tools (each is an instance of the root tool with its key).</summary>
		public void AddRange( ToolBase[] tools )
		{
			foreach ( ToolBase tool in tools )
				this.InsertToolHelper( -1, tool, true );
		}

		/// <summary>The placeholder shown at design time for a new tool (null when none).</summary>
		internal NewToolPlaceHolderTool NewToolPlaceHolder
		{
			get { return this.newToolPlaceHolder; }
		}

		/// <summary>Inserts a copy of the tool while the ribbon is customized.</summary>
		internal ToolBase InsertToolForRibbonCustomization( int index, ToolBase tool, bool cloneNewInstance, List<string> excludedToolKeys )
		{
			return this.InsertToolHelper( index, tool.Clone( cloneNewInstance ), false );
		}

		internal bool HasTools
		{
			get { return this.Count > 0; }
		}
	}
}
