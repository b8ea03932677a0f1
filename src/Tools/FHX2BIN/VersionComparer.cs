using System;
using System.Collections.Generic;

// the order of two versions, as the Version column of AboutDialog sorts them
internal class VersionComparer {
   public int Compare(Version x, Version y) {
      return Comparer<Version>.Default.Compare(x, y);
   }
}
