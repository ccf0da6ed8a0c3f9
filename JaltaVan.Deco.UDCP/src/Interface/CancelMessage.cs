namespace JaltaVan.Deco.UDCP.Interface
{
    /// <summary>
    /// Message that cancels the current dialog
    /// </summary>
    public class CancelMessage : Message
    {
        /// <summary>
        /// Cancel message without buttons
        /// </summary>
        public CancelMessage()
            : base(0, DlgType.CANCEL, DlgButtons.NONE)
        {
        }
    }
}
