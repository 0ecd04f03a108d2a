/*
 * Event argument that carries one CalcRow in a public field; the parameterless constructor leaves
 * it null for the code raising the event to fill.
 */
using System;
using System.Windows;
using System.Windows.Forms;

using Perception;
using Perception.CalculatorTable.Properties;
using Perception.Common;
using WavCalc;
using UserVariables;
using Perception.Controls;

namespace Perception.CalculatorTable
{
	public class CalcRowEventArgs : EventArgs
	{
		#region Members
		public	CalcRow				CalculatorRow;
		#endregion

		#region Construction
		public CalcRowEventArgs()
		{
		}
		#endregion
	};
}
