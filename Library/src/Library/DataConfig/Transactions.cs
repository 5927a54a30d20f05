/*
 * Records command and response exchanges. Each Transaction pairs one Command with the list of
 * Response objects for it, and Transactions keeps them in append order. The getters return the
 * stored references rather than copies. Both classes are [Serializable], and BinaryFormatter also
 * requires Command and Response to be serializable.
 */
using System;
using System.Collections.Generic;

namespace Library.DataConfig
{
    [Serializable]
    public class Transaction
    {
        public Command getCommand()
        {
            return command;
        }

        public List<Response> getRespLst()
        {
            return respLst;
        }

        public void setCommand(Command command)
        {
            this.command = command;
        }

        public void setRespLst(List<Response> respLst)
        {
            this.respLst = respLst;
        }

        private Command command;
        private List<Response> respLst;
    }
    [Serializable]
    public class Transactions
    {
        private List<Transaction> txrxLst = new List<Transaction>();

        public List<Transaction> getTxRxLst()
        {
            return txrxLst;
        }

        public void appendTransaction(Transaction transaction)
        {
            txrxLst.Add(transaction);
        }
    }
}
