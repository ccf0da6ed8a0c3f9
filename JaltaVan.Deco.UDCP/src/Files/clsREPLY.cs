using System;

using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Interface;

namespace JaltaVan.Deco.UDCP.Files
{
    /// <summary>
    /// Reply.dat is the server's answer to the open Msg.dat: a [Reply] section with Code= the code
    /// of that message and Button= the DlgButtons value of the button pressed.
    /// </summary>
    internal static class clsREPLY
    {
        private const string SECTION = "Reply";
        private static DlgButtons _Button;

        /// <summary>
        /// Returns true when Reply.dat answers the last message sent with an integer button value.
        /// </summary>
        internal static bool Parse()
        {
            IniFile Reply = new IniFile(UDCPFileIO.GetUDCPFile(UDCPFileIO.enumFiles.REPLY_DAT));
            string Code = Reply.GetString(SECTION, "Code", "");
            string Button = Reply.GetString(SECTION, "Button", "");

            if (Code != clsMSG.LastMessageCode.ToString() || !Common.IsInteger(Button))
            {
                return false;
            }
            _Button = (DlgButtons)Convert.ToInt32(Button);
            return true;
        }

        /// <summary>
        /// OK or YES confirms the current command, any other button aborts it.
        /// </summary>
        internal static void Execute()
        {
            if (_Button == DlgButtons.OK || _Button == DlgButtons.YES)
            {
                UDCP.Driver.Confirm();
            }
            else
            {
                UDCP.Driver.Abort();
            }
        }
    }
}
