using System;

// the order of two versions, as the Version column of AboutDialog sorts them
internal class VersionComparer {
   public int Compare(Version x, Version y) {
      return x == null ? (y == null ? 0 : -1) : x.CompareTo(y);
   }
}
