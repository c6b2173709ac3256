/*
 * Stores transaction kinds in a signed byte, with None as 0.
 */
namespace SelvaDex.DPEnum.Enums
{
    public enum TransactionType: sbyte
    {
        None = 0,
        /// <summary>
        /// I2C has no value of its own, so it takes 2, one past Nat.
        /// </summary>
        Nat = 1, I2C,
    }
}
