// Stand-in for the absent part of the controls library: the progress values of a status panel.
using System;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// The range and value of a progress panel. <see cref="Value"/> stays between
	/// <see cref="Minimum"/> and <see cref="Maximum"/>; every change raises <see cref="PropertyChanged"/>.
	/// </summary>
	public class ProgressBarInfo
	{
		private int minimum = 0;
		private int maximum = 100;
		private int value = 0;
		private int segmentWidth = 10;
		private bool showLabel = true;
		private Appearance appearance;

		/// <summary>Raised after a value or the appearance changes.</summary>
		public event EventHandler PropertyChanged;

		public int Minimum
		{
			get { return this.minimum; }
			set
			{
				this.minimum = value;
				if (this.maximum < value)
					this.maximum = value;
				this.value = Math.Max(this.value, value);
				this.OnPropertyChanged();
			}
		}

		public int Maximum
		{
			get { return this.maximum; }
			set
			{
				this.maximum = value;
				if (this.minimum > value)
					this.minimum = value;
				this.value = Math.Min(this.value, value);
				this.OnPropertyChanged();
			}
		}

		/// <summary>The current value, held to the range Minimum..Maximum.</summary>
		public int Value
		{
			get { return this.value; }
			set
			{
				int newValue = Math.Max(this.minimum, Math.Min(this.maximum, value));
				if (newValue == this.value)
					return;
				this.value = newValue;
				this.OnPropertyChanged();
			}
		}

		/// <summary>The width of one segment of the bar, in value units.</summary>
		public int SegmentWidth
		{
			get { return this.segmentWidth; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				this.segmentWidth = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>Whether the bar shows its value as a label.</summary>
		public bool ShowLabel
		{
			get { return this.showLabel; }
			set
			{
				this.showLabel = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>The colours of the filled part.</summary>
		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
				{
					this.appearance = new Appearance();
					this.appearance.SubObjectPropChanged += this.OnAppearanceChanged;
				}
				return this.appearance;
			}
		}

		/// <summary>Drops the colours set on <see cref="Appearance"/>.</summary>
		public void ResetAppearance()
		{
			if (this.appearance == null)
				return;
			this.appearance.SubObjectPropChanged -= this.OnAppearanceChanged;
			this.appearance = null;
			this.OnPropertyChanged();
		}

		internal bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		private void OnAppearanceChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			this.OnPropertyChanged();
		}

		private void OnPropertyChanged()
		{
			EventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
