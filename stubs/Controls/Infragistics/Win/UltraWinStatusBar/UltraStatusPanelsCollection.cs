// Stand-in for the absent part of the controls library: the panels of a status bar.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// The ordered panels of an <see cref="UltraStatusBar"/>, found by index or by key (keys are
	/// compared without case; a second panel with the same non-empty key is refused).
	/// </summary>
	public class UltraStatusPanelsCollection : IEnumerable
	{
		private readonly UltraStatusBar owner;
		private readonly List<UltraStatusPanel> panels = new List<UltraStatusPanel>();

		internal UltraStatusPanelsCollection(UltraStatusBar owner)
		{
			this.owner = owner;
		}

		/// <summary>Whether the status bar that owns the collection is disposed.</summary>
		public bool Disposed
		{
			get { return this.owner.IsDisposed; }
		}

		public int Count
		{
			get { return this.panels.Count; }
		}

		public UltraStatusPanel this[int index]
		{
			get { return this.panels[index]; }
		}

		/// <summary>The panel with the key; throws <see cref="KeyNotFoundException"/> when none has it.</summary>
		public UltraStatusPanel this[string key]
		{
			get
			{
				int index = this.IndexOf(key);
				if (index < 0)
					throw new KeyNotFoundException("No status panel has the key '" + key + "'.");
				return this.panels[index];
			}
		}

		private bool Exists(string key)
		{
			return this.IndexOf(key) >= 0;
		}

		private int IndexOf(string key)
		{
			if (string.IsNullOrEmpty(key))
				return -1;
			for (int i = 0; i < this.panels.Count; i++)
			{
				if (string.Equals(this.panels[i].Key, key, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}

		public UltraStatusPanel Add(UltraStatusPanel panel)
		{
			if (panel == null)
				throw new ArgumentNullException("panel");
			if (this.panels.Contains(panel))
				throw new ArgumentException("The panel is in the collection already.", "panel");
			if (this.Exists(panel.Key))
				throw new ArgumentException("A status panel with the key '" + panel.Key + "' exists already.", "panel");
			this.panels.Add(panel);
			panel.Attach(this.owner);
			return panel;
		}

		public void AddRange(UltraStatusPanel[] panels)
		{
			if (panels == null)
				throw new ArgumentNullException("panels");
			foreach (UltraStatusPanel panel in panels)
				this.Add(panel);
		}

		public IEnumerator GetEnumerator()
		{
			return this.panels.GetEnumerator();
		}
	}
}
