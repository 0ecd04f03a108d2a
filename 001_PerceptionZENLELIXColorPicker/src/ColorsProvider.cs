/*
 * Builds two color lists once, in the static constructor, by reflecting over the public static
 * Color-typed properties of Color and SystemColors, and hands out new object arrays from them.
 * Named colors are copied before sorting, so the cached list keeps the order reflection returned
 * and callers cannot reorder it.
 */
using System;
using System.Drawing ;
using System.Collections ;
using System.Reflection ;

namespace Perception.ZENLELIX.ColorPicker
{
	//
	//	For each color-list class in .NET Framework, creates a
	//	'pregenerated' cache for quick and dirty extraction of
	//	known colors.
	//
	internal class ColorsProvider
	{
		static ArrayList m_listNamedColors ;
		static ArrayList m_listSystemColors ;

		static ColorsProvider()
		{
			m_listNamedColors = GetListOfNamedColors() ;
			m_listSystemColors = GetListOfSystemColors() ;
		}

		//
		//	To avoid class instanciation
		//
		private ColorsProvider()
		{
		}

		public static object[] GetSystemColors()
		{
			return (m_listSystemColors.ToArray(typeof(object)) as object[]);
		}

		public static object[] GetSortedNamedColors(ColorsSortOrder sortOrder)
		{
			// Sorting the cached list in place would change what later calls get for the unsorted
			// case.
			ArrayList listColors = new ArrayList(m_listNamedColors);

			switch (sortOrder)
			{
				case ColorsSortOrder.HSB:
					listColors.Sort(new HSB_ColorComparer());
					break ;

				case ColorsSortOrder.Alphabetical:
					listColors.Sort(new NameColorComparer());
					break ;

				// Any other order returns the colors in the order reflection listed them.
				default:
					break ;
			}
			return (listColors.ToArray(typeof(object)) as object[]);
		}

		private static ArrayList GetListOfNamedColors()
		{
			Type colorType = typeof(Color) ;
			PropertyInfo[] propsColor = colorType.GetProperties(BindingFlags.Static|BindingFlags.Public) ;
			ArrayList list = new ArrayList();

			foreach (PropertyInfo prop in propsColor)
			{
				if (prop.PropertyType.Equals(typeof(Color)))
				{
					// The property is static, so the target argument passed here is not used.
					Color c = (Color)prop.GetValue(colorType, null) ;
					list.Add(c) ;
				}
			}

			return list;
		}

		private static ArrayList GetListOfSystemColors()
		{
			Type colorType = typeof(SystemColors) ;
			PropertyInfo[] propsColor = colorType.GetProperties(BindingFlags.Static|BindingFlags.Public) ;
			ArrayList list = new ArrayList();

			foreach (PropertyInfo prop in propsColor)
			{
				if (prop.PropertyType.Equals(typeof(Color)))
				{
					Color c = (Color)prop.GetValue(colorType, null) ;
					list.Add(c) ;
				}
			}
			return list ;
		}
	}
}
