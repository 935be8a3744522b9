/*
 * Pairs a name string with an untyped ArrayList of entries.
 */
using System.Collections;

namespace TransSymbolList {
   public class FolderStruct
   {
      public string sName;
      public ArrayList listStock;
   }
}
