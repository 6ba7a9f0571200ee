/*
 * Pairs the bindings of an old controller with those of a new one. Both lists are grouped under a
 * key built from binding type, each class, consumer or provider side, and a hardware variant tag.
 * The i-th binding in an old group is then paired with the i-th binding in the new group of the
 * same key. Groups with no counterpart, and surplus entries, get no pair.
 */
using Quasario.Client;
using System.Collections.Generic;
using System.Linq;

namespace Quasario.Wizard_ControllerMigration;

public static class BindingMapper
{
    public static List<MatchedBinding> MatchBindings(List<IBinding> oldbindings, List<IBinding> newbindings)
    {
        var matched = new List<MatchedBinding>();

        // Only bound old bindings are kept, and one carrying a DIGITAL_AUDIO_CLIENT,
        // DIGITAL_AUDIO_SERVER or RF_INTERNET class is skipped whole, even if it has other
        // classes; new bindings are grouped unfiltered.
        var oldBindingsClassified = ClassifyBindings(oldbindings.FindAll(b =>
        {
            if (!b.Bound) return false;
            if (b.Classes.Contains("DIGITAL_AUDIO_CLIENT") || 
                b.Classes.Contains("DIGITAL_AUDIO_SERVER") ||
                b.Classes.Contains("RF_INTERNET")) return false;     
            return true;
        }));
        var newBindingsClassified = ClassifyBindings(newbindings);

        foreach (var name in oldBindingsClassified.Keys)
        {
            if (newBindingsClassified.ContainsKey(name))
            {
                var oldBs = oldBindingsClassified[name];
                var newBs = newBindingsClassified[name];
                // Pairing follows list order within a group; with 3 old and 2 new bindings under
                // one key, the third old binding stays unmatched.
                var max = System.Math.Min(oldBs.Count(), newBs.Count());

                for (var i= 0; i < max; i++)
                {
                    var m = new MatchedBinding();
                    m.OldBinding = oldBs.ElementAt(i);
                    m.NewBinding = newBs.ElementAt(i);
                    matched.Add(m);
                }
            }
        }
        return matched;
    }
    private static Dictionary<string, List<IBinding>> ClassifyBindings(List<IBinding> bindings)
    {
        var binds = new Dictionary<string, List<IBinding>>();
        foreach (var b in bindings)
        {
            var inout = "consumer";
            if (b is IProviderBinding) inout = "provider";
            var type = b.BindingType.ToString();
            foreach (var c in b.Classes)
            {
                var key = Distinguish(type, c, inout, b);
                // A binding with several classes lands in one group per class, so it can be paired
                // more than once; string.Join writes a null tag as empty, giving keys such as
                // "Control::IR_OUT::consumer::".
                var name = string.Join("::", new[] { type, c, inout, key });

                if (!binds.Keys.Contains(name))
                {
                    binds.Add(name, new List<IBinding>());
                }
                binds[name].Add(b);
            }
        }
        return binds;
    }
    /// <summary>
    /// Returns a tag that splits provider bindings of one type and class by hardware variant, using
    /// substring tests on the binding name or device type name; every other combination returns
    /// null.
    /// </summary>
    private static string Distinguish(string type, string clazz, string inout, IBinding binding)
    {
        if (type == "Control" && clazz == "IR_OUT" && inout == "provider")
        {
            if (binding.Name.Contains("Blaster")) return "blaster";
            return "eye";
        }
        if (type == "Control" && clazz == "RS_232" && inout == "provider")
        {
            if (binding.Device.DeviceTypeName.Contains("ea5") || 
				binding.Device.DeviceTypeName.Contains("core5"))
            {
                // On ea5 or core5 devices a port whose name lacks "db-9" in any case is 35mm; one
                // that has it falls through and ends as db9 unless a later device check matches.
                if (!binding.Name.ToLower().Contains("db-9")) return "35mm";
            }
            if (binding.Device.DeviceTypeName.Contains("ea3") || 
				binding.Device.DeviceTypeName.Contains("ea1") ||
                binding.Device.DeviceTypeName.Contains("core3") || 
				binding.Device.DeviceTypeName.Contains("core1")) return "35mm";
            return "db9";
        }
        if (type == "RoomControl" && clazz == "AUDIO_VOLUME" && inout == "provider")
        {
            if (binding.Name.ToLower().Contains("digital")) return "digital";
            return "analog";
        }
        if (type == "RoomControl" && clazz == "AUDIO_SELECTION" && inout == "provider")
        {
            if (binding.Name.ToLower().Contains("digital")) return "digital";
            // "digital" is tested first, so a name holding both words is tagged digital.
            if (binding.Name.ToLower().Contains("hdmi")) return "hdmi";
            return "analog";

        }
        return null;
    }

}
