/*
 * Fills the shared ICanisters.CanisterList with one Canister per position up to MAXCANISTERS.
 * Positions below CFGManual.CanisterCount get default volumes, a colorant name and an enabled
 * state. The indexer casts list entries back to Canister.
 */
namespace JaltaVan.Deco.UDCP.Manual.Common
{
    public class Canisters : Config.ICanisters
    {
        public Canister this[int i]
        {
            get { return (Canister)Config.ICanisters.CanisterList[i]; }
        }

        public Canisters()
        {
            for (int i = 0; i < Config.ICanisters.MAXCANISTERS; ++i)
            {
                Config.ICanisters.CanisterList.Add(new Canister(i));
            }
        }
    }

    public class Canister : Config.ICanister
    {

        public Canister(int i)
            : base(i)
        {
            // Positions from CanisterCount upward keep only their base-class state. With the
            // default of 32, indices 0 to 31 are initialised.
            if (i < CFGManual.CanisterCount.Value)
            {
                Init(i);
            }
        }

        public void Init(int i)
        {
            size_ml.SetDefault(10000);
            min_ml.SetDefault(0);
            warn_ml.SetDefault(0);
            ml.SetDefault(size_ml.Value);
            LastDosed_ul.Value = 0;
            // Names are one-based, so index 0 gets "WT1".
            Colorant.SetDefault("WT" + (i + 1).ToString());
            Enabled.SetDefault(true);
            Dirty.Value = false;
        }
    }
}
