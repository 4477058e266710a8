// Stand-in for the VSTO runtime that loads an Office add-in (Microsoft.Office.Tools): the pieces the
// add-in's designer code calls, and the runtime's loading order in AddInRuntime.
using System;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools
{
	public abstract class AddInBase
	{
		private readonly IServiceProvider fServiceProvider;

		protected AddInBase( IServiceProvider serviceProvider )
		{
			fServiceProvider = serviceProvider;
		}

		public event EventHandler Startup;

		public event EventHandler Shutdown;

		protected internal virtual void Initialize()
		{
		}

		protected internal virtual void FinishInitialization()
		{
		}

		protected internal virtual IRibbonExtensibility CreateRibbonExtensibilityObject()
		{
			return null;
		}

		/// <summary>
		/// A host item (Word's Application) from the host's service provider.
		/// </summary>
		protected T GetHostItem<T>()
		{
			return ( T )fServiceProvider.GetService( typeof( T ) );
		}

		internal void OnStartup()
		{
			if ( Startup != null )
			{
				Startup( this, EventArgs.Empty );
			}
		}

		internal void OnShutdown()
		{
			if ( Shutdown != null )
			{
				Shutdown( this, EventArgs.Empty );
			}
		}
	}

	/// <summary>
	/// Loads an add-in the way the runtime does: construct it with (factory, serviceProvider),
	/// Initialize, FinishInitialization, ask it for its ribbon, then raise Startup.
	/// </summary>
	public static class AddInRuntime
	{
		public static T Load<T>( IServiceProvider hostItems, out IRibbonExtensibility ribbon ) where T : AddInBase
		{
			T addIn = ( T )Activator.CreateInstance( typeof( T ), new Word.ApplicationFactory(), hostItems );
			addIn.Initialize();
			addIn.FinishInitialization();
			ribbon = addIn.CreateRibbonExtensibilityObject();
			addIn.OnStartup();
			return addIn;
		}

		public static void Unload( AddInBase addIn )
		{
			addIn.OnShutdown();
		}
	}
}

namespace Microsoft.Office.Tools.Word
{
	public class ApplicationFactory
	{
		public Ribbon.RibbonFactory GetRibbonFactory()
		{
			return new Ribbon.RibbonFactory();
		}
	}
}

namespace Microsoft.Office.Tools.Ribbon
{
	public class RibbonFactory
	{
	}

	/// <summary>
	/// Base of the designer's collection of the add-in's ribbons.
	/// </summary>
	public abstract class RibbonCollectionBase
	{
		protected RibbonCollectionBase( RibbonFactory factory )
		{
		}
	}
}
