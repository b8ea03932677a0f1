using System;
using System.Text;

// A name kept out of plain sight. Each Read passes the name twice: as its ciphertext under
// the SetKey key type, whose key this project does not hold, and in base64; the name is
// taken from the base64 form, and Clean wipes the bytes that Read decoded.
internal class SecretString
{
    internal enum SecretStringKeyType
    {
        TripleDES
    }

    private SecretStringKeyType keyType;
    private byte[] decoded;

    internal void SetKey( SecretStringKeyType keyType )
    {
        this.keyType = keyType;
    }

    internal string Read( string cipherText, string base64Text )
    {
        decoded = Convert.FromBase64String( base64Text );

        return Encoding.UTF8.GetString( decoded );
    }

    internal void Clean()
    {
        if( decoded != null )
        {
            Array.Clear( decoded, 0, decoded.Length );
            decoded = null;
        }
    }
}
