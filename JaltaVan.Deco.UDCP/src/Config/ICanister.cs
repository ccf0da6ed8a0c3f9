/*
 * Holds the level, limits and flags of one canister as IniVariable fields whose keys share a
 * "Canister_N_" prefix built from a zero-based index, and renders them as key = value lines. Set
 * changes the level only when the request is at or above the minimum and the canister is enabled,
 * cutting it to the size. Add builds on Set to apply a change, record it in dosed_ul and mark the
 * canister dirty.
 */
namespace JaltaVan.Deco.UDCP.Config
{
    /// <summary>
    /// Contains the settings and level of a single canister
    /// </summary>
    public class ICanister
    {
        private string _tag;
        public IniVariable<decimal> ml;
        public IniVariable<decimal> size_ml;
        public IniVariable<decimal> min_ml;
        public IniVariable<decimal> warn_ml;
        public IniVariable<decimal> LastDosed_ul;
        public IniVariable<bool> Enabled;
        public IniVariable<string> Colorant;
        public IniVariable<bool> Dirty;

        public string tag
        {
            get
            {
                return _tag;
            }
        }

        public override string ToString()
        {
            string Result;

            // A disabled canister reports a level of -1 instead of its stored level.
            if (Enabled.Value)
                Result = _tag + "ml = " + ml.ToString() + "\r\n";
            else
                Result = _tag + "ml = " + (-1).ToString() + "\r\n";

            Result = Result + _tag + "size_ml = " + size_ml.ToString() + "\r\n";
            Result = Result + _tag + "min_ml = " + min_ml.ToString() + "\r\n";
            Result = Result + _tag + "warn_ml = " + warn_ml.ToString() + "\r\n";
            Result = Result + _tag + "ColorantName = " + Colorant.ToString() + "\r\n";
            Result = Result + _tag + "dosed_ul = " + LastDosed_ul.ToString() + "\r\n";
            return Result;
        }

        public ICanister(int i)
        {
            // Index 0 gives the prefix "Canister_1_", so every key below reads like
            // "Canister_1_ml".
            _tag = "Canister_" + (i + 1).ToString() + "_";
            ml = new IniVariable<decimal>(_tag + "ml");
            size_ml = new IniVariable<decimal>(_tag + "size_ml");
            min_ml = new IniVariable<decimal>(_tag + "min_ml");
            warn_ml = new IniVariable<decimal>(_tag + "warn_ml");
            LastDosed_ul = new IniVariable<decimal>(_tag + "dosed_ul");
            Enabled = new IniVariable<bool>(_tag + "Enabled");
            Colorant = new IniVariable<string>(_tag + "ColorantName");
            Dirty = new IniVariable<bool>(_tag + "Dirty");
        }

        /// <summary>
        /// Sets the canister level, limited to the canister size.
        /// Fails when the level is below the minimum or the canister is disabled.
        /// </summary>
        public bool Set(decimal ml)
        {
            // The request is checked before it is cut to size, so a request above the size still
            // passes: with size 500, a request of 600 stores 500.
            bool Ok = ml >= min_ml.Value && Enabled.Value;

            if (Ok)
            {
                if (ml > size_ml.Value)
                    ml = size_ml.Value;

                this.ml.Value = ml;
            }
            return Ok;
        }

        /// <summary>
        /// Adds an amount to the canister level, records the dosed amount and marks the canister dirty
        /// </summary>
        public bool Add(decimal ml)
        {
            // Add passes the new total to Set, so taking out more than leaves min_ml fails and
            // changes nothing.
            bool Ok = Enabled.Value && Set(this.ml.Value + ml);

            if (Ok)
            {
                // The sign is flipped and ml is turned into microlitres: removing 2 ml (ml = -2)
                // adds 2000 to dosed_ul.
                LastDosed_ul.Value += -ml * 1000;
                // A zero change leaves the dirty flag as it is.
                if (ml != 0)
                    Dirty.Value = true;
            }
            return Ok;
        }
    }
}
