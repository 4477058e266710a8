// Stand-in for office.dll's ribbon interfaces (Microsoft.Office.Core): Office itself is the host that
// implements IRibbonUI and IRibbonControl; here the host is stubs/WordHost.
namespace Microsoft.Office.Core
{
	/// <summary>
	/// An add-in's ribbon: Office asks it for its markup.
	/// </summary>
	public interface IRibbonExtensibility
	{
		string GetCustomUI( string RibbonID );
	}

	/// <summary>
	/// The loaded ribbon, handed to the markup's onLoad callback.
	/// </summary>
	public interface IRibbonUI
	{
		/// <summary>
		/// Office asks the control's get-callbacks again the next time it shows it.
		/// </summary>
		void InvalidateControl( string ControlID );
	}

	/// <summary>
	/// The control whose callback Office calls.
	/// </summary>
	public interface IRibbonControl
	{
		string Id { get; }
	}
}
