using Xunit;

namespace Tests
{
	/// <summary>
	/// Installs the Windows stand-ins once, before any test reaches the calls they replace.
	/// </summary>
	public class SuiteFixture
	{
		public SuiteFixture()
		{
			Windows.Patches.Install();
		}
	}

	[CollectionDefinition( "Suite" )]
	public class SuiteCollection : ICollectionFixture<SuiteFixture>
	{
	}
}
