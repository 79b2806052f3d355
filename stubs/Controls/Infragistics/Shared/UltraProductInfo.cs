// Stand-in for the absent part of the controls library: the data of a product that a component can be licensed with.
using System;

namespace Infragistics.Shared
{
	/// <summary>The data of a product that a component can be licensed with; nothing reads it back, so the stand-in keeps none of it.</summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		public UltraProductInfo(string productName, string registryPath, string productCode, Guid productId, bool isSuite, ProductType productType, byte majorVersion, byte minorVersion)
		{
		}
	}
}
