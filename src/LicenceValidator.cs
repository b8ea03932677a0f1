/*
 * Loads licence files from a folder and reads each one as AES-encrypted, RSA-signed XML. The file
 * text is Base64-decoded, decrypted with a key derived from a caller-supplied string, and checked
 * against an XML signature. The attributes of its first licence element are then read into out
 * parameters. LoadLicences drives ReadLicenceFieldsStrict for every matching file, skips exact
 * duplicates, collects per-file error messages, and sums purchase times product quantity over
 * valid, unexpired licences. EncryptWithKey and DecryptWithKey share DeriveKey and the nested
 * AesStringCipher, so text encrypted with one key string decrypts only with that same string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Security;

internal class LicenceValidator
{
    /// <summary>
    /// The constructor is private and every member is static, so the class is never instantiated.
    /// </summary>
    private LicenceValidator()
    {
    }

    // not localized 
    internal static string NeverExpiresMarker
    {
        get
        {
            // Each such property builds a new SecretString on every access, sets its TripleDES key
            // type, reads the value from the two arguments and calls Clean before returning the
            // result.
            var x = new SecretString();
            x.SetKey( SecretString.SecretStringKeyType.TripleDES );
            var t = x.Read( "kKJFGkL8wpQ=", "TkVWRVI=" );
            x.Clean();
            return t;
        }
    }

    // not localized 
    internal static string LicenceElementName
    {
        get
        {
            var x = new SecretString();
            x.SetKey( SecretString.SecretStringKeyType.TripleDES );
            var t = x.Read( "NEK7uDqVvZg=", "TGljZW5zZQ==" );
            x.Clean();
            return t;
        }
    }

    // not localized 
    internal static string LicenseeAttributeName
    {
        get
        {
            var x = new SecretString();
            x.SetKey( SecretString.SecretStringKeyType.TripleDES );
            var t = x.Read( "GUnxOzZ3my7Wyy28nLcsxg==", "VXNlcm5hbWU=" );
            x.Clean();
            return t;
        }
    }

    // not localized 
    internal static string ExpiryDateAttributeName
    {
        get
        {
            var x = new SecretString();
            x.SetKey( SecretString.SecretStringKeyType.TripleDES );
            var t = x.Read( "pBk6GVKyh8jBXMU1JGgVqg==", "RXhwaXJ5RGF0ZQ==" );
            x.Clean();
            return t;
        }
    }

    // not localized 
    internal static string PurchaseQuantityAttributeName
    {
        // Unlike most of the other name properties, this one returns a plain literal.
        get { return "PurchaseQuantity"; }
    }

    // not localized
    internal static string ProductQuantityAttributeName
    {
        get { return "ProductQuantity"; }
    }

    // not localized
    internal static string ExtraNotesAttributeName
    {
        get
        {
            var x = new SecretString();
            x.SetKey( SecretString.SecretStringKeyType.TripleDES );
            var t = x.Read( "dl3dA9l7e6XD6xpFbmcl7A==", "RXh0cmFOb3Rlcw==" );
            x.Clean();
            return t;
        }
    }

    // not localized 
    internal static string ExpiryDateFormat
    {
        get
        {
            var x = new SecretString();
            x.SetKey( SecretString.SecretStringKeyType.TripleDES );
            var t = x.Read( "nHKnPMmdoUfetB++rlm+tUjgCf7jvDNA", "ZGQtTU1NLXl5eXkgSEg6bW06c3M=" );
            x.Clean();
            return t;
        }
    }

    // not localized 
    internal static string SignatureElementName
    {
        get
        {
            var x = new SecretString();
            x.SetKey( SecretString.SecretStringKeyType.TripleDES );
            var t = x.Read( "xEPOKKhkDHBWzCUkGafIXw==", "U2lnbmF0dXJl" );
            x.Clean();
            return t;
        }
    }

    /// <summary>
    /// Outputs are created fresh on every call. A file that throws anywhere adds a "name: message"
    /// entry to exceptionMessageList instead of a LicenceInfo.
    /// </summary>
    internal static void LoadLicences( String stringKey, RSA rsaPublicKey, String folder,
        String authorisedName, out List<LicenceInfo> licenceFileList, out int licenceNumbersInvalid,
        out List<string> exceptionMessageList )
    {
        Dictionary<string, string> dictionaryXML = new Dictionary<string, string>();
        licenceFileList = new List<LicenceInfo>();
        licenceNumbersInvalid = 0;
        exceptionMessageList = new List<string>();

        // authorisedName is used as the search pattern, so it can be a wildcard such as "*.lic" or
        // one exact file name.
        foreach( var x in Directory.EnumerateFiles( folder, authorisedName ) )
        {
            string fileName = Path.GetFileName( x );

            try
            {
                var xml = File.ReadAllText( x );

                // Duplicates are matched on the exact full file text, so the second identical file
                // is rejected with a message naming the first one. Which copy counts as the first
                // depends on enumeration order.
                if( dictionaryXML.ContainsKey( xml ) )
                {
                    throw( new Exception( "The licence has been duplicated! It is a copy of " +
                        dictionaryXML[ xml ] + "." ) );
                }
                else
                {
                    // The text is recorded before parsing, so a later copy of a broken file is
                    // still reported as a duplicate.
                    dictionaryXML.Add( xml, fileName );

                    bool valid;
                    bool isExpiry;
                    bool isExpired;
                    string licensedTo;
                    DateTime? expiryDate;
                    int? purchased;
                    int? activated;
                    string notes;
                    // throwEx is true, so any decode, decrypt, signature or parse failure reaches
                    // the catch below with its own message.
                    LicenceValidator.ReadLicenceFieldsStrict( stringKey, xml, rsaPublicKey, true, out valid, out isExpiry,
                        out isExpired, out licensedTo, out expiryDate, out purchased, out activated, out notes );

                    var t = new LicenceInfo { Valid = valid,
                                              FileName = fileName,
                                              ExpiryDate = expiryDate,
                                              Expired = ( expiryDate != null && expiryDate.Value <= System.DateTime.Now ),
                                              LicensedTo = licensedTo,
                                              PurchaseQuantity = purchased.Value,
                                              ProductQuantity = activated.Value,
                                              ExtraNotes = notes };
                    licenceFileList.Add( t );

                    if( t.Valid && t.Expired == false )
                    {
                        // For example, a valid unexpired licence with PurchaseQuantity 3 and
                        // ProductQuantity 2 adds 6. Invalid or expired licences add nothing but
                        // still appear in the list.
                        licenceNumbersInvalid += ( purchased.Value * activated.Value );
                    }
                }
            }
            catch( Exception exception )
            {
                exceptionMessageList.Add( fileName + ": " + exception.Message );
                continue;
            }
        }

        // The list is sorted by file name after loading, so its order does not follow directory
        // enumeration.
        licenceFileList = licenceFileList.OrderBy( a => a.FileName ).ToList();
    }
    
    /// <summary>
    /// Lenient reader: any failure is swallowed and every output comes back as false or null.
    /// Callers cannot tell a bad signature from a broken file, except that a bad signature still
    /// fills in licensedTo and the other fields.
    /// </summary>
    internal static void ReadLicenceFields( String stringKey, String stringCipher, RSA rsaPublicKey,
        out bool isValid, out bool isExpiry, out bool isExpired, out string licensedTo, out DateTime? expiryDate,
        out string notes )
    {
        String stringAlgoRijndael = "Rijndael";
        String stringAlgoTripleDES = "TripleDES";

        // The outputs are assigned before the try so that they are definitely set on every path.
        isValid = false;
        isExpiry = false;
        isExpired = false;
        licensedTo = null;
        expiryDate = null;
        notes = null;

        try
        {
            String strKey32 = "Yfa0sIrLZMYs17YoK83cDA==";
            String strKeyIV = "DY0js6ltT2t7FFSXMbXHJQ==";

            String t_key_key = "DY0js6ltT2sYfHEEw6oH8uXzvFdIM4sAPeQfLdllPptZY1zhmKRqRMc1Mwpo8GSJ";
            String t_key_iv = "DY0js6ltT2tpJtz/7xukzg==";

            String t_tag_key = "DY0js6ltT2stXTVcBX9Rzw==";
            String t_tag_iv = "DY0js6ltT2sYfHEEw6oH8m+5LSkSMH8+";

            String t_val_key = "DY0js6ltT2sYfHEEw6oH8kbteeztsOK9";
            String t_val_iv = "mlmSBlZBX4IjE9ZcEBm41UM7T6nZV2Z/";

            String t_notes_key = "mlmSBlZBX4IjE9ZcEBm41cV/m7YuQLcx";
            String t_notes_iv = "mlmSBlZBX4IjE9ZcEBm41WCG1kmC5iffKCJgivaip/8=";

            var ignore = new string[] { stringAlgoRijndael, stringAlgoTripleDES, strKey32, strKeyIV,
                                        t_key_key, t_key_iv, t_tag_key, t_tag_iv, t_val_key, t_val_iv, 
                                        t_notes_key, t_notes_iv, stringCipher };

            // stringCipher carries two Base64 layers. The outer one is decoded here to UTF-8 text,
            // and that text is the Base64 ciphertext that DecryptWithKey decodes again.
            var stringXML = Encoding.UTF8.GetString( Convert.FromBase64String( stringCipher ) );

            stringXML = DecryptWithKey( stringXML, stringKey );

            // The signature is checked on the decrypted plaintext. A failed check only sets
            // isValid to false and does not stop the fields from being read.
            bool signatureVerified = VerifyXMLSignature( stringXML, rsaPublicKey );

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml( stringXML );

            // Only the first licence element is read. If there is none, or an attribute used below
            // is missing, the resulting null reference lands in the catch.
            XmlNode nodeLicense = xmlDoc.GetElementsByTagName( LicenceElementName )[ 0 ];
            XmlAttribute attrUserName = nodeLicense.Attributes[ LicenseeAttributeName ];
            XmlAttribute attrExpiryDate = nodeLicense.Attributes[ ExpiryDateAttributeName ];
            XmlAttribute attrProductQuantity = nodeLicense.Attributes[ ProductQuantityAttributeName ];
            XmlAttribute attrExtraNote = nodeLicense.Attributes[ ExtraNotesAttributeName ];

            // The expiry attribute either equals the never-expires marker exactly or must parse
            // with ExpiryDateFormat; anything else throws.
            if( attrExpiryDate.InnerText == NeverExpiresMarker )
            {
                isValid = signatureVerified;
                isExpiry = false;
                isExpired = false;
                licensedTo = attrUserName.InnerText;
                expiryDate = null;
                notes = attrExtraNote.InnerText;
            }
            else
            {
                isValid = signatureVerified;
                isExpiry = true;
                isExpired = false;
                licensedTo = attrUserName.InnerText;
                // Parsing uses the current culture's format info, so any culture-dependent parts
                // of the format are read with the running thread's culture.
                expiryDate = DateTime.ParseExact( attrExpiryDate.InnerText, ExpiryDateFormat,
                    System.Globalization.DateTimeFormatInfo.CurrentInfo,
                    System.Globalization.DateTimeStyles.None );
                notes = attrExtraNote.InnerText;

                // A date earlier than the current local time marks the licence as expired; a date
                // equal to now does not.
                if( expiryDate.Value.CompareTo( System.DateTime.Now ) < 0 )
                {
                    isExpired = true;
                }
            }
        }
        catch( Exception )
        {
            isValid = false;
            isExpiry = false;
            isExpired = false;
            licensedTo = null;
            expiryDate = null;
            notes = null;
        }

        return;
    }

    /// <summary>
    /// Same steps as ReadLicenceFields, but it also returns the two quantities and, when throwEx is
    /// true, rethrows after resetting every output.
    /// </summary>
    internal static void ReadLicenceFieldsStrict( String stringKey, String stringCipher, RSA rsaPublicKey, bool throwEx,
        out bool isValid, out bool isExpiry, out bool isExpired, out string licensedTo, out DateTime? expiryDate,
        out int? purchaseQuantity, out int? productQuantity, out string extraNotes )
    {
        String stringAlgoRijndael = "Rijndael";
        String stringAlgoTripleDES = "TripleDES";

        try
        {
            String strKey32 = "Yfa0sIrLZMYs17YoK83cDA==";
            String strKeyIV = "DY0js6ltT2t7FFSXMbXHJQ==";
            
            String t_key_key = "DY0js6ltT2sYfHEEw6oH8uXzvFdIM4sAPeQfLdllPptZY1zhmKRqRMc1Mwpo8GSJ";
            String t_key_iv = "DY0js6ltT2tpJtz/7xukzg==";

            String t_tag_key = "DY0js6ltT2stXTVcBX9Rzw==";
            String t_tag_iv = "DY0js6ltT2sYfHEEw6oH8m+5LSkSMH8+";

            String t_val_key = "DY0js6ltT2sYfHEEw6oH8kbteeztsOK9";
            String t_val_iv = "mlmSBlZBX4IjE9ZcEBm41UM7T6nZV2Z/";

            String t_notes_key = "mlmSBlZBX4IjE9ZcEBm41cV/m7YuQLcx";
            String t_notes_iv = "mlmSBlZBX4IjE9ZcEBm41WCG1kmC5iffKCJgivaip/8=";

            var ignore = new string[] { stringAlgoRijndael, stringAlgoTripleDES, strKey32, strKeyIV,
                                        t_key_key, t_key_iv, t_tag_key, t_tag_iv, t_val_key, t_val_iv, 
                                        t_notes_key, t_notes_iv, stringCipher };

            var stringXML = Encoding.UTF8.GetString( Convert.FromBase64String( stringCipher ) );

            stringXML = DecryptWithKey( stringXML, stringKey );

            bool signatureVerified = VerifyXMLSignature( stringXML, rsaPublicKey );

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml( stringXML );

            XmlNode nodeLicense = xmlDoc.GetElementsByTagName( LicenceElementName )[ 0 ];
            XmlAttribute attrUserName = nodeLicense.Attributes[ LicenseeAttributeName ];
            XmlAttribute attrExpiryDate = nodeLicense.Attributes[ ExpiryDateAttributeName ];
            XmlAttribute attrPurcharseQuantity = nodeLicense.Attributes[ PurchaseQuantityAttributeName ];
            XmlAttribute attrProductQuantity = nodeLicense.Attributes[ ProductQuantityAttributeName ];
            XmlAttribute attrExtraNote = nodeLicense.Attributes[ ExtraNotesAttributeName ];

            if( attrExpiryDate.InnerText == NeverExpiresMarker )
            {
                isValid = signatureVerified;
                isExpiry = false;
                isExpired = false;
                licensedTo = attrUserName.InnerText;
                expiryDate = null;
                // The quantities are optional: a missing attribute gives null, while non-numeric
                // text makes Convert.ToInt32 throw, which lands in the catch.
                purchaseQuantity = ( ( attrPurcharseQuantity == null )
                                 ? ( ( int? )null )
                                 : ( Convert.ToInt32( attrPurcharseQuantity.InnerText ) ) );
                productQuantity = ( ( attrProductQuantity == null )
                                 ? ( ( int? )null )
                                 : ( Convert.ToInt32( attrProductQuantity.InnerText ) ) );
                extraNotes = attrExtraNote.InnerText;
            }
            else
            {
                isValid = signatureVerified;
                isExpiry = true;
                isExpired = false;
                licensedTo = attrUserName.InnerText;
                expiryDate = DateTime.ParseExact( attrExpiryDate.InnerText, ExpiryDateFormat,
                    System.Globalization.DateTimeFormatInfo.CurrentInfo,
                    System.Globalization.DateTimeStyles.None );
                purchaseQuantity = ( ( attrPurcharseQuantity == null )
                                 ? ( ( int? )null )
                                 : ( Convert.ToInt32( attrPurcharseQuantity.InnerText ) ) );
                productQuantity = ( ( attrProductQuantity == null )
                                 ? ( ( int? )null )
                                 : ( Convert.ToInt32( attrProductQuantity.InnerText ) ) );
                extraNotes = attrExtraNote.InnerText;

                if( expiryDate.Value.CompareTo( System.DateTime.Now ) < 0 )
                {
                    isExpired = true;
                }
            }
        }
        catch( Exception )
        {
            isValid = false;
            isExpiry = false;
            isExpired = false;
            licensedTo = null;
            expiryDate = null;
            purchaseQuantity = null;
            productQuantity = null;
            extraNotes = null;

            // The outputs are reset before the rethrow, so callers catching the exception still
            // see all outputs as false or null.
            if( throwEx )
            {
                throw;
            }
        }

        return;
    }

    /// <summary>
    /// Parses the plaintext on its own and loads the first element with the signature tag name into
    /// SignedXml. Without such an element the load fails and the exception reaches the caller's
    /// catch.
    /// </summary>
    private static bool VerifyXMLSignature( String xmlPlain, RSA rsaPublicKey )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml( xmlPlain );
        SignedXml signedXml = new SignedXml( xmlDoc );

        XmlNodeList nodes = xmlDoc.GetElementsByTagName( SignatureElementName );
        signedXml.LoadXml( (XmlElement)nodes[ 0 ] );

        // CheckSignature returns false for a signature that does not match the given RSA public
        // key rather than throwing.
        return signedXml.CheckSignature( rsaPublicKey );
    }

    /// <summary>
    /// Inverse of DecryptWithKey. The readers expect one more Base64 layer around this output.
    /// </summary>
    internal static string EncryptWithKey( string stringCipher, string stringKey )
    {
        var e = new AesStringCipher( new AesEngine(), Encoding.UTF8 );

        e.SetPadding( new Pkcs7Padding() );
        return e.EncryptToBase64( stringCipher, DeriveKey( stringKey ) );
    }

    /// <summary>
    /// A wrong key string usually fails the padding check inside DoFinal and throws, so it is
    /// seldom returned as garbled text.
    /// </summary>
    internal static String DecryptWithKey( String w, string stringKey )
    {
        var e = new AesStringCipher( new AesEngine(), Encoding.UTF8 );
        e.SetPadding( new Pkcs7Padding() );
        var r = e.DecryptFromBase64( w, ( DeriveKey( stringKey ) ) );

        return r;
    }

    /// <summary>
    /// The fixed suffix makes the Base64 text at least 84 characters long, so Substring never
    /// throws even for an empty input. 32 Base64 characters encode 24 bytes, so only the first 24
    /// UTF-8 bytes of c affect the key. For example, "ab" yields the key from "ab" plus the first
    /// 22 suffix characters.
    /// </summary>
    internal static String DeriveKey( String c )
    {
        String secretKey = Convert.ToBase64String( Encoding.UTF8.GetBytes(
            c + "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789" ) );
        secretKey = secretKey.Substring( 0, 32 );

        return secretKey;
    }

    /// <summary>
    /// Wraps a BouncyCastle block cipher for string-to-Base64 use. The cipher is applied directly
    /// with no chaining mode or IV, so the same key and text always encrypt to the same output.
    /// </summary>
    internal class AesStringCipher
    {
        private readonly Encoding encoding;
        private readonly IBlockCipher cipher;
        /// <summary>
        /// bc is rebuilt on every Process call, so no buffered state from an earlier call carries
        /// over.
        /// </summary>
        private PaddedBufferedBlockCipher bc;
        private IBlockCipherPadding padding;

        internal AesStringCipher( IBlockCipher cipher, Encoding encoding )
        {
            this.cipher = cipher;
            this.encoding = encoding;
        }

        /// <summary>
        /// A null argument leaves any earlier padding in place instead of clearing it.
        /// </summary>
        internal void SetPadding( IBlockCipherPadding padding )
        {
            if( padding != null )
            {
                this.padding = padding;
            }
        }

        internal String EncryptToBase64( String text, String secretKey )
        {
            return Convert.ToBase64String( Process( true, encoding.GetBytes( text ), secretKey ) );
        }

        internal String DecryptFromBase64( String text, String secretKey )
        {
            var bytes = Process( false, Convert.FromBase64String( text ), secretKey );

            return encoding.GetString( bytes );
        }

        private byte[] Process( bool forEncryption, byte[] input, string secretKey )
        {
            try
            {
                // Without an explicit padding, BouncyCastle's PaddedBufferedBlockCipher falls back
                // to its default padding, so the encrypt and decrypt sides must make the same
                // SetPadding choice.
                bc = ( padding != null ) ? ( new PaddedBufferedBlockCipher( cipher, padding ) ) :
                    ( new PaddedBufferedBlockCipher( cipher ) );

                // The key is the encoded bytes of secretKey, so its byte length must be a valid
                // AES size. DeriveKey's 32 ASCII characters give 32 bytes, which selects AES-256.
                var key = encoding.GetBytes( secretKey );
                bc.Init( forEncryption, new KeyParameter( key ) );

                // DoFinal processes the whole input in one call. On decryption it strips the
                // padding and throws if the padding is invalid.
                return bc.DoFinal( input );
            }
            catch( CryptoException )
            {
                throw;
            }
        }
    }
}
