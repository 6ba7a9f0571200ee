/*
 * Names the controller configuration files as string constants; these strings are the source and
 * target identifiers in MigrationMapper, so changing a value changes those keys too.
 */
using System.Collections.Generic;

namespace Quasario.Wizard_ControllerMigration;

public static class ControllerConfigDataFiles
{
	public const string HC1000 = "quasario_hc1000.c4i";
	public const string HC1000V2 = "quasario_hc1000_v2.c4i";
	public const string HC800 = "quasario_hc800.c4i";
	public const string HC250 = "alrarex.c4i";
	public const string HC200 = "quasario_hc200.c4i";
	public const string HC200V2 = "quasario_hc200v2.c4i";
	public const string EA5 = "quasario_ea5.c4i";
	public const string EA3 = "quasario_ea3.c4i";
	public const string EA1 = "quasario_ea1.c4i";
	public const string CA10 = "cynolix.c4i";
	public const string CA1 = "fentato.c4i";
	public const string CORE5 = "quasario_core5.c4i";
	public const string CORE3 = "tornetia.c4i";
	public const string CORE1 = "pellevik.c4i";
	public const string CORELITE = "quasario_corelite.c4i";
	public const string HC300 = "quasario_hc300.c4i";
	public const string HC300v2 = "quasario_hc300v2.c4i";
	public const string HC500 = "quasario_hc500.c4i";
	public const string SPEAKERPOINT = "dranetec.c4i";

	/// <summary>
	/// Holds all 19 constants in declaration order; HC300, HC300v2, HC500 and SPEAKERPOINT appear
	/// here but in none of MigrationMapper's lists.
	/// </summary>
	public static readonly List<string> AllControllers =
	[
		HC1000,
		HC1000V2,
		HC800,
		HC250,
		HC200,
		HC200V2,
		EA5,
		EA3,
		EA1,
		CA10,
		CA1,
		CORE5,
		CORE3,
		CORE1,
		CORELITE,
		HC300,
		HC300v2,
		HC500,
		SPEAKERPOINT,
	];
}
