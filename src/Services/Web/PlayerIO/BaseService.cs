using System;
using PlayerIOClient;
using Svelto.ServiceLayer;

namespace Services.Web.PlayerIO
{
	/// <summary>
	/// A request to the backend over PlayerIO: it sends the message SetupMessage builds, parses the
	/// reply and then runs the success callback. A dropped connection fails the request with its
	/// operation code.
	/// </summary>
	internal abstract class BaseService
	{
		protected object _answer;
		protected Action _onSuccessCallback;

		readonly ServiceOperationCode _operationCode;

		protected BaseService(ServiceOperationCode operationCode)
		{
			_operationCode = operationCode;
		}

		protected BaseService(ServiceOperationCode operationCode, int timeout) : this(operationCode)
		{
		}

		protected abstract Message SetupMessage();

		protected abstract void ParseData(Message message);

		/// <summary>
		/// Called from ParseData: the success callback hands the result to the answer's succeed
		/// handler, if it has one.
		/// </summary>
		protected void Succeed<T>(T result)
		{
			_onSuccessCallback = delegate
			{
				IServiceAnswer<T> answer = _answer as IServiceAnswer<T>;
				if (answer != null && answer.succeed != null)
				{
					answer.succeed(result);
				}
			};
		}

		public virtual void Execute()
		{
			Connection connection = new Connection();
			connection.OnMessage += delegate(object sender, Message reply)
			{
				ParseData(reply);
				if (_onSuccessCallback != null)
					_onSuccessCallback();
			};
			connection.OnDisconnect += delegate(object sender, string reason)
			{
				Fail(_answer, new ServiceBehaviour(_operationCode.ToString(), reason));
			};
			connection.Send(SetupMessage());
		}

		/// <summary>
		/// Hands the error to the answer's failed handler; an answer without one leaves it to the
		/// error window.
		/// </summary>
		internal static void Fail(object answer, ServiceBehaviour behaviour)
		{
			Action<ServiceBehaviour> failed = null;
			foreach (Type contract in answer.GetType().GetInterfaces())
			{
				if (contract.IsGenericType && contract.GetGenericTypeDefinition() == typeof(IServiceAnswer<>))
					failed = (Action<ServiceBehaviour>)contract.GetProperty("failed").GetValue(answer);
			}
			if (failed != null)
				failed(behaviour);
			else
				ErrorWindow.ShowStandardErrorWindow(behaviour);
		}
	}
}
