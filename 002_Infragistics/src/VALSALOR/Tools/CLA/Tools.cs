/*
 * Reflection-driven command-line handling: properties marked with ParamAttribute are collected by
 * upper-cased name, filled from "-name value" arguments, and described in generated help text.
 * ApplCLAs_Parse first resets every marked property to its attribute default. It then walks the
 * arguments: a bool property is set to true by its switch alone, while other types take the next
 * argument converted to int, long, double or string. Finally, #name# placeholders in string
 * properties are replaced with the first value passed for -name. HelpIntroduction attributes on
 * the class supply the help text's opening sections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace VALSALOR.Tools.CLA
{
	[global::Microsoft.VisualBasic.CompilerServices.OptionText()]
	public class Tools
	{
		/// <summary>
		/// Help text starts with each HelpIntroduction header and body, where a literal backslash-n
		/// becomes a line break. It then adds one block per parameter: a separator, the name, the
		/// description and an example. Passing false means current property values are left
		/// untouched.
		/// </summary>
		public static string get_HelpAutoDocu_Get(object CLA_Class_p)
		{
			var result = new StringBuilder();
			foreach (HelpIntroductionAttribute HelpIntroduction in Tools.HelpIntroductions_Get(CLA_Class_p))
			{
				result.AppendLine(HelpIntroduction.Header);
				result.AppendLine(HelpIntroduction.Body.Replace("\\n", "\r\n"));
				result.AppendLine();
			}
			{
				// Create Help for all Parameters
				foreach (var paramProperty in Tools.ParamProperties_Get(CLA_Class_p, false).Values)
				{
					result.AppendLine(" " + new string('-', 45));
					result.AppendLine(" Parameter..: -" + paramProperty.PropertyInfo.Name);
					// Continuation lines are indented by 14 spaces, the length of " Description:
					// ", so wrapped text lines up under the first line.
					result.AppendLine(" Description: " + paramProperty.CLIParam.UsageDescription.Replace("\\n", "\r\n").Replace("\r\n", "\r\n" + new string(' ', 14)));
					result.AppendLine(" Example....: -" + paramProperty.PropertyInfo.Name + " " + paramProperty.CLIParam.Usage);
				}
			}
			return result.ToString();
		}
		/// <summary>
		/// Pairs arguments two per line: odd-numbered ones are appended bare, even-numbered ones
		/// get a leading space and a line break. For example, -a 1 -b 2 gives "-a 1" and "-b 2" on
		/// separate lines. With an odd count, the last argument has no line break.
		/// </summary>
		public static string get_TransmittedCLAs_Get(ReadOnlyCollection<string> CLAs_p)
		{
			var sb = new StringBuilder("CommandLineArgs transmitted:" + Environment.NewLine);
			int i = 0;
			foreach (var sCLA in CLAs_p)
			{
				i = checked(i + 1);
				if (i % 2 == 0)
				{
					sb.AppendLine(" " + sCLA);
				}
				else
				{
					sb.Append(sCLA);
				}
			}

			return sb.ToString();
		}

		public static IEnumerable<HelpIntroductionAttribute> HelpIntroductions_Get(object Class_p)
		{
			var result = new List<HelpIntroductionAttribute>();
			// The false argument means only attributes declared on the object's own runtime type
			// are read, not those inherited from base classes.
			foreach (HelpIntroductionAttribute helpIntroduction in Class_p.GetType().GetCustomAttributes(typeof(HelpIntroductionAttribute), false))
			{
				result.Add(helpIntroduction);
			}
			return result;
		}

		public struct ParamProperty_Info
		{
			public ParamAttribute CLIParam;
			public PropertyInfo PropertyInfo;

			public ParamProperty_Info(ParamAttribute CLIParam, System.Reflection.PropertyInfo PropertyInfo)
			{
				this.CLIParam = CLIParam;
				this.PropertyInfo = PropertyInfo;
			}
		}

		[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
		[OptionText()]
		public class HelpIntroductionAttribute : Attribute
		{
			public HelpIntroductionAttribute(string header, string body)
			{
				Header = header;
				Body = body;
			}

			public string Header { get; set; }
			public string Body { get; set; }
		}

		/// <summary>
		/// Type names are compared case-insensitively. Only int, long, double and string are
		/// handled. Any other type, or a failed JF_Tools.CTypeTry conversion, returns null, and the
		/// caller then leaves the property unchanged. For example, "42" for an int property yields
		/// a boxed 42, while "x" yields null.
		/// </summary>
		public static object? ConvertParamStringToPropertyTypeValue(string ParamStr_p, PropertyInfo pInfo)
		{
			object? result = null;
			var pType = pInfo.PropertyType.ToString();

			if (StringType.StrCmp(pType, typeof(int).ToString(), true) == 0)
			{
				int TempVar = 0;
				var TempVal = ParamStr_p;
				if (JF_Tools.CTypeTry<int>(TempVal, ref TempVar))
				{
					result = TempVar;
				}
			}
			else if (StringType.StrCmp(pType, typeof(long).ToString(), true) == 0)
			{
				long TempVar = 0;
				var TempVal = ParamStr_p;
				if (JF_Tools.CTypeTry<long>(TempVal, ref TempVar))
				{
					result = TempVar;
				}
			}
			else if (StringType.StrCmp(pType, typeof(double).ToString(), true) == 0)
			{
				double TempVar = 0;
				var TempVal = ParamStr_p;
				if (JF_Tools.CTypeTry<double>(TempVal, ref TempVar))
				{
					result = TempVar;
				}
			}
			else if (StringType.StrCmp(pType, typeof(string).ToString(), true) == 0)
			{
				result = ParamStr_p;
			}
			return result;
		}
		public struct ParamValue_struc
		{
			public Object? Value;

			public ParamValue_struc(Object? Value_p)
			{
				Value = Value_p;
			}
		}

		[OptionText()]
		[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
		public class ParamAttribute : Attribute
		{
			/// <summary>
			/// DefaultValue is written to the property by reflection when defaults are applied, so
			/// its runtime type must be assignable to the property's type or SetValue throws.
			/// </summary>
			public ParamAttribute(object DefaultValue_p, string Usage_p, string UsageDescription_p)
			{
				DefaultValue = DefaultValue_p;
				Usage = Usage_p;
				UsageDescription = UsageDescription_p;
			}

			public object DefaultValue { get; set; }
			public string Usage { get; set; }
			public string UsageDescription { get; set; }
		}

		/// <summary>
		/// Keys are upper-cased property names, which makes lookups case-insensitive.
		/// Dictionary.Add throws on a repeated key, so each property can carry only one
		/// ParamAttribute, and no two properties may share a name when upper-cased.
		/// </summary>
		public static Dictionary<string, ParamProperty_Info> ParamProperties_Get(object Class_p, bool SetDefault)
		{
			var result = new Dictionary<string, ParamProperty_Info>();

			foreach (var pi in Class_p.GetType().GetProperties())
			{
				foreach (ParamAttribute cliparam in pi.GetCustomAttributes(typeof(ParamAttribute), false))
				{
					var pInfo = new ParamProperty_Info(cliparam, pi);
					result.Add(pi.Name.ToUpper(), pInfo);
					// This reset runs before parsing, so any parameter missing from the command
					// line ends up at its attribute default, not its previous value.
					if (SetDefault)
						pi.SetValue(Class_p, cliparam.DefaultValue, null);
				}
			}
			return result;
		}
		/// <summary>
		/// Returns true if at least one argument matched a known parameter. Unknown "-name"
		/// arguments do not affect the result but can still feed placeholders.
		/// </summary>
		public static bool ApplCLAs_Parse(ReadOnlyCollection<string> CLAs_p, ref object CLA_Obj_p)
		{
			var ParamProperties = Tools.ParamProperties_Get(CLA_Obj_p, true);
			var transmittedCLAs = new Dictionary<string, ParamValue_struc>();
			var result = false;
			int i = -1;
			foreach (string sCLA in CLAs_p)
			{
				i = checked(i + 1);
				if (sCLA.StartsWith("-"))
				{
					var UCSarg = sCLA.Substring(1).ToUpper();
					if (ParamProperties.ContainsKey(UCSarg))
					{
						// valide Arg found
						// get passed comandparameter
						result = true;
						ParamProperty_Info sParamProperty = ParamProperties[UCSarg];
						var pi = sParamProperty.PropertyInfo;

						// A bool parameter is a flag: its presence sets true, and a following
						// non-dash argument is simply ignored by the loop because it doesn't start
						// with "-".
						if (object.ReferenceEquals(pi.PropertyType, typeof(bool)))
						{
							// if property has type bool, we will get only the arg(without spec. value), but itself has a meaning(Flag)
							// and assign conv result
							pi.SetValue(CLA_Obj_p, true, null);
						}
						else
						{
							// other wise we will get the transmitted value, which is the next commandline argument
							if (i + 1 < CLAs_p.Count() && !CLAs_p[i + 1].StartsWith("-"))
							{
								// convert StringValue to unscharfTypValue
								// and assign conv result
								object? CVarObj = ConvertParamStringToPropertyTypeValue(CLAs_p[i + 1], pi);
								if (CVarObj is not null)
									pi.SetValue(CLA_Obj_p, CVarObj, null);
							}
						}
					}

					// Records the raw text after every dash argument, known or not, for
					// placeholder substitution. Only the first occurrence that has a value is
					// kept; a switch with no following value records nothing, so a later repeat
					// with a value can still be recorded.
					if (!transmittedCLAs.ContainsKey(UCSarg))
					{
						// I only get the first value for a given arg without regards of multipple occurance of this argument
						ParamValue_struc paramValue = default;
						paramValue.Value = "";

						// i + 2 <= Count is the same check as i + 1 < Count, so CLAs_p[i + 1]
						// exists.
						if (i + 2 <= CLAs_p.Count() && !CLAs_p[i + 1].StartsWith("-"))
						{
							paramValue.Value = CLAs_p[i + 1];
							transmittedCLAs.Add(UCSarg, paramValue);
						}
					}
				}
			}
			// Second pass over string parameters. For example, if a property holds C:\#proj#\out
			// and the arguments include -proj X, it becomes C:\X\out. Placeholders with no
			// transmitted value stay as written.
			foreach (var sParamProp in ParamProperties.Values)
			{
				if (object.ReferenceEquals(sParamProp.PropertyInfo.PropertyType, typeof(string)))
				{
					var sParamPropValue = sParamProp.PropertyInfo.GetValue(CLA_Obj_p, null).ToString();
					var GitterVars = GetAllUsedGitterVarNames(sParamPropValue);
					foreach (var gitterVarname in GitterVars)
					{
						if (transmittedCLAs.ContainsKey(gitterVarname.ToUpper()))
						{
							sParamPropValue = sParamPropValue.Replace("#" + gitterVarname + "#", Conversions.ToString(transmittedCLAs[gitterVarname.ToUpper()].Value));
							sParamProp.PropertyInfo.SetValue(CLA_Obj_p, sParamPropValue, null);
						}
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Feeds the remaining text back into GetNextUsedGitterVarName until it returns nothing,
		/// collecting distinct names in first-seen order. The text after a closing # is rescanned
		/// from scratch, so "#ab#cd#ef#" yields ab and ef, not cd.
		/// </summary>
		internal static IEnumerable<string> GetAllUsedGitterVarNames(string text)
		{
			var names = new List<string>();

			while (true)
			{
				var name = "";
				text = GetNextUsedGitterVarName(text, out name);
				if (!String.IsNullOrEmpty(name))
				{
					if (!names.Contains(name))
						names.Add(name);
				}
				if (string.IsNullOrEmpty(text))
					break;
			}
			return names;
		}

		/// <summary>
		/// Returns the text after the second #, and sets the name only when it returns non-null.
		/// Searching from FirstGitter + 2 plus the VarNameEnd check mean names need at least two
		/// characters. "#a#" finds nothing, and since null ends the scan, in "#a# #bc#" bc is not
		/// reached either.
		/// </summary>
		internal static string? GetNextUsedGitterVarName(string? text, out string foundGitterVarName)
		{
			foundGitterVarName = string.Empty;
			// empty string has no gitter vars
			if (string.IsNullOrEmpty(text))
				return null;

			// at least 2 gitter are nessesary
			var FirstGitter = text.IndexOf('#');
			if (FirstGitter == -1)
				return null;

			// a seccond gitter could not be the last char
			if (FirstGitter == text.Length - 1)
				return null;

			// get position of second gitter
			var SecGitter = text.IndexOf('#', FirstGitter + 2);

			// if no seccond gitter
			if (SecGitter < FirstGitter)
				return null;

			// bcharacters found between both gitter
			int VarNameStart = FirstGitter + 1;
			int VarNameEnd = SecGitter - 1;
			if (VarNameEnd <= VarNameStart)
				return null;
			int VarNameLength = VarNameEnd - VarNameStart + 1;
			foundGitterVarName = text.Substring(VarNameStart, VarNameLength);

			// return remaining string
			if (text.Length <= SecGitter + 1)
				return null;
			// Reached only with characters left after the closing #, so the caller's loop
			// continues.
			return text.Substring(SecGitter + 1);
		}
	}
}
