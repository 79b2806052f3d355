// Stand-in for the absent part of the controls library: a UI role as the role tree lists it.
namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>A UI role as the role tree lists it.</summary>
	internal class RoleNode
	{
		private readonly string name;

		public RoleNode(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return this.name; }
		}
	}
}
