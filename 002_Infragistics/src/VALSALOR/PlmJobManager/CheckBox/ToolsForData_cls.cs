/*
 * Static string helpers over drawing data. One cuts a handle down to its last space-separated
 * token before passing it to a trim routine; the other builds a sheet and view label for an entity
 * by matching its ViewDependent text against drawings and their views.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using VALSALOR.Tools;
using lg = VALSALOR.Tools.JF_Logging;

namespace VALSALOR.PlmJobManager.CheckBox
{
	public class ToolsForData_cls
	{

		public  ToolsForData_cls()
		{
		}

		public static string HandleForCompair( string HandelIn, int TrimRNChars = 3)
		{
			// CompareString treats null as empty, so a null or empty input is returned unchanged
			// before Trim is called on it.
			if (Operators.CompareString(HandelIn, "", true) == 0) {
				return HandelIn;
			}
			HandelIn= HandelIn.Trim();
			// Example: "  AB 12 " trims to "AB 12" and splits into ["AB","12"], so "12" and
			// TrimRNChars (3 by default) are passed on. Because of the Trim, the last token is
			// never empty.
			string[] split = HandelIn.Split(new char[] { ' ' });
			return  JF_ToolsString.StringTrimRNChars( split[split.GetUpperBound(0)], TrimRNChars);
		}
		
		public static string ViewDependentData( List<Data_cls.Drawing> Drawings_p,  Data_cls.Entity_Type26 Ent_Obj_p)
		{
			string ViewDependent = "";
			
			foreach (Data_cls.Drawing Drawing_loop in Drawings_p) {
				
				// The label is rebuilt on every pass. If no drawing has a matching view, the
				// result reflects the last drawing in the list, and an empty list gives "".
				ViewDependent = "Sheet:" + Ent_Obj_p.ViewDependent;
				if (!Ent_Obj_p.ViewDependent.ToUpper().StartsWith(Drawing_loop.Name.ToUpper()))
				{
					continue;
				}
				
				bool ViewFound = false;
				foreach (Data_cls.View View_loop in Drawing_loop.Views)
				{
					// The view name must equal the whole ViewDependent text, ignoring case. For
					// "D1_V2" in drawing "D1" with a view named "d1_v2", the result is
					// "Sheet:D1_V2/View:D1_V2".
					if (Operators.CompareString(View_loop.Name, Ent_Obj_p.ViewDependent, true) == 0 && Ent_Obj_p.ViewDependent.ToUpper().StartsWith(Drawing_loop.Name.ToUpper()))
					{
						ViewDependent = ViewDependent + "/View:" + Ent_Obj_p.ViewDependent;
						ViewFound = true;
						break;
					}
				}
				// The loop stops at the first drawing whose view matched. Otherwise, a later
				// drawing would reset the label to the sheet-only form.
				if (ViewFound)
				{
					break;
				}
			}
			return ViewDependent;
		}
		
	}
}
