using Perception.Components;

namespace Perception.Interfaces
{
    /// <summary>
    /// interface to control the calculator table
    /// </summary>
    public interface ICalculatorTable : ITable
    {
        /// <summary>
        /// start calculations
        /// </summary>
        void Calculate();

        /// <summary>
        /// post results to excel, replace previous contents
        /// </summary>
        void PostToExcel();

        /// <summary>
        /// append results to excel, below previous contents
        /// </summary>
        void AppendToExcel();

        /// <summary>
        /// copy results to excel
        /// </summary>
        void CopyToExcel();

        /// <summary>
        /// post to word, replace previous contents
        /// </summary>
        void PostToWord();

        /// <summary>
        /// autoconfigure to create the calculator sheet from the scope settings
        /// </summary>
        void AutoConfigure();

        /// <summary>
        /// copy image to clipboard 
        /// </summary>
        void CopyToClipboard();

        /// <summary>
        /// clear the calculator table
        /// </summary>
        void Clear();

        /// <summary>
        /// redraw the calculator table
        /// </summary>
        void ReDraw();
    }
}
