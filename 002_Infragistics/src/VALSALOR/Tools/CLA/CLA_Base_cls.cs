/*
 * Minimal base class that carries one settable boolean property, hasAnyValideArguments.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.Tools.CLA
{
	public class CLA_Base_cls
	{
		public bool hasAnyValideArguments { get; set; }
	}
}
