/*
 * Defines which controller may replace which, as a fixed table of Migration rules keyed by source
 * file name and rank. AllowedMigrationsAsDictionary filters that table by one rank into a lookup
 * from source to allowed targets. MigrateableControllers lists the sources a user may start from,
 * and the two Zigbee lists mark CA10 on their own. The table holds 13 Primary rules and 15
 * Secondary rules, the extra two being HC200 and HC200V2. Ranks are independent: one source can
 * allow different targets under each rank.
 */
using System.Collections.Generic;

namespace Quasario.Wizard_ControllerMigration;

/// <summary>
/// Static initializers run in textual order, but AllowedMigrations is read only when
/// AllowedMigrationsAsDictionary is called, by which time every field is set.
/// </summary>
public static class MigrationMapper
{
	/// <summary>
	/// Builds a lookup from source file name to target file names, taking only rules whose Rank
	/// equals the argument. For Rank.Secondary it has 15 keys, including HC200 and HC200V2; for
	/// Rank.Primary it has 13, without either. A source missing from the result has no allowed
	/// migration at that rank, and indexing the dictionary with it throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, string[]> AllowedMigrationsAsDictionary(Rank rank)
	{
		// A new dictionary per call means a caller can change the result without touching the
		// table.
		var dict = new Dictionary<string, string[]>();
		// Rules are visited in declaration order, and only Rank decides inclusion, so rules of
		// either rank may sit anywhere in the table.
		AllowedMigrations.ForEach(m =>
		{
			// Dictionary.Add throws ArgumentException on a duplicate key, so the table must hold
			// at most one rule per source and rank; a second HC800 Primary rule would make every
			// Primary lookup fail. ToArray copies the targets in list order, so Primary EA3 maps
			// to an 11-element array starting EA5, EA3.
			if (m.Rank == rank) dict.Add(m.Origin, m.AllowedTargets.ToArray());
		});
		// The result is empty, not null, when no rule has the rank.
		return dict;
	}

	/// <summary>
	/// Controllers that may be picked as a migration source. HC200 and HC200V2 have only Secondary
	/// entries below, so the wizard offers them as secondary controllers only.
	/// </summary>
	public static List<string> MigrateableControllers = new()
	{
		ControllerConfigDataFiles.HC1000,
		ControllerConfigDataFiles.HC1000V2,
		ControllerConfigDataFiles.HC800,
		ControllerConfigDataFiles.HC250,
		ControllerConfigDataFiles.HC200,
		ControllerConfigDataFiles.HC200V2,
		ControllerConfigDataFiles.EA5,
		ControllerConfigDataFiles.EA3,
		ControllerConfigDataFiles.EA1,
		ControllerConfigDataFiles.CA10,
		ControllerConfigDataFiles.CA1,
		ControllerConfigDataFiles.CORE5,
		ControllerConfigDataFiles.CORE3,
		ControllerConfigDataFiles.CORE1,
		ControllerConfigDataFiles.CORELITE
    };

	/// <summary>
	/// Each rule spells out its full target list, so editing one changes only that source at that
	/// rank. Most sources list themselves; CA1 does not under either rank. HC1000 and HC1000V2
	/// allow EA1, CORE1 and CORELITE only as Secondary; EA5 and CORE5 gain HC250, and CA10 gains
	/// HC800, only as Secondary. Only the HC1000, HC1000V2, HC250, HC200 and HC200V2 rules allow
	/// HC1000 or HC1000V2 as a target. No list names HC200 or HC200V2 as a target.
	/// </summary>
	private static readonly List<Migration> AllowedMigrations = new()
	{
		//B9-9109 | Source | Target
		//--------|--------|-------
		//     HC5000|(HC1000), HC1000_v2, HC800, HC250, EA5, EA3, CA01, CA10, Core5, Core3
		new Migration(ControllerConfigDataFiles.HC1000, Rank.Primary,
            new()
			{
				ControllerConfigDataFiles.HC1000, 
				ControllerConfigDataFiles.HC1000V2, 
				ControllerConfigDataFiles.HC800, 
				ControllerConfigDataFiles.HC250, 
				ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3
			}),
		//     HC5000_v2|(HC1000_v2), HC1000, HC800, HC250, EA5, EA3, CA01, CA10, Core5, Core3
		new Migration(ControllerConfigDataFiles.HC1000V2, Rank.Primary,
            new()
            {
				ControllerConfigDataFiles.HC1000, 
				ControllerConfigDataFiles.HC1000V2, 
				ControllerConfigDataFiles.HC800, 
				ControllerConfigDataFiles.HC250, 
				ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3
			}),
		//         HC800|(HC800), HC250, EA5, EA3, EA1, CA01, CA10, Core5, Core3, Core1, CoreLite
		new Migration(ControllerConfigDataFiles.HC800, Rank.Primary,
            new()
			{
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250, 
				ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		//         HC250|(HC250), HC1000, HC1000_v2, HC800, EA5, EA3, EA1, CA01, CA10, Core5, Core3, Core1, CoreLite
		new Migration(ControllerConfigDataFiles.HC250, Rank.Primary,
            new()
			{
				ControllerConfigDataFiles.HC1000, 
				ControllerConfigDataFiles.HC1000V2,
				ControllerConfigDataFiles.HC800, 
				ControllerConfigDataFiles.HC250, 
				ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		//         EA5|(EA5), EA3, EA1, HC800, CA01, CA10, Core5, Core3, Core1, CoreLite
		new Migration(ControllerConfigDataFiles.EA5, Rank.Primary, 
            new()
			{
				ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		//         EA3|(EA3), EA5, EA1, HC800, HC250, CA01, CA10, Core5, Core3, Core1, CoreLite
		new Migration(ControllerConfigDataFiles.EA3, Rank.Primary,
            new()
			{
				ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		//         EA1|(EA1), EA5, EA3, HC800, HC250, CA01, CA10, Core5, Core3, Core1, CoreLite
		new Migration(ControllerConfigDataFiles.EA1, Rank.Primary,
            new()
            {
                ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		//         CA01|EA5, EA3, EA1, HC800, CA10, Core5, Core3, Core1, CoreLite
		new Migration(ControllerConfigDataFiles.CA1, Rank.Primary,
            new()
			{
				ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		//         CA10|(CA10), EA5, EA3, EA1, Core5, Core3, Core1, CoreLite
		new Migration(ControllerConfigDataFiles.CA10, Rank.Primary,
            new()
			{
				ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),

        //Core5|(Core5), EA5, EA3, EA1, HC800, CA01, CA10, Core3, Core1, CoreLite
        new Migration(ControllerConfigDataFiles.CORE5, Rank.Primary,
            new()
            {
                ControllerConfigDataFiles.EA5,
                ControllerConfigDataFiles.EA3,
                ControllerConfigDataFiles.EA1,
                ControllerConfigDataFiles.HC800,
                ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
                ControllerConfigDataFiles.CORE5,
                ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
            }),
		//      Core3|(Core3), EA5, EA3, EA1, HC800, HC250, CA01, CA10, Core5, Core1, CoreLite
        new Migration(ControllerConfigDataFiles.CORE3, Rank.Primary,
            new()
			{
				ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		//      Core1|(Core1), EA5, EA3, EA1, HC800, HC250, CA01, CA10, Core5, Core3, CoreLite
		new Migration(ControllerConfigDataFiles.CORE1, Rank.Primary,
		    new()
			{
                ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250,
				ControllerConfigDataFiles.CA1,
				ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
				ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
        new Migration(ControllerConfigDataFiles.CORELITE, Rank.Primary,
		    new()
			{

				ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250,
				ControllerConfigDataFiles.CA1,
				ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
				ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		// Secondary
		new Migration(ControllerConfigDataFiles.HC1000, Rank.Secondary,
            new()
			{
				ControllerConfigDataFiles.HC1000, 
				ControllerConfigDataFiles.HC1000V2, 
				ControllerConfigDataFiles.HC800, 
				ControllerConfigDataFiles.HC250, 
				ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		new Migration(ControllerConfigDataFiles.HC1000V2, Rank.Secondary,
            new()
            {
                ControllerConfigDataFiles.HC1000, 
				ControllerConfigDataFiles.HC1000V2, 
				ControllerConfigDataFiles.HC800, 
				ControllerConfigDataFiles.HC250, 
				ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		new Migration(ControllerConfigDataFiles.HC800, Rank.Secondary,
            new()
			{
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250, 
				ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.CA1,
				ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		new Migration(ControllerConfigDataFiles.HC250, Rank.Secondary,
            new()
            {
                ControllerConfigDataFiles.HC1000, 
				ControllerConfigDataFiles.HC1000V2, 
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250, 
				ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.CA1,
				ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		new Migration(ControllerConfigDataFiles.HC200V2, Rank.Secondary,
            new()
            {
                ControllerConfigDataFiles.HC1000, 
				ControllerConfigDataFiles.HC1000V2, 
				ControllerConfigDataFiles.HC800, 
				ControllerConfigDataFiles.HC250, 
				ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		new Migration(ControllerConfigDataFiles.HC200, Rank.Secondary,
            new()
            {
                ControllerConfigDataFiles.HC1000, 
				ControllerConfigDataFiles.HC1000V2, 
				ControllerConfigDataFiles.HC800, 
				ControllerConfigDataFiles.HC250, 
				ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		new Migration(ControllerConfigDataFiles.EA5, Rank.Secondary,
            new()
			{
				ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		new Migration(ControllerConfigDataFiles.EA3, Rank.Secondary,
            new()
			{
				ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		new Migration(ControllerConfigDataFiles.EA1, Rank.Secondary,
            new()
            {
                ControllerConfigDataFiles.EA5, 
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		new Migration(ControllerConfigDataFiles.CA1, Rank.Secondary,
            new()
			{
				ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
		new Migration(ControllerConfigDataFiles.CA10, Rank.Secondary,
            new()
			{
				ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
        
        new Migration(ControllerConfigDataFiles.CORE5, Rank.Secondary,
            new()
            {
                ControllerConfigDataFiles.EA5,
                ControllerConfigDataFiles.EA3,
                ControllerConfigDataFiles.EA1,
                ControllerConfigDataFiles.HC800,
                ControllerConfigDataFiles.HC250,
                ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
                ControllerConfigDataFiles.CORE5,
                ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
            }),
        new Migration(ControllerConfigDataFiles.CORE3, Rank.Secondary,
            new()
			{
				ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
        new Migration(ControllerConfigDataFiles.CORE1, Rank.Secondary,
            new()
			{
                ControllerConfigDataFiles.EA5,
				ControllerConfigDataFiles.EA3,
				ControllerConfigDataFiles.EA1,
				ControllerConfigDataFiles.HC800,
				ControllerConfigDataFiles.HC250,
				ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
				ControllerConfigDataFiles.CORE5,
				ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
			}),
        new Migration(ControllerConfigDataFiles.CORELITE, Rank.Secondary,
            new()
            {
                ControllerConfigDataFiles.EA5,
                ControllerConfigDataFiles.EA3,
                ControllerConfigDataFiles.EA1,
                ControllerConfigDataFiles.HC800,
                ControllerConfigDataFiles.HC250,
                ControllerConfigDataFiles.CA1,
                ControllerConfigDataFiles.CA10,
                ControllerConfigDataFiles.CORE5,
                ControllerConfigDataFiles.CORE3,
                ControllerConfigDataFiles.CORE1,
                ControllerConfigDataFiles.CORELITE
            }),

	};

	/// <summary>
	/// Holds only CA10; CA10 still appears as a source and as a target in AllowedMigrations, which
	/// this list does not change.
	/// </summary>
	public static readonly List<string> ZigbeeDisabledSource = [ControllerConfigDataFiles.CA10];
    /// <summary>
    /// Kept apart from the source list, so a controller can be marked on one side only; both
    /// currently hold just CA10.
    /// </summary>
    public static readonly List<string> ZigbeeDisabledTarget = [ControllerConfigDataFiles.CA10];
}
