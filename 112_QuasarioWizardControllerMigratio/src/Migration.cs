/*
 * Plain data holders: an old and new binding pair produced by BindingMapper, and one
 * allowed-migration rule per source controller and rank.
 */
using Quasario.Client;
using System.Collections.Generic;

namespace Quasario.Wizard_ControllerMigration;

public class MatchedBinding
{
	public IBinding OldBinding { get; set; }
	public IBinding NewBinding { get; set; }
}

public class Migration
{
	public readonly string Origin;
	public readonly Rank Rank;
	public readonly List<string> AllowedTargets;

	public Migration(string origin, Rank rank, List<string> allowedTargets)
	{
		Origin = origin;
		Rank = rank;
		// The target list is stored as passed, not copied.
		AllowedTargets = allowedTargets;
	}
}
