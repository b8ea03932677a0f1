/*
 * Wraps the Rijndael core from RijndaelBase as an ICryptoTransform. The constructor packs the key
 * into 32-bit words, and in CBC mode the IV as well, then derives the round keys through SetupKey.
 * TransformBlock turns one 16-byte block into four words, runs InternalCipher or InternalDecipher
 * according to the direction fixed at construction, and writes the words back. TransformFinalBlock
 * zero-pads the remaining data to a multiple of 16 and passes each block through TransformBlock.
 */
using System;
using System.Security.Cryptography;

internal class RijndaelTransform : RijndaelBase, System.Security.Cryptography.ICryptoTransform
{
    /// <summary>
    /// Nothing in this class assigns it, so it stays false, and CanTransformMultipleBlocks tells
    /// callers to pass one block per TransformBlock call.
    /// </summary>
    private bool SupportMultipleBlocks;
    private RijndaelBase.CipherDirection enuBlockProcessor;
    private bool SupportCreatedInstances = true;

    public RijndaelTransform( int intAlgorithm, ref byte[] rgbKey, ref byte[] rgbIV, System.Security.Cryptography.CipherMode enuMode,
        RijndaelBase.CipherDirection enuBlockProcessor )
    {
        // Copies the key bytes into the Int32 [fixed] buffer...
        for ( int intCounter = 0 ; intCounter < rgbKey.Length / 4 ; intCounter++ )
        {
            // Packs each group of four key bytes little-endian, so bytes 01 02 03 04 become
            // 0x04030201; bytes beyond the last full group of four are not read.
            this.fixedKeys[ intCounter ] = ( uint )( ( uint )rgbKey[ intCounter * 4 + 3 ] << 24 |
                ( uint )rgbKey[ intCounter * 4 + 2 ] << 16 | ( uint )rgbKey[ intCounter * 4 + 1 ] << 8 |
                rgbKey[ intCounter * 4 ] );
        }

        this.enuCipherMode = enuMode;

        // Copies the 16 byte IV into 4 Int32 buffer...
        if ( this.enuCipherMode == System.Security.Cryptography.CipherMode.CBC )
        {
            // Reads exactly 16 IV bytes; in any other mode the IV argument is ignored.
            for ( int intCounter = 0 ; intCounter < 4 ; intCounter++ )
            {
                this.rgbIV[ intCounter ] = ( uint )( ( uint )rgbIV[ intCounter * 4 + 3 ] << 24 |
                    ( uint )rgbIV[ intCounter * 4 + 2 ] << 16 | ( uint )rgbIV[ intCounter * 4 + 1 ] << 8 | rgbIV[ intCounter * 4 ] );
            }
        }

        this.enuBlockProcessor = enuBlockProcessor;

        // Generate the Internal Keys...
        this.SetupKey( intAlgorithm, ref this.fixedKeys );
    }

    public void Dispose()
    {
    }

    public int TransformBlock( byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer,
        int outputOffset )
    {
        // Only the 16 bytes at inputOffset are read, whatever inputCount says. Because the block
        // is copied into this separate array first, input and output may be the same array, which
        // TransformFinalBlock relies on.
        uint[] rgBlock = new uint[4];

        // Copies data into 4 Int32 buffer...
        for ( int intCounter = 0 ; intCounter < 4 ; intCounter++ )
        {
            rgBlock[ intCounter ] = ( uint )( ( uint )inputBuffer[ intCounter * 4 + 3 + inputOffset ] << 24 |
                ( uint )inputBuffer[ intCounter * 4 + 2 + inputOffset ] << 16 | ( uint )
                inputBuffer[ intCounter * 4 + 1 + inputOffset ] << 8 | inputBuffer[ intCounter * 4 + inputOffset ] );
        }

        // For Enciphering data...
        if ( this.enuBlockProcessor == CipherDirection.Encipher )
        {
            this.InternalCipher( ref rgBlock );
        }
        else
        {
            // For Deciphering data...
            this.InternalDecipher( ref rgBlock );
        }

        // Copies data from the uint32 array...
        for ( int intCounter = 0 ; intCounter < 4 ; intCounter++ )
        {
            outputBuffer[ intCounter * 4 + outputOffset ] = Get_1st_byte( rgBlock[ intCounter ] );
            outputBuffer[ intCounter * 4 + 1 + outputOffset ] = Get_2nd_byte( rgBlock[ intCounter ] );
            outputBuffer[ intCounter * 4 + 2 + outputOffset ] = Get_3rd_byte( rgBlock[ intCounter ] );
            outputBuffer[ intCounter * 4 + 3 + outputOffset ] = Get_4th_byte( rgBlock[ intCounter ] );
        }

        return inputCount;
    }

    public byte[] TransformFinalBlock( byte[] inputBuffer, int inputOffset, int inputCount )
    {
        byte[] rgbOut;

        if ( inputCount > 0 )
        {
            // Rounds up to whole blocks: for 20 bytes the remainder is 4, so 16 + 16 = 32 bytes
            // are allocated and bytes 20 to 31 become zero; for 32 bytes nothing is added.
            int lngDataUnits = inputCount % 16;

            int lngNewInputCount = inputCount - lngDataUnits;

            if ( lngDataUnits > 0 )
            {
                lngNewInputCount += 16;
            }

            rgbOut = new byte[lngNewInputCount];

            System.Array.Copy( inputBuffer, inputOffset, rgbOut, 0, inputCount );

            for ( int intCounter = inputCount ; intCounter < lngNewInputCount ; intCounter++ )
            {
                rgbOut[ intCounter ] = 0x0;
            }

            // Each padded block is transformed in place inside rgbOut.
            for ( int intOffset = 0 ; intOffset < lngNewInputCount ; intOffset += 16 )
            {
                this.TransformBlock( rgbOut, intOffset, 16, rgbOut, intOffset );
            }
        }
        else
        {
            // With no input the result is an empty array and no block is processed.
            rgbOut = new byte[inputCount];
        }

        return rgbOut;
    }

    public bool CanReuseTransform
    {
        get { return SupportCreatedInstances; }
    }

    public bool CanTransformMultipleBlocks
    {
        get { return SupportMultipleBlocks; }
    }

    public int InputBlockSize
    {
        get { return this.intInputBlockSize; }
    }

    public int OutputBlockSize
    {
        get { return this.intOutputBlockSize; }
    }
}
