/*
 * Plain row record for a code item; only this assembly can set its values.
 */
namespace Quasario.Reports.ProgrammingReport
{
	class CodeItemClass
	{
		public string ParentID { get; internal set; }
		public string CodeItemID { get; internal set; }
		public string Device { get; internal set; }
		public string Description { get; internal set; }
	}
}
