using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

namespace Services.Web.PlayerIO
{
	/// <summary>
	/// A request to the social server over Photon: it sends the operation CreateOperationRequest
	/// builds and hands a successful response to HandleResponse. A failed connection or an error
	/// return code fails the request with its platoon operation code.
	/// </summary>
	internal abstract class OperationRequestBase : IPhotonPeerListener
	{
		protected object _answer;

		readonly PlatoonOperationCode _errorCode;

		protected OperationRequestBase(PlatoonOperationCode errorCode, int timeout)
		{
			_errorCode = errorCode;
		}

		protected abstract byte GetOperationCode();

		protected abstract OperationRequest CreateOperationRequest();

		protected abstract void HandleResponse(OperationResponse response);

		public void Execute()
		{
			PhotonPeer peer = new PhotonPeer(this);
			if (peer.Connect("127.0.0.1", string.Empty))
			{
				peer.OpCustom(CreateOperationRequest(), true, 0, false);
				peer.Disconnect();
			}
		}

		public void OnOperationResponse(OperationResponse response)
		{
			if (response.ReturnCode == 0)
				HandleResponse(response);
			else
				BaseService.Fail(_answer, new ServiceBehaviour(_errorCode.ToString(), response.DebugMessage));
		}

		public void OnStatusChanged(StatusCode statusCode)
		{
			if (statusCode == StatusCode.ExceptionOnConnect)
				BaseService.Fail(_answer, new ServiceBehaviour(_errorCode.ToString(), statusCode.ToString()));
		}
	}
}
