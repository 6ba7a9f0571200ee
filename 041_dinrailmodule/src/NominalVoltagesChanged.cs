/*
 * Parameterless callback type, so handlers receive no voltage values.
 */
namespace din_rail_module
{
    public delegate void NominalVoltagesChanged();
}
