// Stand-in for the absent part of the controls library: shows the key tips of the ribbon's items and acts on the keys typed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Shows the key tips of the ribbon's items and acts on the keys typed. The ribbon is the
	/// first container; an item whose activation opens a container (a tab, a collapsed group, a
	/// menu) shows that container's key tips next, and Esc goes back one level.
	/// </summary>
	/// <remarks>
	/// Key tips set on the items are validated first: a value that equals another one, or that
	/// one of them starts with, can't be typed apart, so the later item gets a generated key tip
	/// instead. A generated key tip is the item's mnemonic, else the first letter of a word of its
	/// caption, else another letter of it, else the item's prefix with a running number, whichever
	/// is free first; the manager's AutoGenerateKeyTips turns the generation off.
	/// </remarks>
	internal class KeyTipManager : IDisposable
	{
		#region Private Vars

		/// <summary>The highest running number a generated key tip gets.</summary>
		private const int MaxGeneratedNumber = 99;

		private Ribbon ribbon;
		private UltraToolbarsManager toolbarsManager;

		private readonly List<IKeyTipContainer> containers = new List<IKeyTipContainer>();
		private readonly List<KeyTip> keyTips = new List<KeyTip>();
		private string currentKeyTipValue = string.Empty;

		private Timer showTimer;
		private bool isShowPending;
		private KeyTipForm form;

		#endregion Private Vars

		#region Constructor

		internal KeyTipManager(Ribbon ribbon, UltraToolbarsManager toolbarsManager)
		{
			this.ribbon = ribbon;
			this.toolbarsManager = toolbarsManager;
		}

		#endregion Constructor

		#region Properties

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager ?? this.ribbon.ToolbarsManager; }
		}

		/// <summary>Whether key tips show.</summary>
		internal bool IsActive
		{
			get { return this.containers.Count > 0; }
		}

		/// <summary>Whether key tips will show once the delay after Alt runs out.</summary>
		internal bool IsShowPending
		{
			get { return this.isShowPending; }
		}

		/// <summary>The plain stand-in shows no tooltip for a reserved key tip.</summary>
		internal bool DisplayingToolTip
		{
			get { return false; }
		}

		/// <summary>0 while the ribbon's own key tips show, one more for each container opened.</summary>
		internal int CurrentContainerLevel
		{
			get { return this.containers.Count - 1; }
		}

		/// <summary>The keys typed so far in the current container, upper case.</summary>
		internal string CurrentKeyTipValue
		{
			get { return this.currentKeyTipValue; }
		}

		/// <summary>The key tips of the current container, with the values they show.</summary>
		internal IList<KeyTip> KeyTips
		{
			get { return this.keyTips.AsReadOnly(); }
		}

		#endregion Properties

		#region Showing and hiding

		internal void ShowKeyTips()
		{
			this.CancelPendingShow();

			if (this.IsActive)
				return;

			this.ShowContainer(this.ribbon);
		}

		internal void ShowKeyTipsAfterDelay()
		{
			if (this.IsActive || this.isShowPending)
				return;

			if (this.showTimer == null)
			{
				this.showTimer = new Timer();
				this.showTimer.Tick += this.OnShowTimerTick;
			}

			this.showTimer.Interval = Math.Max(1, SystemInformation.MenuShowDelay);
			this.isShowPending = true;
			this.showTimer.Start();
		}

		/// <summary>
		/// A key typed before the delayed key tips showed: they show now and take the key.
		/// </summary>
		internal bool ProcessKeyDuringPendingShow(char keyChar)
		{
			if (!this.isShowPending)
				return false;

			this.ShowKeyTips();
			return this.ProcessKey(keyChar);
		}

		internal void HideKeyTips()
		{
			this.CancelPendingShow();
			this.containers.Clear();
			this.ClearKeyTips();
		}

		/// <summary>Hides the key tips if they show or are pending; true if they were.</summary>
		internal bool TryHideKeyTips()
		{
			if (!this.IsActive && !this.isShowPending)
				return false;

			this.HideKeyTips();
			return true;
		}

		/// <summary>Goes back to the key tips of the previous container; hides them at the ribbon's level.</summary>
		internal void ProcessEscKey()
		{
			if (!this.IsActive)
				return;

			IKeyTipContainer container = this.containers[this.containers.Count - 1];
			this.containers.RemoveAt(this.containers.Count - 1);
			container.Deactivate();

			if (this.containers.Count == 0)
			{
				this.ClearKeyTips();
				return;
			}

			this.BuildKeyTips(this.containers[this.containers.Count - 1], null);
			this.UpdateDisplay();
		}

		private void ShowContainer(IKeyTipContainer container)
		{
			List<KeyTip> parentKeyTips = container.ReuseParentKeyTips ? new List<KeyTip>(this.keyTips) : null;

			this.containers.Add(container);
			this.BuildKeyTips(container, parentKeyTips);
			this.UpdateDisplay();
		}

		private void CancelPendingShow()
		{
			this.isShowPending = false;

			if (this.showTimer != null)
				this.showTimer.Stop();
		}

		private void OnShowTimerTick(object sender, EventArgs e)
		{
			if (this.isShowPending)
				this.ShowKeyTips();
		}

		#endregion Showing and hiding

		#region Typing

		/// <summary>
		/// Takes a typed key: the key tips that don't start with the keys typed so far disappear,
		/// and the item whose key tip was typed in full is activated. A key that no key tip
		/// continues with is ignored.
		/// </summary>
		internal bool ProcessKey(char keyChar)
		{
			if (!this.IsActive)
				return false;

			string value = (this.currentKeyTipValue + keyChar).ToUpper(CultureInfo.CurrentCulture);

			// Every key tip of the level takes keys, shown or not: the plain ribbon draws no
			// elements, so its items can't report themselves visible.
			KeyTip match = null;
			bool anyStartsWith = false;
			foreach (KeyTip keyTip in this.keyTips)
			{
				if (keyTip.Value == null || !keyTip.Value.StartsWith(value, StringComparison.Ordinal))
					continue;

				anyStartsWith = true;
				if (keyTip.Value == value)
					match = keyTip;
			}

			if (!anyStartsWith)
				return true;

			this.currentKeyTipValue = value;

			if (match == null)
			{
				this.UpdateDisplay();
				return true;
			}

			if (match.Provider.IsEnabled)
				this.Activate(match.Provider);
			else
			{
				this.currentKeyTipValue = string.Empty;
				this.UpdateDisplay();
			}

			return true;
		}

		private void Activate(IKeyTipProvider provider)
		{
			IKeyTipContainer container = provider.GetContainer();

			// The tips of the current level go before the item acts, so an item that opens a
			// window or a menu isn't covered by them.
			this.ClearKeyTips();

			bool opened = provider.Activate();

			if (opened && container != null)
			{
				if (provider.DeactivateParentContainersOnActivate && this.containers.Count > 1)
					this.containers.RemoveRange(1, this.containers.Count - 1);

				this.ShowContainer(container);
			}
			else
				this.HideKeyTips();
		}

		#endregion Typing

		#region Generation and validation

		private void BuildKeyTips(IKeyTipContainer container, List<KeyTip> parentKeyTips)
		{
			this.ClearKeyTips();

			IKeyTipProvider[] providers = container.GetKeyTipProviders();
			if (providers == null)
				return;

			List<string> assigned = new List<string>();
			string[] values = new string[providers.Length];

			// Values kept from the parent level for the same items come first.
			if (parentKeyTips != null)
			{
				for (int i = 0; i < providers.Length; i++)
				{
					foreach (KeyTip parentTip in parentKeyTips)
					{
						if (parentTip.Value != null && providers[i].Equals(parentTip.Provider) && IsFree(parentTip.Value, assigned))
						{
							values[i] = parentTip.Value;
							assigned.Add(parentTip.Value);
							break;
						}
					}
				}
			}

			// Then the key tips set on the items, where they can be typed apart from the others.
			for (int i = 0; i < providers.Length; i++)
			{
				if (values[i] != null)
					continue;

				string value = Normalize(providers[i].KeyTipValue);
				if (value.Length > 0 && IsFree(value, assigned))
				{
					values[i] = value;
					assigned.Add(value);
				}
			}

			// Then generated ones for the rest, where the manager generates key tips; without
			// that, an item with no valid key tip of its own shows none.
			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager == null || manager.AutoGenerateKeyTipsResolved)
			{
				Dictionary<string, int> prefixCounters = new Dictionary<string, int>();
				for (int i = 0; i < providers.Length; i++)
				{
					if (values[i] != null)
						continue;

					values[i] = GenerateKeyTip(providers[i], assigned, prefixCounters);
					if (values[i] != null)
						assigned.Add(values[i]);
				}
			}

			for (int i = 0; i < providers.Length; i++)
			{
				if (values[i] == null)
					continue;

				KeyTip keyTip = new KeyTip(this, providers[i]);
				keyTip.Value = values[i];
				this.keyTips.Add(keyTip);
			}
		}

		private static string GenerateKeyTip(IKeyTipProvider provider, List<string> assigned, Dictionary<string, int> prefixCounters)
		{
			char mnemonic = provider.Mnemonic;
			if (char.IsLetterOrDigit(mnemonic))
			{
				string candidate = Normalize(mnemonic.ToString());
				if (IsFree(candidate, assigned))
					return candidate;
			}

			// The first letter of each word of the caption, then its other letters.
			string caption = provider.Caption ?? string.Empty;
			List<char> wordInitials = new List<char>();
			List<char> otherLetters = new List<char>();
			bool wordStart = true;
			foreach (char c in caption)
			{
				if (!char.IsLetterOrDigit(c))
				{
					wordStart = true;
					continue;
				}

				(wordStart ? wordInitials : otherLetters).Add(c);
				wordStart = false;
			}

			wordInitials.AddRange(otherLetters);
			foreach (char c in wordInitials)
			{
				string candidate = Normalize(c.ToString());
				if (IsFree(candidate, assigned))
					return candidate;
			}

			// Last, the item's prefix with a running number.
			string prefix = Normalize(provider.AutoGeneratePrefix);

			int counter;
			prefixCounters.TryGetValue(prefix, out counter);
			while (counter < MaxGeneratedNumber)
			{
				counter++;
				string candidate = prefix + counter.ToString(CultureInfo.InvariantCulture);
				if (IsFree(candidate, assigned))
				{
					prefixCounters[prefix] = counter;
					return candidate;
				}
			}

			// Every number is taken (or starts a taken one): the item shows no key tip.
			return null;
		}

		/// <summary>
		/// Whether a key tip can be typed apart from those assigned: none equals it, starts with
		/// it or is the start of it.
		/// </summary>
		private static bool IsFree(string value, List<string> assigned)
		{
			foreach (string other in assigned)
			{
				if (other.StartsWith(value, StringComparison.Ordinal) || value.StartsWith(other, StringComparison.Ordinal))
					return false;
			}

			return true;
		}

		private static string Normalize(string value)
		{
			return value == null ? string.Empty : value.Trim().ToUpper(CultureInfo.CurrentCulture);
		}

		#endregion Generation and validation

		#region Display

		private void ClearKeyTips()
		{
			this.currentKeyTipValue = string.Empty;

			foreach (KeyTip keyTip in this.keyTips)
				keyTip.Dispose();

			this.keyTips.Clear();
			this.UpdateDisplay();
		}

		/// <summary>
		/// Shows the visible key tips in the plain key tip window, where the ribbon shows on screen.
		/// </summary>
		private void UpdateDisplay()
		{
			List<KeyTip> visible = new List<KeyTip>();
			foreach (KeyTip keyTip in this.keyTips)
			{
				Control owner = keyTip.Provider.OwningControl;
				if (owner != null && owner.IsHandleCreated && owner.Visible && keyTip.IsVisible)
					visible.Add(keyTip);
			}

			if (visible.Count == 0)
			{
				if (this.form != null)
					this.form.Hide();

				return;
			}

			if (this.form == null || this.form.IsDisposed)
				this.form = new KeyTipForm();

			this.form.ShowKeyTips(visible);
		}

		public void Dispose()
		{
			this.HideKeyTips();

			if (this.showTimer != null)
			{
				this.showTimer.Dispose();
				this.showTimer = null;
			}

			if (this.form != null)
			{
				this.form.Dispose();
				this.form = null;
			}
		}

		#endregion Display
	}
}
