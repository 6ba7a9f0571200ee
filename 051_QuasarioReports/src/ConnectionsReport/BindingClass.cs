/*
 * Holds one binding's string fields, set only within this assembly and read by report code
 * elsewhere.
 */
namespace Quasario.Reports.ConnectionsReport
{
  internal class BindingClass
  {
    public string BoundToDevice { get; internal set; }
    public string TypeAndConnection { get; internal set; }
    public string DeviceID { get; internal set; }
    public string ID { get; internal set; }
    public string Name { get; internal set; }
    public string ParentID { get; internal set; }
  }
}
