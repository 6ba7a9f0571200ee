// The work ProcessingForm runs.
using System;
using System.Threading.Tasks;

namespace Quasario.Designer.Design.util
{
	/// <summary>
	/// Work that reports each finished step as an increment of progress.
	/// </summary>
	public delegate Task ProcessAsyncDelegate(IProgress<int> progress);
}
