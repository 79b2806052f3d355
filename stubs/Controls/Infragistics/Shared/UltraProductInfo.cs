// Stand-in for the absent part of the controls library: the data of a product that a component can be licensed with.
using System;

namespace Infragistics.Shared
{
	/// <summary>The data of a product that a component can be licensed with; it only holds the values.</summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		private readonly string productName;
		private readonly string registryPath;
		private readonly string productCode;
		private readonly Guid productId;
		private readonly bool isSuite;
		private readonly ProductType productType;
		private readonly byte majorVersion;
		private readonly byte minorVersion;

		public UltraProductInfo(string productName, string registryPath, string productCode, Guid productId, bool isSuite, ProductType productType, byte majorVersion, byte minorVersion)
		{
			this.productName = productName;
			this.registryPath = registryPath;
			this.productCode = productCode;
			this.productId = productId;
			this.isSuite = isSuite;
			this.productType = productType;
			this.majorVersion = majorVersion;
			this.minorVersion = minorVersion;
		}
	}
}
