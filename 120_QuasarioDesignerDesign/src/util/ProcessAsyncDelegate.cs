// Missing from the repository: the work ProcessingForm runs, written from ProcessingForm and its
// caller (ApplyEngravingForm with ApplyEngravingViewModel.ApplyChangesAsync).
using System;
using System.Threading.Tasks;

namespace Quasario.Designer.Design.util
{
	/// <summary>
	/// Work that reports each finished step as an increment of progress.
	/// </summary>
	public delegate Task ProcessAsyncDelegate(IProgress<int> progress);
}
