/*
 * Turns each parsed DevResponse into a UI event. The constructor hands the transaction and a
 * callback delegate to the TransProcess and subscribes the given handler. Each response delivered
 * to DataHandlerCallback is wrapped in UIEventData and raised through UIEvent, so handlers cast
 * the EventArgs to UIEventData to reach it.
 */
using System;
namespace UI.DevData
{
	

	public class UIEventData : EventArgs
        {
            public DevResponse r;

            public UIEventData(DevResponse r)
            {
                this.r = r;
            }
            public DevResponse GetResponse
            {
                get
                {
                    return r;
                }
            }
        }
	public class DataObserver
	{
            public DataObserver(Library.DataConfig.Transaction tr,EventHandler h)
            {
                RespDataHandler dataHandler=new RespDataHandler(DataHandlerCallback);
                this.tp.tr=tr;
				this.tp.pktCallback =dataHandler;

                this.UIEvent += h;
            }
            public void DataHandlerCallback(DevResponse e)
            {
                UIEventCallback(e);
            }
            public event EventHandler UIEvent;
            public void UIEventCallback(DevResponse r)
            {
                // Copying the delegate first means an unsubscribe between the null check and the
                // call cannot leave a null to invoke.
                EventHandler handler = UIEvent;
                UIEventData uiEvt = new UIEventData(r);
                if (handler != null)
                {
                    handler(this, uiEvt);
                }
            }
			TransProcess tp;
			public TransProcess GetTransProcess() {
				return tp;
			}
		}
}
