/*
 * Defines manual-dispenser error codes, used as service-window result codes.
 */
using JaltaVan.Deco.UDCP.Error;

namespace JaltaVan.Deco.UDCP.Manual.Error
{
    internal enum DspErrors
    {
        ACCESS_DENIED = 60,
    }
}
