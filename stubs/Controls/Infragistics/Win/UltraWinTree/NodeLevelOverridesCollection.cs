// Stand-in for the absent part of the controls library: the node settings of each level of the tree.
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The <see cref="Override"/> of each level of the tree, made on first use.</summary>
	public class NodeLevelOverridesCollection : SubObjectBase
	{
		private readonly List<Override> overrides = new List<Override>();

		/// <summary>The settings of the level (0 for the root nodes).</summary>
		public Override this[int level]
		{
			get
			{
				while (this.overrides.Count <= level)
				{
					Override levelOverride = new Override();
					levelOverride.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.overrides.Add(levelOverride);
				}
				return this.overrides[level];
			}
		}

		/// <summary>Whether the level's settings have been made.</summary>
		internal bool Has(int level)
		{
			return level >= 0 && level < this.overrides.Count;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}
	}
}
