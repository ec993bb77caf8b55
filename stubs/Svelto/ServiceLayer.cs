// Stand-in for the Svelto framework's service layer: requests, their answers and the factory that makes a request class for a request interface.
using System;
using System.Collections.Generic;

namespace Svelto.ServiceLayer
{
	public interface IServiceRequest
	{
		void Execute();
	}

	/// <summary>A request that takes a parameter before it runs.</summary>
	public interface IServiceRequest<TParameter> : IServiceRequest
	{
		void Inject(TParameter parameter);
	}

	/// <summary>A request that answers with a TAnswer through the answer it is given.</summary>
	public interface IAnswerOnComplete<TAnswer>
	{
		IServiceRequest SetAnswer(IServiceAnswer<TAnswer> answer);
	}

	public interface IServiceAnswer<TAnswer>
	{
		Action<TAnswer> succeed { get; }
		Action<ServiceBehaviour> failed { get; }
	}

	/// <summary>What the caller does with a request's result: succeed with the answer, or failed with the error.</summary>
	public class ServiceAnswer<TAnswer> : IServiceAnswer<TAnswer>
	{
		readonly Action<TAnswer> _succeed;
		readonly Action<ServiceBehaviour> _failed;

		public ServiceAnswer(Action<TAnswer> succeed)
		{
			_succeed = succeed;
		}

		public ServiceAnswer(Action<TAnswer> succeed, Action<ServiceBehaviour> failed)
		{
			_succeed = succeed;
			_failed = failed;
		}

		public Action<TAnswer> succeed
		{
			get { return _succeed; }
		}

		public Action<ServiceBehaviour> failed
		{
			get { return _failed; }
		}
	}

	/// <summary>A failed request's error: its texts, what the main button does, and an optional alternative button.</summary>
	public class ServiceBehaviour
	{
		public ServiceBehaviour(string errorTitle, string errorBody)
			: this(errorTitle, errorBody, delegate { }, null, null)
		{
		}

		public ServiceBehaviour(string errorTitle, string errorBody, Action mainBehaviour, string alternativeText, Action alternative)
		{
			this.errorTitle = errorTitle;
			this.errorBody = errorBody;
			MainBehaviour = mainBehaviour;
			this.alternativeText = alternativeText;
			Alternative = alternative;
		}

		public string errorTitle { get; private set; }
		public string errorBody { get; private set; }
		public string alternativeText { get; private set; }
		public Action MainBehaviour { get; private set; }
		public Action Alternative { get; private set; }
	}

	public interface IServiceRequestFactory
	{
		TRequest Create<TRequest>();
		TRequest Create<TRequest, TParameter>(TParameter parameter);
	}

	/// <summary>
	/// Makes a new request of the class related to the request interface asked for. A parameter is
	/// handed to the new request through IServiceRequest&lt;TParameter&gt;.Inject.
	/// </summary>
	public abstract class ServiceRequestFactory : IServiceRequestFactory
	{
		readonly Dictionary<Type, Func<object>> _relations = new Dictionary<Type, Func<object>>();

		protected void AddRelation<TInterface, TClass>() where TClass : TInterface, new()
		{
			_relations[typeof(TInterface)] = delegate { return new TClass(); };
		}

		protected void AddRelation<TInterface, TClass, TAnswer>() where TClass : TInterface, IAnswerOnComplete<TAnswer>, new()
		{
			_relations[typeof(TInterface)] = delegate { return new TClass(); };
		}

		public TRequest Create<TRequest>()
		{
			Func<object> construct;
			if (!_relations.TryGetValue(typeof(TRequest), out construct))
				throw new ArgumentException("Svelto.ServiceLayer: no request class for " + typeof(TRequest).FullName);
			return (TRequest)construct();
		}

		public TRequest Create<TRequest, TParameter>(TParameter parameter)
		{
			TRequest request = Create<TRequest>();
			((IServiceRequest<TParameter>)request).Inject(parameter);
			return request;
		}
	}
}
