/*
 * Checks whether keypad devices that support engraving all share one text size and style, finish
 * and alignment, and builds a readable summary of the values found. Nothing runs at construction:
 * the device filter runs the first time IsConsistent or Summary is read. The three groupings are
 * built from that one filtered array, and their keys are turned into display words through the
 * static maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Quasario.Designer.Interfaces;

namespace Quasario.Reports.KeypadEngravingOrder
{
	public class EngravingCheck
	{
		readonly Lazy<IEngravingProperties[]> _lazyDevices;
		readonly Lazy<IGrouping<TextSize, IEngravingProperties>[]> _lazySizeAndStyleGroups;
		readonly Lazy<IGrouping<Finish, IEngravingProperties>[]> _lazyFinishGroups;
		readonly Lazy<IGrouping<EngravingAlignment, IEngravingProperties>[]> _lazyAlignmentGroups;

		const string LARGE = "Large";
		const string STANDARD = "Standard";
		const string TRADITIONAL = "Traditional";
		const string CONTEMPORARY = "Contemporary";

		/// <summary>
		/// Each TextSize is split into a size word here and a style word in StyleMap; for example,
		/// Large_Outline prints as size "Large" and style "Contemporary".
		/// </summary>
		static readonly Dictionary<TextSize, string> SizeMap = new Dictionary<TextSize, string>
		{
			{TextSize.Standard, STANDARD},
			{TextSize.Standard_Outline,STANDARD},
			{TextSize.Large,LARGE},
			{TextSize.Large_Outline,LARGE}
		};

		static readonly Dictionary<TextSize, string> StyleMap = new Dictionary<TextSize, string>
		{
			{TextSize.Standard, TRADITIONAL},
			{TextSize.Standard_Outline,CONTEMPORARY},
			{TextSize.Large,TRADITIONAL},
			{TextSize.Large_Outline,CONTEMPORARY}
		};

		static readonly Dictionary<Finish, string> ColorMap = new Dictionary<Finish, string>
		{
			{Finish.White, "White"},
			{Finish.Light_Almond, "Light Almond"},
			{Finish.Ivory, "Ivory"},
			{Finish.Brown, "Brown"},
			{Finish.Black, "Black"},
			{Finish.Aluminum, "Aluminum"},
			{Finish.Snow_White, "Snow White"},
			{Finish.Biscuit, "Biscuit"},
			{Finish.Midnight_Black, "Midnight Black"},
			{Finish.Gray, "Gray"}
		};

		static readonly Dictionary<EngravingAlignment, string> AlignmentMap = new Dictionary<EngravingAlignment, string>
		{
			{EngravingAlignment.Center, "Center"},
			{EngravingAlignment.Left, "Left"},
			{EngravingAlignment.Right, "Right"}
		};

		/// <summary>
		/// With no engraving devices, all three arrays are empty, so the result is false. With a
		/// single device, it is always true.
		/// </summary>
		public bool IsConsistent => _lazySizeAndStyleGroups.Value.Length == 1 &&
										   _lazyFinishGroups.Value.Length == 1 &&
										   _lazyAlignmentGroups.Value.Length == 1;

		/// <summary>
		/// Distinct merges keys that share a label, so Standard and Large together list the style
		/// "Traditional" only once. Every key found must exist in its map, or the lookup throws.
		/// </summary>
		public string Summary
			=> (_lazyDevices.Value.Length > 0) ? 
				$"Button Styles:  {string.Join(", ", _lazySizeAndStyleGroups.Value.Select(g => StyleMap[g.Key]).Distinct())}\r\n" +
				$"\r\nEngraving Alignments:  {string.Join(", ", _lazyAlignmentGroups.Value.Select(g => AlignmentMap[g.Key]).Distinct())}" +
				$"\r\n\r\nEngraving Sizes:  {string.Join(", ", _lazySizeAndStyleGroups.Value.Select(g => SizeMap[g.Key]).Distinct())}" +
				$"\r\n\r\nFinishes:  {string.Join(", ", _lazyFinishGroups.Value.Select(g => ColorMap[g.Key]).Distinct())}" : "No devices";

		public EngravingCheck(IEnumerable<IEngravingProperties> devices)
		{
			// A null source gives an empty array and null entries are skipped. LoadProperties runs
			// before SupportsEngraving is read, so the check can change the devices it inspects.
			_lazyDevices = new Lazy<IEngravingProperties[]>(() => devices?.Where(d => {
				if (d == null) return false;
				if (! d.ValidProperties) d.LoadProperties();
				return d.SupportsEngraving;
			}).ToArray() ?? new IEngravingProperties[0]);

			// Each grouping reads _lazyDevices.Value, so the filter and any property loading
			// happen only once, however many groupings are evaluated.
			_lazySizeAndStyleGroups = new Lazy<IGrouping<TextSize, IEngravingProperties>[]>(()
				=> _lazyDevices.Value.GroupBy(prop => prop.EngravingTextSize).ToArray());

			_lazyFinishGroups = new Lazy<IGrouping<Finish, IEngravingProperties>[]>(()
				=> _lazyDevices.Value.GroupBy(prop => prop.Finishing).ToArray());

			_lazyAlignmentGroups = new Lazy<IGrouping<EngravingAlignment, IEngravingProperties>[]>(()
				=> _lazyDevices.Value.GroupBy(prop => prop.Alignment).ToArray());
		}
	}
}
