// Stand-in for the absent part of the controls library: the tabs of a tab control.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The ordered tabs of an <see cref="UltraTabControl"/>, found by index or key (keys are
	/// compared without case; a second tab with the same non-empty key is refused).
	/// </summary>
	public class UltraTabsCollection : IEnumerable
	{
		private readonly UltraTabControl owner;
		private readonly List<UltraTab> tabs = new List<UltraTab>();

		internal UltraTabsCollection(UltraTabControl owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return this.tabs.Count; }
		}

		public UltraTab this[int index]
		{
			get { return this.tabs[index]; }
		}

		/// <summary>The tab with the key; throws <see cref="KeyNotFoundException"/> when none has it.</summary>
		public UltraTab this[string key]
		{
			get
			{
				int index = this.IndexOf(key);
				if (index < 0)
					throw new KeyNotFoundException("No tab has the key '" + key + "'.");
				return this.tabs[index];
			}
		}

		private bool Exists(string key)
		{
			return this.IndexOf(key) >= 0;
		}

		/// <summary>The index of the tab with the key (-1 when none has it).</summary>
		public int IndexOf(string key)
		{
			if (string.IsNullOrEmpty(key))
				return -1;
			return this.tabs.FindIndex(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase));
		}

		public UltraTab Add(UltraTab tab)
		{
			if (tab == null)
				throw new ArgumentNullException("tab");
			if (this.tabs.Contains(tab) || tab.TabControl != null)
				throw new ArgumentException("The tab is in a tab control already.", "tab");
			if (this.Exists(tab.Key))
				throw new ArgumentException("A tab with the key '" + tab.Key + "' exists already.", "tab");
			this.tabs.Add(tab);
			tab.TabControl = this.owner;
			this.owner.OnTabAdded(tab);
			return tab;
		}

		/// <summary>Adds a new tab with the key and caption.</summary>
		public UltraTab Add(string key, string text)
		{
			UltraTab tab = new UltraTab();
			tab.Key = key;
			tab.Text = text;
			return this.Add(tab);
		}

		public void AddRange(UltraTab[] tabs)
		{
			if (tabs == null)
				throw new ArgumentNullException("tabs");
			foreach (UltraTab tab in tabs)
				this.Add(tab);
		}

		public void Remove(UltraTab tab)
		{
			if (tab == null || !this.tabs.Remove(tab))
				return;
			tab.TabControl = null;
			this.owner.OnTabRemoved(tab);
		}

		/// <summary>Removes every tab (the selection changes once, to none).</summary>
		public void Clear()
		{
			UltraTab[] removed = this.tabs.ToArray();
			this.tabs.Clear();
			foreach (UltraTab tab in removed)
			{
				tab.TabControl = null;
				this.owner.OnTabRemoved(tab);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return this.tabs.GetEnumerator();
		}
	}
}
