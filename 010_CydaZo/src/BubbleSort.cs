/*
 * Returns a new list of the same DSNLayerData items, bubble-sorted by BottomPt: descending when
 * order is false and ascending when it is true. The input list keeps its own order. Swaps happen
 * only on a strict greater-than, so items with equal BottomPt keep their relative order.
 */
using System.Collections.Generic;

namespace CydaZo {
   public class BubbleSort {
      public static List<DSNLayerData> MySort(List<DSNLayerData> sortList, bool order) {            //Sort list information
         var templist = new List<DSNLayerData>();
         var returnlist = new List<DSNLayerData>();

         foreach (var vl in sortList) {
            templist.Add(vl);
         }

         var listCount = templist.Count;
         DSNLayerData tempObject;
         if (order == false) //Largest to Smallest
            {
            // Each pass bubbles the largest remaining BottomPt down to index pass. For example, 1,
            // 3, 2 becomes 3, 1, 2 after the first pass and 3, 2, 1 after the second.
            for (var pass = 0; pass < listCount; pass++) {
               for (var i = listCount - 1; i > pass; i--) {
                  if (templist[i].BottomPt > templist[i - 1].BottomPt) {
                     tempObject = templist[i - 1];
                     templist[i - 1] = templist[i];
                     templist[i] = tempObject;
                  }
               }
            }
         } else //smallest to largest
            {
            // Each pass carries the largest remaining BottomPt up to index listCount − pass − 1.
            for (var pass = 0; pass < listCount - 1; pass++) {
               for (var i = 0; i < listCount - pass - 1; i++) {
                  if (templist[i].BottomPt > templist[i + 1].BottomPt) {
                     tempObject = templist[i];
                     templist[i] = templist[i + 1];
                     templist[i + 1] = tempObject;
                  }
               }
            }
         }
         returnlist = templist;
         return returnlist;
      }
   }
}
