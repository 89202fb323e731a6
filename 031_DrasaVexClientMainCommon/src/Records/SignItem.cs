/*
 * Pairs a signing slot with its signer in a value type; the constructor sets both public fields.
 */
namespace DrasaVex.Client.Main.Common.Records
{
    /// <summary> Слот + Подписант </summary>
    public struct SignItem
    {
        public EnSignSlot Slot;
        public Signer Signer;
        public SignItem
        ( EnSignSlot aSlot
        , Signer aSigner
        )
        {
            Slot = aSlot;
            Signer = aSigner;
        }
    }
}
