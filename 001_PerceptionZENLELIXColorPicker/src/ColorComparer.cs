using System;
using System.Collections;
using System.Drawing;

namespace Perception.ZENLELIX.ColorPicker
{
	//
	//	HSB (Hue - Saturation - Brightness) ordering is similar of HSV
	//	or HSL but not exactly the same because of more bright depth
	//	in this vision.
	//
	internal class HSB_ColorComparer : ColorComparer
	{
		/// <summary>
		/// Only the sign of the weighted sum is returned. Alpha has the largest weight, then hue,
		/// then saturation, and brightness the least.
		/// </summary>
		public override int Compare(Color c1, Color c2)
		{
			int aDiff = (int)c1.A - (int)c2.A;
			float hDiff = c1.GetHue() - c2.GetHue();
			float sDiff = c1.GetSaturation() - c2.GetSaturation();
			float bDiff = c1.GetBrightness() - c2.GetBrightness();
			return Math.Sign((((aDiff*360 + hDiff)*255 + sDiff)*255 + bDiff)*255);
		}
	}

	internal class NameColorComparer : ColorComparer
	{
		public override int Compare(Color c1, Color c2)
		{
			// Culture-sensitive comparison of the colour names.
			return c1.Name.CompareTo(c2.Name);
		}
	}

	internal abstract class ColorComparer : IComparer
	{
		public abstract int Compare(Color c1, Color c2);

		/// <summary>
		/// Items must be Color values; anything else fails on the cast.
		/// </summary>
		int IComparer.Compare(object obj1, object obj2)
		{
			return Compare((Color)obj1, (Color)obj2);
		}
	}
}
