using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Vector.PopupList.Data.Util
{
  /// <summary>
  /// Represents a simple vector of Booleans that occupies one byte of memory.
  /// </summary>
  internal struct BitVector8
  {
    #region Constructor & Destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="BitVector8"/> class.
    /// </summary>
    /// <param name="data">An 8-bit unsigned integer that contains the initial state of the value for the new <see cref="BitVector8"/>.</param>
    public BitVector8(int data)
    {
      // Only the low eight bits are kept, so 0x1FF is stored as 0xFF.
      mData = (byte)data;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BitVector8"/> class.
    /// </summary>
    /// <param name="value">A <see cref="BitVector8"/> that contains the initial state of the object.</param>
    public BitVector8(BitVector8 value)
    {
      mData = value.mData;
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Gets or sets the value of the bit at a specified index.
    /// </summary>
    public bool this[int bit]
    {
      get
      {
        // The indexer takes a bit mask, not a bit position. bit = 4 tests 0x04, and a mask with
        // several bits is true only when all of them are set. The comparison is against (byte)bit,
        // so bits above 0xFF in the mask are ignored.
        return (mData & bit) == (byte)bit;
      }

      set
      {
        if (value)
        {
          // Sets every bit of the mask, so 0x03 sets bits 0 and 1 together.
          mData = (byte)(mData | (byte)bit);
        }
        else
        {
          // Clears every bit of the mask and leaves the other bits unchanged.
          mData = (byte)(mData & (byte)~bit);
        }
      }
    }

    /// <summary>
    /// Gets a 32-bit integer that represents the value of the 
    /// <see cref="BitVector8"/> as an encoded integer.
    /// </summary>
    public int Data
    {
      get 
      { 
          return mData;
      }
    }

    /// <summary>
    /// Determines whether a specified <see cref="System.Object"/> is equal to the
    /// current <see cref="BitVector8"/>.
    /// </summary>
    /// <param name="o">The <see cref="System.Object"/> to compare to the current instance.</param>
    /// <returns>true if <paramref name="o"/> is a <see cref="BitVector8"/> that has the same 
    ///          value as the current instance; otherwise, false.
    /// </returns>
    public override bool Equals(object o)
    {
      if (!(o is BitVector8))
      {
        return false;
      }

      return mData == ((BitVector8)o).mData;
    }

    /// <summary>
    /// Serves as a hash function for the <see cref="BitVector8"/> class.
    /// </summary>
    /// <returns>A hash code for the current <see cref="BitVector8"/>.</returns>
    public override int GetHashCode()
    {
      // The hash comes from the base implementation rather than from mData.
      return base.GetHashCode();
    }

    /// <summary>
    /// Converts the value of the specified <see cref="BitVector8"/> to an 
    /// equivalent string representation 
    /// </summary>
    /// <param name="value">A <see cref="BitVector8"/> to convert.</param>
    /// <returns>The string representation of the value of the <paramref name="value"/> parameter.</returns>
    public static string ToString(BitVector8 value)
    {
      // The result is always 19 characters: the 11-character prefix, 8 digits and a closing brace.
      StringBuilder sb = new StringBuilder(20);

      sb.Append("BitVector8{");

      byte bits = value.mData;

      // Digits are written from the most significant bit down, so 0x05 gives
      // "BitVector8{00000101}".
      for (int i = 0; i < 8; ++i)
      {
        if ((bits & 0x80) != 0)
        {
          sb.Append("1");
        }
        else
        {
          sb.Append("0");
        }
        // On a byte the shift drops bit 7, so each pass moves the next bit into 0x80.
        bits <<= 1;
      }

      sb.Append("}");

      return sb.ToString();
    }

    /// <summary>
    /// Converts the value of the specified <see cref="BitVector8"/> to an 
    /// equivalent string representation.
    /// </summary>
    /// <returns>The string representation of the value of this instance.</returns>
    public override string ToString()
    {
      return ToString(this);
    }
    #endregion

    #region Private members

    /// <summary>
    /// The data.
    /// </summary>
    private byte mData;

    #endregion
  }
}
