using System;

namespace VALSALOR.PlmJobManager.JobServer
{
    /// <summary>
    /// A CLI name split into its item-revision part ("&lt;item&gt;/&lt;rev&gt;") and the object id that
    /// follows it ("" for an item revision itself). Two names are equal when both parts are.
    /// </summary>
    public class ObjectCliName_cls : IEquatable<ObjectCliName_cls>
    {
        private string IrNameCLI_lp = "";
        private string ObjectId_lp = "";

        public string IrNameCLI
        {
            get { return IrNameCLI_lp; }
        }

        public string ObjectId
        {
            get { return ObjectId_lp; }
        }

        public char SplitChar
        {
            get { return '/'; }
        }

        /// <summary>
        /// Needs at least a non-empty item and revision; on failure it returns false and leaves
        /// result as it was.
        /// </summary>
        public static bool TryParse(string CliName, ref ObjectCliName_cls result)
        {
            if (string.IsNullOrEmpty(CliName))
                return false;
            ObjectCliName_cls parsed = new ObjectCliName_cls();
            string[] parts = CliName.Trim().Split(parsed.SplitChar);
            if (parts.Length < 2 || parts[0].Length == 0 || parts[1].Length == 0)
                return false;
            parsed.IrNameCLI_lp = parts[0] + parsed.SplitChar + parts[1];
            parsed.ObjectId_lp = string.Join(parsed.SplitChar.ToString(), parts, 2, parts.Length - 2);
            result = parsed;
            return true;
        }

        public override string ToString()
        {
            if (ObjectId.Length == 0)
                return IrNameCLI;
            return IrNameCLI + SplitChar + ObjectId;
        }

        public bool Equals(ObjectCliName_cls other)
        {
            if (ReferenceEquals(null, other))
                return false;
            return string.Equals(IrNameCLI, other.IrNameCLI) && string.Equals(ObjectId, other.ObjectId);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ObjectCliName_cls);
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
