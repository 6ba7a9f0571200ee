// Stand-in for DotNetBrowser: a Chromium browser engine; it keeps the handlers it is given and never calls them, because no page ever runs.
using System;
using System.Threading.Tasks;

namespace DotNetBrowser.Handlers
{
    /// <summary>A handler that answers nothing, such as a notice that a popup opened.</summary>
    public interface IHandler<in TParameters>
    {
        void Handle(TParameters parameters);
    }

    /// <summary>A handler that answers a request with a response.</summary>
    public interface IHandler<in TParameters, out TResponse>
    {
        TResponse Handle(TParameters parameters);
    }

    /// <summary>A handler whose response comes later, such as the choice made in a context menu.</summary>
    public interface IAsyncHandler<in TParameters, TResponse>
    {
        Task<TResponse> Handle(TParameters parameters);
    }

    public class Handler<TParameters> : IHandler<TParameters>
    {
        private readonly Action<TParameters> _action;

        public Handler(Action<TParameters> action)
        {
            _action = action ?? throw new ArgumentNullException(nameof(action));
        }

        public void Handle(TParameters parameters)
        {
            _action(parameters);
        }
    }

    public class Handler<TParameters, TResponse> : IHandler<TParameters, TResponse>
    {
        private readonly Func<TParameters, TResponse> _function;

        public Handler(Func<TParameters, TResponse> function)
        {
            _function = function ?? throw new ArgumentNullException(nameof(function));
        }

        public TResponse Handle(TParameters parameters)
        {
            return _function(parameters);
        }
    }

    public class AsyncHandler<TParameters, TResponse> : IAsyncHandler<TParameters, TResponse>
    {
        private readonly Func<TParameters, Task<TResponse>> _function;

        public AsyncHandler(Func<TParameters, Task<TResponse>> function)
        {
            _function = function ?? throw new ArgumentNullException(nameof(function));
        }

        public Task<TResponse> Handle(TParameters parameters)
        {
            return _function(parameters);
        }
    }
}
