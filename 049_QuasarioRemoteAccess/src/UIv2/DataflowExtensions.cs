using System;
using System.Threading.Tasks.Dataflow;

namespace Quasario.RemoteAccess.UIv2
{
    public static class DataflowExtensions
    {
        /// <summary>
        /// Links source to target so that the source's completion, or its fault, passes on to the
        /// target.
        /// </summary>
        public static IDisposable LinkToWithPropagation<T>(this ISourceBlock<T> source, ITargetBlock<T> target)
        {
            return source.LinkTo(target, new DataflowLinkOptions { PropagateCompletion = true });
        }
    }
}
