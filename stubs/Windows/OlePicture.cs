// Stand-in for OLE's picture object, which Mono does not have: AxHost.GetIPictureDispFromPicture answers
// with one of these over the image once Patches.Install has run.
using System;
using System.Drawing;

namespace Windows
{
	public class OlePicture : stdole.IPictureDisp
	{
		// OLE gives a picture's size in HIMETRIC units (hundredths of a millimetre)
		private const float kHimetricPerInch = 2540f;

		private readonly Image fImage;

		private OlePicture( Image image )
		{
			fImage = image;
		}

		/// <summary>
		/// Prefix on AxHost.GetIPictureDispFromPicture(Image).
		/// </summary>
		internal static bool GetIPictureDispFromPicture( Image __0, ref object __result )
		{
			__result = __0 == null ? null : new OlePicture( __0 );
			return false;
		}

		/// <summary>
		/// The stand-in has no GDI handle.
		/// </summary>
		public int Handle
		{
			get { return 0; }
		}

		public int hPal { get; set; }

		/// <summary>
		/// PICTYPE_BITMAP.
		/// </summary>
		public short Type
		{
			get { return 1; }
		}

		public int Width
		{
			get { return ( int )( fImage.Width * kHimetricPerInch / fImage.HorizontalResolution ); }
		}

		public int Height
		{
			get { return ( int )( fImage.Height * kHimetricPerInch / fImage.VerticalResolution ); }
		}

		public void Render( int hdc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, IntPtr prcWBounds )
		{
			throw new NotSupportedException( "The stand-in picture is not drawn." );
		}
	}
}
