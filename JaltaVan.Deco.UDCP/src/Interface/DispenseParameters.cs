using System;

namespace JaltaVan.Deco.UDCP.Interface
{
    /// <summary>
    /// Contains the parameters and methods for each dosing operation.
    /// </summary>
    public class DispenseParameters
    {
        /// <summary>
        /// Fixed 100 slots indexed by canister, whatever the real canister count.
        /// </summary>
        private const int MAX_CANISTERS = 100;

        public Decimal[] Amount;
        public Decimal[] ShotAmount;
        public Decimal[] Accuracy;

        public DispenseParameters()
        {
            Amount = new Decimal[MAX_CANISTERS];
            ShotAmount = new Decimal[MAX_CANISTERS];
            Accuracy = new Decimal[MAX_CANISTERS];
            Clear();
        }

        /// <summary>
        /// Resets amounts, shot amounts and accuracies of all canisters to zero.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < MAX_CANISTERS; i++)
            {
                Amount[i] = 0;
                ShotAmount[i] = 0;
                Accuracy[i] = 0;
            }
        }

        /// <summary>
        /// Resets amounts and shot amounts of all canisters to zero.
        /// </summary>
        public void ResetAmount()
        {
            // Unlike Clear, this keeps Accuracy.
            for (int i = 0; i < MAX_CANISTERS; i++)
            {
                Amount[i] = 0;
                ShotAmount[i] = 0;
            }
        }
    }
}
