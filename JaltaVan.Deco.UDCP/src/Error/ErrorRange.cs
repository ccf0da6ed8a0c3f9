using System;

namespace JaltaVan.Deco.UDCP.Error
{
    ///<summary>
    ///Structure is used for error numbering.
    ///Required for searching error range
    ///</summary>
    public struct ErrorRange
    {
        public int[] Nr;
        public String[] strErrors;

        /// <summary>
        /// Stores the passed array references. The arrays are not copied.
        /// </summary>
        public ErrorRange(int[] Nr, String[] strErrors)
        {
            this.Nr = Nr;
            this.strErrors = strErrors;
        }
    }
}
