using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

// The library's one short example: the About dialog of a product. Given a folder, a file pattern,
// a public key file (the RSA public key in its XML form) and a pass key, its Licensing button shows
// the licences of that folder.
static class Program {
   [STAThread]
   static void Main(string[] args) {
      AboutDialog dialog = new AboutDialog(AboutDialog.Logo, SystemIcons.Application, "FHX2BIN", "Version 1.0",
         "Converts FHX files to binary files.", "https://example.org/purchases");
      if (args.Length == 4) {
         dialog.ShowLicensing = true;
         dialog.LicensingChanged += (sender, e) => MessageBox.Show(Licences(args[0], args[1], args[2], args[3]), "Licences");
      }
      dialog.ShowDialog();
   }

   internal static string Licences(string folder, string pattern, string publicKeyFile, string passKey) {
      RSA publicKey = RSA.Create();
      publicKey.FromXmlString(File.ReadAllText(publicKeyFile));
      List<LicenceInfo> licences;
      int seats;
      List<string> messages;
      LicenceValidator.LoadLicences(passKey, publicKey, folder, pattern, out licences, out seats, out messages);

      StringBuilder text = new StringBuilder();
      foreach (LicenceInfo licence in licences) {
         text.AppendLine(string.Format("{0}: {1}, valid: {2}, expired: {3}, expires: {4}", licence.FileName, licence.LicensedTo,
            licence.Valid, licence.Expired, licence.ExpiryDate == null ? "never" : licence.ExpiryDate.ToString()));
      }
      text.AppendLine("Seats: " + seats);
      messages.ForEach(m => text.AppendLine(m));
      return text.ToString();
   }
}
