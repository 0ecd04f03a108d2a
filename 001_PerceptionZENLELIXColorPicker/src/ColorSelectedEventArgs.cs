/*
 * Event data carrying the chosen color, fixed at construction in a read-only field.
 */
using System;
using System.Drawing;

namespace Perception.ZENLELIX.ColorPicker
{
	[ Serializable() ]
	public class ColorSelectedEventArgs : EventArgs
	{
		public readonly Color ColorSelected;

		public ColorSelectedEventArgs( Color colorSelected )
		{
			ColorSelected = colorSelected;
		}
	}
}
