// Stand-in for the absent part of the controls library: the manager's option sets, found by key.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The option sets of a manager; a key is used once.</summary>
	[Serializable]
	public class OptionSetsCollection : KeyedSubObjectsCollectionBase, ISerializable
	{
		[NonSerialized]
		private UltraToolbarsManager manager;
		// Option sets read back, added once the manager is known (their keys are read by then).
		[NonSerialized]
		private System.Collections.Generic.List<OptionSet> deserializedOptionSets;

		internal OptionSetsCollection( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		protected OptionSetsCollection( SerializationInfo info, StreamingContext context )
		{
			this.deserializedOptionSets = new System.Collections.Generic.List<OptionSet>( );
			foreach ( SerializationEntry entry in info )
			{
				OptionSet optionSet = Utils.DeserializeProperty( entry, typeof( OptionSet ), null ) as OptionSet;
				if ( null != optionSet )
					this.deserializedOptionSets.Add( optionSet );
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString( System.Globalization.CultureInfo.InvariantCulture ), this[ i ] );
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.manager; }
		}

		/// <summary>Gives a read-back collection its manager.</summary>
		internal void Initialize( UltraToolbarsManager manager )
		{
			this.manager = manager;
			if ( null != this.deserializedOptionSets )
			{
				System.Collections.Generic.List<OptionSet> optionSets = this.deserializedOptionSets;
				this.deserializedOptionSets = null;
				foreach ( OptionSet optionSet in optionSets )
					this.Add( optionSet );
			}
		}

		public OptionSet this[ int index ]
		{
			get { return (OptionSet)this.GetItem( index ); }
		}

		public OptionSet this[ string key ]
		{
			get { return (OptionSet)this.GetItem( key ); }
		}

		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		/// <summary>Adds the option set; a second set with the key is refused.</summary>
		public int Add( OptionSet optionSet )
		{
			this.InternalAdd( optionSet );
			optionSet.InitCollection( this );
			optionSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange( PropertyIds.Add );
			return this.Count - 1;
		}

		public void Remove( OptionSet optionSet )
		{
			if ( !this.Contains( optionSet ) )
				return;
			optionSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( optionSet );
			this.NotifyPropChange( PropertyIds.Remove );
		}

		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}

		public void Clear( )
		{
			this.InternalClear( );
			this.NotifyPropChange( PropertyIds.Clear );
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.PassOnPropChange( propChange );
		}
	}
}
