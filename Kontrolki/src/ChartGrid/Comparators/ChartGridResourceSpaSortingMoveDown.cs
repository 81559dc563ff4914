using System;
using System.Collections.Generic;
using Kontrolki.ChartGrid.Components;

namespace Kontrolki.ChartGrid.Comparators
{
    /// <summary>
    /// Komponent zajmujacy się sortowaniem zasobów
    /// </summary>
    public class ChartGridResourceSpaSortingMoveDown : IComparer<ChartGridResource>
    {

        #region IComparer<ChartGridResource> Members

        /// <summary>
        /// Metoda sortujaca obiekty klasy chartGridResource.
        /// Sortuje wg. kolejności wyświetlania zasobów, później wg Nazwy.
        /// </summary>
        /// <param name="x">Wartość porównywana</param>
        /// <param name="y">Wartość z ktorą pownywana jest wartość X.</param>
        /// <returns>
        /// 1- X wiekszy od Y.
        /// -1 X mniejszy od Y.
        /// 0 x równe Y
        /// </returns>
        public int Compare(ChartGridResource x, ChartGridResource y)
        {
            //porównywany najpierw pod wzgledem wyświetlanej nazwy.
            int result = x.ResourceName.CompareTo(y.ResourceName);

            // Inverts the name order. For example, "Abc" against "Bcd" gives -1, which becomes 1,
            // so "Bcd" sorts first. x, y and their ResourceName must not be null.
            if (result != 0)
            {
                //jesli wartosci te nie są równe to najwazniejsza jest zmiana wartości na odwrotne        
                result = result > 0 ? -1 : 1;
                
            }

            //porównay po priorytecie kolejności wyświetlania
            int sortOrderResult = x.SortOrder == y.SortOrder ? 0 : -1;
            if (sortOrderResult == -1)
            {
                //jesli wartosci te nie są równe to najwazniejsza jest zmiana wartości na odwrotne.        
                sortOrderResult = x.SortOrder > y.SortOrder ? 1 : -1;
            }

            //w wypadku, gdy wartosci się zgadzają to bierzemy poprzednio ustawioną wartość.
            if (sortOrderResult > 0) return -1;
            // Reached only when SortOrder is equal; the inverted name result decides.
            if (sortOrderResult >= 0) return result;
            
            // Here x.SortOrder is smaller than y.SortOrder. For example, SortOrder 2 against 1
            // gives -1, so higher SortOrder values come first.
            return 1;
        }


        #endregion
    }
}
