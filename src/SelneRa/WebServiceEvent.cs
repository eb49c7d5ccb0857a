/*
 * Server calls report COMPLETE or ERROR, the answer text and the caller's object.
 */
namespace SelneRa
{
	public enum WebServiceEvent { COMPLETE, ERROR }

	public delegate void WebServiceEventHandler(WebServiceEvent inEvent, string inData, object inUserData);
}
