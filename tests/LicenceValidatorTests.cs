/*
 * Checks the licence reader against files the tests write themselves. Licence builds the XML from
 * the validator's name constants and signs it with the test's RSA key pair. It then encrypts it
 * with the pass key through EncryptWithKey and base64-encodes the UTF-8 bytes. xUnit makes a new
 * instance per test, so each test gets its own key pair and temporary folder, which Dispose
 * deletes with its contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Xunit;

public class LicenceValidatorTests : IDisposable
{
    private const string PassKey = "pass key of the tests";
    private readonly RSA rsa = RSA.Create();
    private readonly string folder = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString() );

    public LicenceValidatorTests()
    {
        Directory.CreateDirectory( folder );
    }

    public void Dispose()
    {
        Directory.Delete( folder, true );
    }

    // a licence file as the licence maker writes it: signed xml, encrypted with the pass key, in base64
    private string Licence( string user, DateTime? expiry, int purchased, int products, string notes,
        Func<string, string> afterSigning = null )
    {
        var xmlDoc = new XmlDocument();
        var licence = xmlDoc.CreateElement( LicenceValidator.LicenceElementName );
        licence.SetAttribute( LicenceValidator.LicenseeAttributeName, user );
        // A null expiry is written as the never-expires marker. Other dates use the expiry format,
        // which has no fraction of a second, so the tests pass DateTime.Today-based dates that
        // read back equal.
        licence.SetAttribute( LicenceValidator.ExpiryDateAttributeName, ( expiry == null )
            ? LicenceValidator.NeverExpiresMarker
            : expiry.Value.ToString( LicenceValidator.ExpiryDateFormat ) );
        licence.SetAttribute( LicenceValidator.PurchaseQuantityAttributeName, purchased.ToString() );
        licence.SetAttribute( LicenceValidator.ProductQuantityAttributeName, products.ToString() );
        licence.SetAttribute( LicenceValidator.ExtraNotesAttributeName, notes );
        xmlDoc.AppendChild( licence );

        var signedXml = new SignedXml( xmlDoc ) { SigningKey = rsa };
        // An empty reference URI with the enveloped transform signs the whole document but leaves
        // out the Signature element, which is then appended inside the licence element.
        var reference = new Reference( "" );
        reference.AddTransform( new XmlDsigEnvelopedSignatureTransform() );
        signedXml.AddReference( reference );
        signedXml.ComputeSignature();
        licence.AppendChild( xmlDoc.ImportNode( signedXml.GetXml(), true ) );

        // afterSigning edits the text after the signature is computed, giving a well-formed
        // licence whose signature no longer matches.
        var xml = ( afterSigning == null ) ? xmlDoc.OuterXml : afterSigning( xmlDoc.OuterXml );

        return Convert.ToBase64String( Encoding.UTF8.GetBytes( LicenceValidator.EncryptWithKey( xml, PassKey ) ) );
    }

    private void Write( string fileName, string text )
    {
        File.WriteAllText( Path.Combine( folder, fileName ), text );
    }

    [Fact]
    public void LoadLicencesReadsAFolder()
    {
        var nextYear = DateTime.Today.AddYears( 1 );
        var first = Licence( "Ann", null, 2, 3, "first" );
        Write( "a1.lic", first );
        // Identical content makes one of the two files a duplicate. The expired c.lic, the garbage
        // e.lic and f.txt outside the pattern cover the other cases.
        Write( "a2.lic", first );
        Write( "b.lic", Licence( "Bob", nextYear, 1, 4, "second" ) );
        Write( "c.lic", Licence( "Cy", DateTime.Today.AddYears( -1 ), 5, 5, "old" ) );
        Write( "e.lic", "garbage" );
        Write( "f.txt", "not a licence" );

        List<LicenceInfo> licences;
        int seats;
        List<string> messages;
        LicenceValidator.LoadLicences( PassKey, rsa, folder, "*.lic", out licences, out seats, out messages );

        // the folder's order decides which of the two copies is read first and which is the duplicate
        var original = licences[ 0 ].FileName;
        var copy = ( original == "a1.lic" ) ? "a2.lic" : "a1.lic";
        // Only files that decode and are not duplicates are listed: e.lic and the copy are
        // missing, while the expired c.lic stays and is still valid.
        Assert.Equal( new[] { original, "b.lic", "c.lic" }, licences.ConvertAll( l => l.FileName ) );
        Assert.True( licences[ 0 ].Valid && !licences[ 0 ].Expired && licences[ 0 ].ExpiryDate == null );
        Assert.Equal( "Ann", licences[ 0 ].LicensedTo );
        Assert.Equal( 2, licences[ 0 ].PurchaseQuantity );
        Assert.Equal( 3, licences[ 0 ].ProductQuantity );
        Assert.Equal( "first", licences[ 0 ].ExtraNotes );
        Assert.True( licences[ 1 ].Valid && !licences[ 1 ].Expired );
        Assert.Equal( nextYear, licences[ 1 ].ExpiryDate );
        Assert.True( licences[ 2 ].Valid && licences[ 2 ].Expired );
        // Seats add purchase times product quantity over listed licences that have not expired:
        // Ann 2 × 3 plus Bob 1 × 4 gives 10. Cy's 5 × 5 is left out as expired, and the copy is
        // not counted again.
        Assert.Equal( 2 * 3 + 1 * 4, seats );
        Assert.Equal( 2, messages.Count );
        // Messages start with the file name and a colon, and the duplicate's message also names
        // the file it repeats.
        Assert.Contains( messages, m => m.StartsWith( copy + ": " ) && m.Contains( original ) );
        Assert.Contains( messages, m => m.StartsWith( "e.lic: " ) );
    }

    [Fact]
    public void ReadLicenceFieldsIsLenient()
    {
        bool valid, isExpiry, expired;
        string user, notes;
        DateTime? expiry;
        var lastYear = DateTime.Today.AddYears( -1 );

        LicenceValidator.ReadLicenceFields( PassKey, Licence( "Ann", lastYear, 1, 1, "n" ), rsa,
            out valid, out isExpiry, out expired, out user, out expiry, out notes );
        Assert.True( valid && isExpiry && expired );
        Assert.Equal( "Ann", user );
        Assert.Equal( lastYear, expiry );
        Assert.Equal( "n", notes );

        // Replacing the quoted value turns Ann into Eve after signing; the fields are still read,
        // with the changed name, but valid is false.
        var altered = Licence( "Ann", null, 1, 1, "n", xml => xml.Replace( "\"Ann\"", "\"Eve\"" ) );
        LicenceValidator.ReadLicenceFields( PassKey, altered, rsa,
            out valid, out isExpiry, out expired, out user, out expiry, out notes );
        Assert.False( valid );
        Assert.Equal( "Eve", user );

        // Input that is not a licence throws nothing here: all flags come back false and the
        // strings and date null.
        LicenceValidator.ReadLicenceFields( PassKey, "garbage", rsa,
            out valid, out isExpiry, out expired, out user, out expiry, out notes );
        Assert.False( valid || isExpiry || expired );
        Assert.Null( user );
        Assert.Null( expiry );
        Assert.Null( notes );
    }

    [Fact]
    public void ReadLicenceFieldsStrictThrowsOnlyWhenAsked()
    {
        bool valid, isExpiry, expired;
        string user, notes;
        DateTime? expiry;
        int? purchased, products;

        // The strict variant also returns both quantities. Its boolean chooses between throwing on
        // bad input and returning with valid false and null quantities.
        LicenceValidator.ReadLicenceFieldsStrict( PassKey, Licence( "Ann", null, 2, 3, "n" ), rsa, true,
            out valid, out isExpiry, out expired, out user, out expiry, out purchased, out products, out notes );
        Assert.True( valid && !isExpiry && !expired );
        Assert.Equal( 2, purchased );
        Assert.Equal( 3, products );

        Assert.ThrowsAny<Exception>( () => LicenceValidator.ReadLicenceFieldsStrict( PassKey, "garbage", rsa, true,
            out valid, out isExpiry, out expired, out user, out expiry, out purchased, out products, out notes ) );

        LicenceValidator.ReadLicenceFieldsStrict( PassKey, "garbage", rsa, false,
            out valid, out isExpiry, out expired, out user, out expiry, out purchased, out products, out notes );
        Assert.False( valid );
        Assert.Null( purchased );
        Assert.Null( products );
    }

    [Fact]
    public void EncryptWithKeyRoundTripsOnlyWithTheSameKey()
    {
        var cipher = LicenceValidator.EncryptWithKey( "some text", PassKey );

        Assert.Equal( "some text", LicenceValidator.DecryptWithKey( cipher, PassKey ) );
        // Any exception type passes, as long as the wrong key fails.
        Assert.ThrowsAny<Exception>( () => LicenceValidator.DecryptWithKey( cipher, "another key" ) );
    }

    [Fact]
    public void ExampleListsTheLicencesOfAFolder()
    {
        var keyFile = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".xml" );
        // ToXmlString(false) writes only the public parameters, the form the example reads back
        // with FromXmlString.
        File.WriteAllText( keyFile, rsa.ToXmlString( false ) );
        Write( "a.lic", Licence( "Ann", null, 2, 3, "n" ) );
        Write( "b.lic", Licence( "Bob", DateTime.Today.AddYears( -1 ), 1, 1, "n" ) );
        Write( "c.lic", "garbage" );

        var text = Program.Licences( folder, "*.lic", keyFile, PassKey );
        Assert.Contains( "a.lic: Ann, valid: True, expired: False, expires: never", text );
        Assert.Contains( "b.lic: Bob, valid: True, expired: True", text );
        // Seats is 6, from Ann's 2 × 3 alone, as Bob's licence has expired; c.lic appears only as
        // a message line.
        Assert.Contains( "Seats: 6", text );
        Assert.Contains( "c.lic: ", text );

        // A public key from another pair leaves the files readable but their signatures unmatched,
        // so both licences report valid: False.
        File.WriteAllText( keyFile, RSA.Create().ToXmlString( false ) );
        text = Program.Licences( folder, "*.lic", keyFile, PassKey );
        File.Delete( keyFile );
        Assert.Contains( "a.lic: Ann, valid: False", text );
        Assert.Contains( "b.lic: Bob, valid: False", text );
    }

    [Fact]
    public void FormatNamesReadThroughSecretString()
    {
        // These expected strings pin the names and date format that licence files share with the
        // validator. Licence builds its XML from the same constants, so without this test a
        // changed constant would still pass the others.
        Assert.Equal( "NEVER", LicenceValidator.NeverExpiresMarker );
        Assert.Equal( "License", LicenceValidator.LicenceElementName );
        Assert.Equal( "Username", LicenceValidator.LicenseeAttributeName );
        Assert.Equal( "ExpiryDate", LicenceValidator.ExpiryDateAttributeName );
        Assert.Equal( "ExtraNotes", LicenceValidator.ExtraNotesAttributeName );
        Assert.Equal( "dd-MMM-yyyy HH:mm:ss", LicenceValidator.ExpiryDateFormat );
        Assert.Equal( "Signature", LicenceValidator.SignatureElementName );
    }
}
