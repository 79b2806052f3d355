/*
 * Identifies an object by three parts: source site ID, parsed CLI name and object class.
 * FromObjectData builds one from an ObjectData_cls record. Equals and GetHashCode both use the
 * same three fields, so equal instances hash alike. The two XmlIgnore properties are computed from
 * CLIName, so they need CLIName to be set first.
 */
using System;
namespace VALSALOR.PlmJobManager.JobServer
{
	
	public partial class ObjectDataUniqueIdentifier_cls : System.IEquatable<ObjectDataUniqueIdentifier_cls>
	{
		private string _FromSiteID;
		private ObjectCliName_cls _CLIName;
		private ObjectClass_enum _ObjectClass;
		
		public ObjectDataUniqueIdentifier_cls()
		{
		}
		
		public string FromSiteID
		{
			get
			{
				return _FromSiteID;
			}
			set
			{
				_FromSiteID = value;
			}
		}
		
		public ObjectCliName_cls CLIName
		{
			get
			{
				return _CLIName;
			}
			set
			{
				_CLIName = value;
			}
		}
		
		public ObjectClass_enum ObjectClass
		{
			get
			{
				return _ObjectClass;
			}
			set
			{
				_ObjectClass = value;
			}
		}
		
		/// <summary>
		/// Copies the site ID and parses the CLI name text into CLIName. It then maps the class
		/// text case-insensitively onto the enum, so "ds", "Ds" and "DS" all give DS. Any other
		/// text, including null or empty, gives unknown.
		/// </summary>
		public static ObjectDataUniqueIdentifier_cls FromObjectData(ObjectData_cls objectData)
		{
			ObjectDataUniqueIdentifier_cls result = new ObjectDataUniqueIdentifier_cls();
			result.FromSiteID = objectData.ObjectFromSiteID;
			
			string cliName = objectData.ObjectCliName;
			
			ObjectCliName_cls n1 = result.CLIName;
			
			// The TryParse result is not checked. CLIName gets whatever TryParse leaves in n1,
			// which starts as the current CLIName value.
			bool success = ObjectCliName_cls.TryParse(cliName, ref n1);
			result.CLIName = n1;
			
			string type = objectData.ObjectClass;
			
			if (String.Compare(type, ObjectClass_enum.DS.ToString(), ignoreCase:true) == 0) {
				result.ObjectClass = ObjectClass_enum.DS;
			} else if (String.Compare(type, ObjectClass_enum.IR.ToString(), ignoreCase:true) == 0) {
				result.ObjectClass = ObjectClass_enum.IR;
			} else if (String.Compare(type, ObjectClass_enum.Nativ.ToString(), ignoreCase:true) == 0) {
				result.ObjectClass = ObjectClass_enum.Nativ;
			} else {
				result.ObjectClass = ObjectClass_enum.unknown;
			}
			return result;
		}
		
		[System.Xml.Serialization.XmlIgnore()]
		public bool CLINameIsIROnly
		{
			get
			{
				// True when the parsed name has no object ID, i.e. ObjectId is null or "".
				return String.IsNullOrEmpty(CLIName.ObjectId);
			}
		}
		
		[System.Xml.Serialization.XmlIgnore()]
		public string CLINameForMasterSearch
		{
			get
			{
				// Appends the split character and the text "master" to the IR part of the CLI
				// name, for example IrNameCLI + SplitChar + "master".
				return CLIName.IrNameCLI + CLIName.SplitChar + NameMapping.UgDataSetTypeNamesCLI_Enum.master.ToString();
			}
		}
		
		public override string ToString()
		{
			return String.Format("{0} {1} {2}", FromSiteID, CLIName, ObjectClass);
		}
		
		/// <summary>
		/// Null gives false and the same reference gives true. The fields are compared with
		/// Object.Equals, so two null FromSiteID values count as equal.
		/// </summary>
		public bool Equals(ObjectDataUniqueIdentifier_cls other)
		{
			if (ReferenceEquals(null, other)) {
				return false;
			}
			if (ReferenceEquals(this, other)) {
				return true;
			}
			return (Object.Equals(other.FromSiteID, FromSiteID) && Object.Equals(other.CLIName, CLIName) && other.ObjectClass.Equals(ObjectClass));
		}
		
		public override bool Equals(Object obj)
		{
			if (ReferenceEquals(null, obj)) {
				return false;
			}
			if (ReferenceEquals(this, obj)) {
				return true;
			}
			// Requires the exact runtime type, so an instance of a derived class never equals a
			// base instance here.
			if (!Object.Equals(obj.GetType(), typeof(ObjectDataUniqueIdentifier_cls))) {
				return false;
			}
			return Equals((ObjectDataUniqueIdentifier_cls)obj);
		}
		
		/// <summary>
		/// Folds the three fields in a fixed order, then keeps the low 31 bits so the result is
		/// never negative.
		/// </summary>
		public override int GetHashCode()
		{
			long hash = 0;
			AddHashCode(FromSiteID, ref hash);
			AddHashCode(CLIName, ref hash);
			AddHashCode(ObjectClass, ref hash);
			
			return (int)(hash & (long)0x7fffffffL);
		}
		
		/// <summary>
		/// Null parts are skipped and leave the hash unchanged. The mask keeps 32 bits after each
		/// step. For example, a hash of 0 and a part hash of -1 give (0 ^ -1) &amp; 0xffffffff =
		/// 4294967295; the final 31-bit mask turns that into 2147483647.
		/// </summary>
		private static void AddHashCode(Object ofObject, ref long toHashCode)
		{
			
			if (ofObject != null) {
				toHashCode = ((toHashCode * 397) ^ ofObject.GetHashCode()) & (long)0xffffffffL;
			}
		}
	}
}
