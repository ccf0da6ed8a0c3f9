using System;
using System.IO;
using System.Collections.Generic;

using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Logging;
using JaltaVan.Deco.UDCP.Error;
using JaltaVan.Deco.UDCP.Files;

namespace JaltaVan.Deco.UDCP.Files
{
    /// <summary>
    /// Messages are queued and written one at a time, in order, by a single background thread.
    /// </summary>
    internal static class clsMSG
    {
        /// <summary>
        /// The Message object contains all role variables about Msg.dat
        /// </summary>
        private static int _MessageLevel = 3;
        private static System.Threading.Thread trdMsgSend;
        private static Queue<Interface.Message> MsgQueue = new Queue<Interface.Message>();
        private static System.Threading.EventWaitHandle MsgSignal = new System.Threading.AutoResetEvent(false);

        /// <summary>
        /// Last message code that was send to EventHandler
        /// </summary>
        private static int _LastMessageCode;

        internal static int LastMessageCode { get { return _LastMessageCode; } }


        static clsMSG()
        {
            // Started on first use of the class. Being a background thread, it does not block
            // process exit.
            trdMsgSend = new System.Threading.Thread(new System.Threading.ThreadStart(MsgLoop));
            trdMsgSend.IsBackground = true;
            trdMsgSend.Start();
        }

        /// <summary>
        /// Sets internal message level, consequently only messages with this level or above will be written
        /// </summary>
        /// <param name="Level"></param>
        internal static void SetMessageLevel(int Level)
        {
            _MessageLevel = Level;
        }

        private static void MsgLoop()
        {
            while (true)
            {
                // One wake-up can cover several Send calls, so the inner loop drains the whole
                // queue.
                MsgSignal.WaitOne();
                while (MsgQueue.Count > 0)
                {
                    //if (msg flag is already written *but not yet deleted by plc programme)
                    //wait until the program handled the message file
                    if (UDCPFileIO.MessageFlag())
                    {
                        // Waits until the host has cleared the previous message flag, so Msg.dat
                        // is not overwritten before it was read.
                        UDCPFileIO.WaitForMessageCleared();
                    }
                    Interface.Message Msg;
                    lock (MsgQueue) Msg = MsgQueue.Dequeue();
                    _Send(Msg);
                }
            }
        }

        /// <summary>
        /// Send a message, messages are only sent if the level is equal or higher than the internal message level
        /// </summary>
        /// <param name="Msg"></param>
        /// <param name="Level"></param>
        /// <returns></returns>
        internal static bool Send(Interface.Message Msg, int Level)
        {
            // Returns false when the message is dropped for being below the message level.
            if (Level >= _MessageLevel)
            {
                lock (MsgQueue) MsgQueue.Enqueue(Msg);
                MsgSignal.Set();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends a message to the PLC.
        /// </summary>
        /// <param name="Msg">The message holding the dialog type, the code (text read from the translation table), the buttons and the parameters</param>
        private static void _Send(Interface.Message Msg)
        {
            //Determin parameters (if any)

            int parms = 0;
            int i;
            string[] strParm = null;

            // add more info for plc
            string strMsg = Config.Translation.Get(Msg.Code) ;

            //Write message
            using (System.IO.StreamWriter objSW = new StreamWriter(UDCPFileIO.GetUDCPFile(UDCPFileIO.enumFiles.MSG_DAT), false, System.Text.Encoding.Unicode))
            {
                objSW.WriteLine("[Msg]");
                objSW.WriteLine("DlgType=" + ((int)Msg.Type).ToString());
                objSW.WriteLine("Code=" + Msg.Code.ToString());
                objSW.WriteLine("Msg=" + strMsg);
                objSW.WriteLine("Buttons=" + ((int)Msg.Buttons).ToString());

                if (Msg.Parameters != null)
                {
                    strParm = Msg.Parameters;
                    parms = strParm.GetUpperBound(0) + 1;
                }

                objSW.WriteLine("[MsgValues]");
                objSW.WriteLine("Count = " + parms.ToString());

                if (parms > 0)
                {
                    // Parameters are numbered from 1: Parm1 ... ParmN.
                    for (i = 0; i < parms; objSW.WriteLine("Parm" + (i + 1).ToString() + "=" + strParm[i++])) ;
                }

                objSW.Close();
            }
            // The code and flag are updated only after the file is closed, so the host never reads
            // a partial message.
            _LastMessageCode = Msg.Code;
            UDCPFileIO.SetMessageFlag();

            // log
            string strMsgToLog = "Code: " + Msg.Code.ToString() + ", Type: " + Msg.Type.ToString();
            if (!String.IsNullOrEmpty(strMsg))
                strMsgToLog = strMsgToLog + ", Text: " + strMsg;
            if (strParm != null)
                strMsgToLog = strMsgToLog + ", Parameters: " + String.Join(",", strParm);
            Log.Write.Invoke(new LogEntry(LogLevel.Info, "MSG", "SEND MESSAGE", strMsgToLog));
        }
    }
}
