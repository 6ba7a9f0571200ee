/*
 * Plain record of four network strings, filled only within this assembly.
 */
using System;

namespace Quasario.Reports.ConnectionsReport
{
  internal class NetworkClass
  {
    public string Address { get; internal set; }
    public string DeviceType { get; internal set; }
    public string Name { get; internal set; }
    public string Type { get; internal set; }
  }
}
