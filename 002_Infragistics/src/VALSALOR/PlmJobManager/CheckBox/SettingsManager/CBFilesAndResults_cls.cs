/*
 * Holds one comparison entry made of two XML file paths, a difference text file path, a group name
 * and a result string, all of which start as empty strings. Equality compares only the difference
 * file, group name and result, so two entries that differ only in their XML paths count as equal.
 */
namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager{
	using System;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
    using VALSALOR.Tools;

	public class CBFilesAndResults_cls
	{
		public CBFilesAndResults_cls()
		{

			this.CBXmlFile1_DPNE = "";
			this.CBXmlFile2_DPNE = "";
			this.CBDifTxtFile = "";
			this.groupname = "";
			this.result = "";
		}

		private string _CBXmlFile1_DPNE;
		public string CBXmlFile1_DPNE
		{
			get
			{
				return _CBXmlFile1_DPNE;
			}
			set
			{
				_CBXmlFile1_DPNE = value;
			}
		}


		private string _CBXmlFile2_DPNE;
		public string CBXmlFile2_DPNE
		{
			get
			{
				return _CBXmlFile2_DPNE;
			}
			set
			{
				_CBXmlFile2_DPNE = value;
			}
		}


		private string _CBDifTxtFile;
		public string CBDifTxtFile
		{
			get
			{
				return _CBDifTxtFile;
			}
			set
			{
				_CBDifTxtFile = value;
			}
		}


		private string _groupname;
		public string groupname
		{
			get
			{
				return _groupname;
			}
			set
			{
				_groupname = value;
			}
		}


		private string _result;
		public string result
		{
			get
			{
				return _result;
			}
			set
			{
				_result = value;
			}
		}

		/// <summary>
		/// Sets the same all-empty state that the constructor sets.
		/// </summary>
		public void ResetToDefaultValues()
		{
			this.CBXmlFile1_DPNE = "";
			this.CBXmlFile2_DPNE = "";
			this.CBDifTxtFile = "";
			this.groupname = "";
			this.result = "";
		}

		public override bool Equals(object obj)
		{
			CBFilesAndResults_cls temp = new CBFilesAndResults_cls();

			if (JF_Tools.CTypeTry<CBFilesAndResults_cls>(obj, ref temp))
			{
				// Both XML paths are left out here, so in the history list a new entry replaces
				// any older one with the same difference file, group and result.
				if (this.CBDifTxtFile.Equals(temp.CBDifTxtFile) && this.groupname.Equals(temp.groupname) && this.result.Equals(temp.result))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
	}
}
