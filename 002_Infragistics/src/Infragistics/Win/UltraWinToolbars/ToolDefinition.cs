/*
 * Holds one tool definition that does not change after construction: a provider, a Guid id, a
 * customizer display name, a base for instance names and a custom flag, all set once by the
 * internal constructor and read back through read-only internal properties.
 */
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolDefinition Class (internal)

	/// <summary>
	/// Class that defines a unique type of ToolBase.
	/// Each instance is unique in ToolID and Type.
	/// </summary>
	internal class ToolDefinition
	{
		#region Member Vars
		private Guid toolID;
		private bool isCustom;
		private IToolProvider toolProvider;

		/// <summary>
		/// The empty-string initializers are always replaced by the constructor, so these fields
		/// hold whatever the caller passed, including null.
		/// </summary>
		private string customizerDisplayName = string.Empty;
		private string instanceNameBase = string.Empty;

		#endregion //Member Vars

		#region Constructors

		internal ToolDefinition(IToolProvider toolProvider, Guid toolID, string customizerDisplayName, string instanceNameBase, bool isCustom)
		{
			this.toolProvider = toolProvider;
			this.toolID = toolID;
			this.customizerDisplayName = customizerDisplayName;
			this.instanceNameBase = instanceNameBase;
			this.isCustom = isCustom;
		}
		#endregion Constructors

		/// <summary>
		/// Formatting the definition as text yields the customizer display name rather than the
		/// type name.
		/// </summary>
		public override string ToString()
		{
			return this.customizerDisplayName;
		}
		#region Properties

		#region InstanceNameBase

		internal string InstanceNameBase
		{
			get	{ return this.instanceNameBase; }
		}

		#endregion //InstanceNameBase

		#region IsCustom

		internal bool IsCustom
		{
			get { return this.isCustom; }
		}

		#endregion //IsCustom

		#region ToolID

		internal Guid ToolID
		{
			get { return this.toolID; }
		}

		#endregion //ToolID

		#region ToolProvider

		internal IToolProvider ToolProvider
		{
			get { return this.toolProvider; }
		}

		#endregion //ToolProvider

		#endregion //Properties
	}
	#endregion //ToolDefinition Class
}
