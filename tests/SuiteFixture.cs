using System.ComponentModel.Design;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using valbeVex;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Tests
{
	/// <summary>
	/// Installs the Windows stand-ins once, before any test reaches the calls they replace, and loads
	/// the add-in once into a Word stand-in, as the VSTO runtime does (one add-in per process).
	/// </summary>
	public class SuiteFixture
	{
		public readonly Word.Application Word = new Word.Application();
		public readonly ThisAddIn AddIn;

		public SuiteFixture()
		{
			Windows.Patches.Install();
			ServiceContainer hostItems = new ServiceContainer();
			hostItems.AddService( typeof( Word.Application ), Word );
			IRibbonExtensibility ribbon;
			AddIn = AddInRuntime.Load<ThisAddIn>( hostItems, out ribbon );
		}
	}

	[CollectionDefinition( "Suite" )]
	public class SuiteCollection : ICollectionFixture<SuiteFixture>
	{
	}
}
