/*
 * Holds one licence record's fields; a null ExpiryDate means no expiry date, which
 * Program.Licences prints as never.
 */
using System;

// one licence file as LicenceValidator.LoadLicences read it
internal class LicenceInfo
{
    internal bool Valid { get; set; }
    internal string FileName { get; set; }
    internal DateTime? ExpiryDate { get; set; }
    internal bool Expired { get; set; }
    internal string LicensedTo { get; set; }
    internal int PurchaseQuantity { get; set; }
    internal int ProductQuantity { get; set; }
    internal string ExtraNotes { get; set; }
}
