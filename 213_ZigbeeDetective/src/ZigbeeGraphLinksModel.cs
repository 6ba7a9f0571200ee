/*
 * Wraps one piece of Zigbee network data (a ZServer, access point, Zigbee node, site, building,
 * floor, room, ZServer driver, network binding or hop) in a GraphableContext that computes the
 * tooltip, color, name, icon and link label shown for it in a GoXam diagram. GraphableVertice and
 * GraphableEdge are the node and link data objects held by ZigbeeGraphLinksModel; their properties
 * forward to the context they were built with and fall back to fixed defaults when it is null.
 * Each context getter checks the data fields in a fixed order and hands off to the helper for the
 * first one that is set. The graph type and edge flag given at construction choose what is shown,
 * such as route error rates on a link in the network statistics graph or RSSI bands on a node in
 * the signal strength graph.
 */
using System;
using System.Linq;
using Northwoods.GoXam;
using Northwoods.GoXam.Model;
using System.IO;
using Quasario.Common;
using System.Windows.Markup;
using System.Net.NetworkInformation;
using System.Windows.Automation.Peers;
using System.Windows;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ZigbeeGraphType = ZigbeeDetective.Detective.ZigbeeGraphType;

namespace ZigbeeDetective
{
    // A class representing the node and link data
    // Uses a simple context/presenter approach to determine
    // the tooltip, color and labels of our objects without requiring
    // anymore state than we already have from zap

    public class GraphableContext
    {
        /// <summary>
        /// Every constructor stores the graph type, the edge flag and exactly one subject object,
        /// leaving the other subject fields null; the getters below rely on that, because they pick
        /// their helper by finding the first non-null subject field.
        /// </summary>
        public GraphableContext(bool edge, ZigbeeGraphType t, NetworkBinding binding)
        {
            zg_type_ = t;
            binding_ = binding;
            edge_ = edge;
        }

        public GraphableContext(bool edge, ZigbeeGraphType t, ZServer z)
        {
            zg_type_ = t;
            zsvr_ = z;
            edge_ = edge;
        }

        public GraphableContext(bool edge, ZigbeeGraphType t, ZapNode z)
        {
            zg_type_ = t;
            zap_ = z;
            edge_ = edge;
        }

        public GraphableContext(bool edge, ZigbeeGraphType t, ZigBeeNode z)
        {
            zg_type_ = t;
            znode_ = z;
            edge_ = edge;
        }

        public GraphableContext(bool edge, ZigbeeGraphType t, Site site)
        {
            zg_type_ = t;
            site_ = site;
            edge_ = edge;
        }

        public GraphableContext(bool edge, ZigbeeGraphType t, Building building)
        {
            zg_type_ = t;
            building_ = building;
            edge_ = edge;
        }

        public GraphableContext(bool edge, ZigbeeGraphType t, Floor floor)
        {
            zg_type_ = t;
            floor_ = floor;
            edge_ = edge;
        }

        public GraphableContext(bool edge, ZigbeeGraphType t, Room room)
        {
            zg_type_ = t;
            room_ = room;
            edge_ = edge;
        }

        /// <summary>
        /// A driver context can stand for the ZServer node itself or, with edge set, for its link,
        /// and its tooltip and color differ between the two.
        /// </summary>
        public GraphableContext(bool edge, ZigbeeGraphType t, IZServerDriver driver)
        {
            zg_type_ = t;
            zserver_driver_ = driver;
            edge_ = edge;
        }

        /// <summary>
        /// Hop contexts carry a link quality indicator, so their tooltip and color are derived from
        /// hop_.LQI alone.
        /// </summary>
        public GraphableContext(bool edge, ZigbeeGraphType t, Hop hop)
        {
            zg_type_ = t;
            hop_ = hop;
            edge_ = edge;
        }

        #region Tooltips

        /// <summary>
        /// Returns the first problem found, in this order: link context, missing ZServer driver,
        /// driver disabled, user state not "Running", status not "Running", no version info; only a
        /// fully running server with Info reaches the version and mesh details.
        /// </summary>
        private string tooltip_for_zsvr_()
        {
            string tooltip = "No information available";

            if (edge_)
                return tooltip;

            // The device's driver is checked with an as-cast, so a driver of another type leaves
            // zd null and the default text is returned rather than an exception.
            IZServerDriver zd = zsvr_.Device.Driver as IZServerDriver;

            if (zd == null)
                return tooltip;

            if (zd.ZServerEnabled == false)
                return "Zserver not enabled";

            if (zd.ZServerUserState != "Running")
                return "Zserver user state is: " + zd.ZServerUserState;

            if (zd.ZServerStatus != "Running")
                return "Zserver status is: " + zd.ZServerStatus;

            if (zsvr_.Info == null)
                return tooltip;

            tooltip = "Running Version: " + zsvr_.Info.Version;
            tooltip += "\n";
            // MeshInfo is read without a null check; if it throws here, the catch in ToolTip turns
            // the result into "No information available".
            tooltip += "Channel: " + zsvr_.MeshInfo.Channel.ToString();
            tooltip += "\n";
            tooltip += "Extended PAN ID: " + zsvr_.MeshInfo.XPanId.Address;
            tooltip += "\n";
            tooltip += "Short PAN ID: " + zsvr_.MeshInfo.PanId;

            return tooltip;
        }

        /// <summary>
        /// Links that carry an access point context get only the default text; for nodes, the first
        /// line depends on the graph type and the address lines are always appended after it.
        /// </summary>
        private string tooltip_for_zap_()
        {
            string tooltip = "No information available";

            if (edge_)
                return tooltip;

            // Show general metrics if they are available
            if (zg_type_ == ZigbeeGraphType.NETWORK_STATISTICS
                || zg_type_ == ZigbeeGraphType.SYSTEM_DESIGN
                || zg_type_ == ZigbeeGraphType.INBOUND_ROUTE_PATHS
                || zg_type_ == ZigbeeGraphType.LINK_QUALITY)
            {
                tooltip = zap_.Status;
                tooltip += "\n";
            }
            else if (zg_type_ == ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH)
            {
                tooltip = "RSSI: " + zap_.RSSI.ToString();
                tooltip += "\n";
            }
            else if (zg_type_ == ZigbeeGraphType.DEVICE_STATUS)
            {
                tooltip = "Rollovers: " + zap_.RolloverCount.ToString();
                tooltip += "\n";
            }

            tooltip += "Logical Address: " + zap_.Euid.Address + "\n" +
                        "Physical Address: " + String.Format("0x{0:x4}", zap_.SID);

            return tooltip;
        }

        /// <summary>
        /// For a link, the text reports route error statistics for the graph type in use; for a
        /// node, it reports status, RSSI or device details, followed by the two address lines.
        /// </summary>
        private string tooltip_for_znode_()
        {
            string tooltip = "No information available";

            // Must bypass default here because zap is not a valid zigbee node to query.
            if (edge_)
            {
                if (zg_type_ == ZigbeeGraphType.NETWORK_STATISTICS)
                {
                    // This is an edge between a node and the zap
                    // - This is the outbound route error percentage to the zap
                    if (znode_.OutboundPacketCount == 0)
                    {
                        if (znode_.SourceRouteFailures > 0)
                        {
                            tooltip = "Outbound route error percentage: 100%";
                            tooltip += "\n";
                        }
                        else
                        {
                            tooltip = "Outbound route error percentage: 0%";
                            tooltip += "\n";
                        }
                    }
                    else
                    {
                        // Casting both counts to float avoids integer division; for example 3
                        // failures over 40 packets gives 0.075, shown as "7.500%" by the f3
                        // format.
                        float percentage = ((float)znode_.SourceRouteFailures) / ((float)znode_.OutboundPacketCount);

                        tooltip = "Outbound route error percentage: " + String.Format("{0:f3}%", (percentage * 100.0f));
                        tooltip += "\n";
                    }

                    tooltip += "Outbound packet count: " + znode_.OutboundPacketCount.ToString();
                    tooltip += "\n";
                    tooltip += "Outbound route errors: " + znode_.SourceRouteFailures.ToString();
                    tooltip += "\n";
                    tooltip += "Outbound route destination: " + String.Format("0x{0:x4}", znode_.ShortId);
                }
                else if (zg_type_ == ZigbeeGraphType.INBOUND_ROUTE_PATHS)
                {
                    // This is an edge between a node and the zap
                    // - This is the inbound route error percentage from the zap
                    if (znode_.InboundUnicastCount == 0)
                    {
                        if (znode_.ManyToOneRouteFailures > 0)
                        {
                            tooltip = "Inbound route error percentage: 100%";
                            tooltip += "\n";
                        }
                        else
                        {
                            tooltip = "Inbound route error percentage: 0%";
                            tooltip += "\n";
                        }
                    }
                    else
                    {
                        // For example 5 failures over 20 inbound packets gives 0.25, shown as
                        // "25.000%".
                        float percentage = ((float)znode_.ManyToOneRouteFailures) / ((float)znode_.InboundUnicastCount);

                        tooltip = "Inbound route error percentage: " + String.Format("{0:f3}%", (percentage * 100.0f));
                        tooltip += "\n";
                    }

                    tooltip += "Inbound packet count: " + znode_.InboundUnicastCount.ToString();
                    tooltip += "\n";
                    tooltip += "Inbound route errors: " + znode_.ManyToOneRouteFailures.ToString();
                }
                else if (zg_type_ == ZigbeeGraphType.LINK_QUALITY)
                {
                    if (hop_ != null)
                    {
                        tooltip = "Link Quality: " + hop_.LQI.ToString();
                    }
                }
            }
            else
            {
                // Shows status of the node in general
                if (zg_type_ == ZigbeeGraphType.NETWORK_STATISTICS
                    || zg_type_ == ZigbeeGraphType.INBOUND_ROUTE_PATHS
                    || zg_type_ == ZigbeeGraphType.LINK_QUALITY)
                {
                    tooltip = znode_.IsOnline ? "Online: " : "Offline: ";
                    tooltip += "Last Contact: " + znode_.LastContactTime.ToString();
                    tooltip += "\n";
                }
                else if (zg_type_ == ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH)
                {
                    // A null Rssi means the node has not reported a value, which is shown as text
                    // rather than a number.
                    if (znode_.Rssi == null)
                    {
                        tooltip = "RSSI: Not Reported";
                    }
                    else
                    {
                        tooltip = "RSSI: " + znode_.Rssi.ToString();
                    }
                    tooltip += "\n";
                }
                else if (zg_type_ == ZigbeeGraphType.DEVICE_STATUS)
                {
                    tooltip = "Reboots: " + znode_.RebootCount.ToString();
                    tooltip += "\n";
                    tooltip += "Version: " + znode_.FirmwareVersion;
                    tooltip += "\n";
                    tooltip += "Product ID: " + znode_.Product;
                    tooltip += "\n";
                    // DeviceType is used as an index into the name table; a value outside the
                    // table throws, and the catch in ToolTip then returns the default text.
                    tooltip += "Device Type: " + ZigBeeNode.ZigBeeDeviceTypeNames[(int)znode_.DeviceType];
                    tooltip += "\n";

                    if (znode_.IsUpdating)
                    {
                        tooltip += "Update progess: " + znode_.UpdatePercentage.ToString() + "%";
                        tooltip += "\n";
                    }
                }

                // Node tooltips in every graph type end with these two address lines, appended
                // after whatever the type-specific block produced.
                tooltip += "Logical Address: " + znode_.Euid.Address + "\n";
                tooltip += "Physical Address: " + znode_.LogicalAddress;
            }

            return tooltip;
        }

        /// <summary>
        /// For a link, the connection counts as established only when the driver is enabled and
        /// both its user state and status equal "Running"; for a node, the first failing condition
        /// is reported in the same order as for a ZServer.
        /// </summary>
        private string tooltip_for_zserver_driver_()
        {
            if (edge_)
            {
                if (zserver_driver_.ZServerEnabled
                    && zserver_driver_.ZServerUserState == "Running"
                    && zserver_driver_.ZServerStatus == "Running")
                {
                    return "TCP/IP Connection established";
                }
                else
                {
                    return "TCP/IP Connection not established";
                }
            }
            else
            {
                if (zserver_driver_.ZServerEnabled == false)
                {
                    return "Zserver not enabled";
                }
                else if (zserver_driver_.ZServerUserState != "Running")
                {
                    return "Zserver user state is: " + zserver_driver_.ZServerUserState;
                }
                else if (zserver_driver_.ZServerStatus != "Running")
                {
                    return "Zserver status is: " + zserver_driver_.ZServerStatus;
                }
                else
                {
                    return zserver_driver_.Name + "- zserver";
                }
            }
        }

        /// <summary>
        /// A null or empty binding address is reported as "Device not addressed"; any other address
        /// is shown as given.
        /// </summary>
        private string tooltip_for_binding_()
        {
            string tooltip = "Device not addressed";

            if (!String.IsNullOrEmpty(binding_.Address))
            {
                tooltip = "Physical Address: " + binding_.Address;
            }

            return tooltip;
        }

        private string tooltip_for_hop_()
        {
            return "Link Quality: " + hop_.LQI.ToString();
        }

        /// <summary>
        /// The checks run in a fixed order and the first non-null subject decides the text; site,
        /// building, floor and room contexts simply show their Name.
        /// </summary>
        public string ToolTip
        {
            get
            {
                try
                {
                    if (zsvr_ != null)
                        return tooltip_for_zsvr_();

                    if (zap_ != null)
                        return tooltip_for_zap_();

                    if (znode_ != null)
                        return tooltip_for_znode_();

                    if (site_ != null)
                        return site_.Name;

                    if (building_ != null)
                        return building_.Name;

                    if (floor_ != null)
                        return floor_.Name;

                    if (room_ != null)
                        return room_.Name;

                    if (zserver_driver_ != null)
                        return tooltip_for_zserver_driver_();

                    if (binding_ != null)
                        return tooltip_for_binding_();

                    if (hop_ != null)
                        return tooltip_for_hop_();
                }
                catch (System.Exception)
                {
                }

                return "No information available";
            }
        }

        #endregion // Tooltips

        #region Colors
        /// <summary>
        /// Uses the same health test as the tooltip (driver present, enabled, user state and status
        /// "Running"); edge_ only decides whether the link or node palette is used.
        /// </summary>
        private string color_for_zsvr_()
        {
            if (edge_)
            {
                IZServerDriver zd = zsvr_.Device.Driver as IZServerDriver;
                if (zd != null
                    && zd.ZServerEnabled == true
                    && zd.ZServerUserState == "Running"
                    && zd.ZServerStatus == "Running")
                {
                    return Detective.COLOR_LINK_NORMAL.ToString();
                }
                else
                {
                    return Detective.COLOR_LINK_ERROR.ToString();
                }
            }
            else
            {
                IZServerDriver zd = zsvr_.Device.Driver as IZServerDriver;
                if (zd != null
                    && zd.ZServerEnabled == true
                    && zd.ZServerUserState == "Running"
                    && zd.ZServerStatus == "Running")
                {
                    return Detective.COLOR_NODE_NORMAL.ToString();
                }
                else
                {
                    return Detective.COLOR_NODE_ERROR.ToString();
                }
            }
        }

        /// <summary>
        /// edge_ is not consulted here, so an access point context gets node colors in both cases;
        /// each graph type has its own test and anything that fails it falls through to the node
        /// error color.
        /// </summary>
        private string color_for_zap_()
        {
            if (zg_type_ == ZigbeeGraphType.NETWORK_STATISTICS
                || zg_type_ == ZigbeeGraphType.SYSTEM_DESIGN
                || zg_type_ == ZigbeeGraphType.INBOUND_ROUTE_PATHS
                || zg_type_ == ZigbeeGraphType.LINK_QUALITY)
            {
                // In the status graph types only the exact status "Mesh Up" is normal; any other
                // status drops to the final error color.
                if (zap_.Status == "Mesh Up")
                    return Detective.COLOR_NODE_NORMAL.ToString();
            }

            if (zg_type_ == ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH)
            {
                // RSSI is placed in half-open bands: below LEVEL_0, then [LEVEL_0, LEVEL_1) up to
                // [LEVEL_3, LEVEL_4), and LEVEL_4 or above, each band mapping to its own color
                // constant.
                if (zap_.RSSI < Detective.RSSI_LEVEL_0)
                    return Detective.COLOR_BELOW_LEVEL_0.ToString();
                else if (zap_.RSSI >= Detective.RSSI_LEVEL_0 && zap_.RSSI < Detective.RSSI_LEVEL_1)
                    return Detective.COLOR_BELOW_LEVEL_1.ToString();
                else if (zap_.RSSI >= Detective.RSSI_LEVEL_1 && zap_.RSSI < Detective.RSSI_LEVEL_2)
                    return Detective.COLOR_BELOW_LEVEL_2.ToString();
                else if (zap_.RSSI >= Detective.RSSI_LEVEL_2 && zap_.RSSI < Detective.RSSI_LEVEL_3)
                    return Detective.COLOR_BELOW_LEVEL_3.ToString();
                else if (zap_.RSSI >= Detective.RSSI_LEVEL_3 && zap_.RSSI < Detective.RSSI_LEVEL_4)
                    return Detective.COLOR_BELOW_LEVEL_4.ToString();
                else if (zap_.RSSI >= Detective.RSSI_LEVEL_4)
                    return Detective.COLOR_ABOVE_LEVEL_4.ToString();
            }

            if (zg_type_ == ZigbeeGraphType.DEVICE_STATUS)
            {
                // Fewer than 10 rollovers is normal, so a count of 9 is normal and 10 is an error.
                if (zap_.RolloverCount < 10)
                    return Detective.COLOR_NODE_NORMAL.ToString();
            }

            return Detective.COLOR_NODE_ERROR.ToString();
        }

        /// <summary>
        /// Link colors come from the route error ratio with thresholds at 10% and 25%; node colors
        /// come from online state, RSSI band or reboot count, depending on the graph type.
        /// </summary>
        private string color_for_znode_()
        {
            if (edge_)
            {
                if (zg_type_ == ZigbeeGraphType.NETWORK_STATISTICS)
                {
                    // Edge between znode and zap
                    // - outbound route statistics
                    if (znode_.OutboundPacketCount == 0)
                    {
                        if (znode_.SourceRouteFailures > 0)
                            return Detective.COLOR_LINK_ERROR.ToString();
                        else
                            return Detective.COLOR_LINK_NORMAL.ToString();
                    }
                    else
                    {
                        float percentage = ((float)znode_.SourceRouteFailures) / ((float)znode_.OutboundPacketCount);
                        // Below 10% is normal, 10% to 25% inclusive is a warning and above 25% is
                        // an error; for example 2 of 40 packets is 0.05 and normal, 5 of 20 is
                        // exactly 0.25 and a warning, and 6 of 20 is 0.30 and an error.
                        if (percentage < 0.10f)
                        {
                            return Detective.COLOR_LINK_NORMAL.ToString();
                        }
                        else if (percentage >= 0.10f && percentage <= 0.25f)
                        {
                            return Detective.COLOR_LINK_WARNING.ToString();
                        }
                        else
                        {
                            return Detective.COLOR_LINK_ERROR.ToString();
                        }
                    }
                }
                else if (zg_type_ == ZigbeeGraphType.INBOUND_ROUTE_PATHS)
                {
                    // Edge between znode and zap
                    // - Inbound route statistics
                    if (znode_.InboundUnicastCount == 0)
                    {
                        if (znode_.ManyToOneRouteFailures > 0)
                            return Detective.COLOR_LINK_ERROR.ToString();
                        else
                            return Detective.COLOR_LINK_NORMAL.ToString();
                    }
                    else
                    {
                        float percentage = ((float)znode_.ManyToOneRouteFailures) / ((float)znode_.InboundUnicastCount);
                        // Uses the same 10% and 25% thresholds on the inbound ratio; for example 3
                        // failures over 10 inbound packets is 0.30 and shown as an error.
                        if (percentage < 0.10f)
                        {
                            return Detective.COLOR_LINK_NORMAL.ToString();
                        }
                        else if (percentage >= 0.10f && percentage <= 0.25f)
                        {
                            return Detective.COLOR_LINK_WARNING.ToString();
                        }
                        else
                        {
                            return Detective.COLOR_LINK_ERROR.ToString();
                        }
                    }
                }
                else
                {
                    // Links in any other graph type, including link quality, always get the error
                    // color from this helper.
                    return Detective.COLOR_LINK_ERROR.ToString();
                }
            }
            else
            {
                if (zg_type_ == ZigbeeGraphType.NETWORK_STATISTICS
                    || zg_type_ == ZigbeeGraphType.INBOUND_ROUTE_PATHS
                    || zg_type_ == ZigbeeGraphType.LINK_QUALITY)
                {
                    // An offline node in these graph types falls through to the final node error
                    // color.
                    if (znode_.IsOnline)
                        return Detective.COLOR_NODE_NORMAL.ToString();
                }

                if (zg_type_ == ZigbeeGraphType.RECEIVED_SIGNAL_STRENGTH)
                {
                    // The null check comes first, so an unreported RSSI gets its own color; the
                    // remaining comparisons use the same half-open bands as for an access point.
                    if (znode_.Rssi == null)
                        return Detective.COLOR_NOT_REPORTED.ToString();
                    else if (znode_.Rssi < Detective.RSSI_LEVEL_0)
                        return Detective.COLOR_BELOW_LEVEL_0.ToString();
                    else if (znode_.Rssi >= Detective.RSSI_LEVEL_0 && znode_.Rssi < Detective.RSSI_LEVEL_1)
                        return Detective.COLOR_BELOW_LEVEL_1.ToString();
                    else if (znode_.Rssi >= Detective.RSSI_LEVEL_1 && znode_.Rssi < Detective.RSSI_LEVEL_2)
                        return Detective.COLOR_BELOW_LEVEL_2.ToString();
                    else if (znode_.Rssi >= Detective.RSSI_LEVEL_2 && znode_.Rssi < Detective.RSSI_LEVEL_3)
                        return Detective.COLOR_BELOW_LEVEL_3.ToString();
                    else if (znode_.Rssi >= Detective.RSSI_LEVEL_3 && znode_.Rssi < Detective.RSSI_LEVEL_4)
                        return Detective.COLOR_BELOW_LEVEL_4.ToString();
                    else if (znode_.Rssi >= Detective.RSSI_LEVEL_4)
                        return Detective.COLOR_ABOVE_LEVEL_4.ToString();
                }

                if (zg_type_ == ZigbeeGraphType.DEVICE_STATUS)
                {
                    // Fewer than 10 reboots is normal; 10 or more gives the error color.
                    if (znode_.RebootCount < 10)
                        return Detective.COLOR_NODE_NORMAL.ToString();
                }

                return Detective.COLOR_NODE_ERROR.ToString();
            }
        }

        /// <summary>
        /// Same health test as for the driver tooltip; edge_ only picks between the link and node
        /// color constants.
        /// </summary>
        private string color_for_zserver_driver_()
        {
            if (edge_)
            {
                if (zserver_driver_.ZServerEnabled == true
                    && zserver_driver_.ZServerUserState == "Running"
                    && zserver_driver_.ZServerStatus == "Running")
                {
                    return Detective.COLOR_LINK_NORMAL.ToString();
                }
                else
                {
                    return Detective.COLOR_LINK_ERROR.ToString();
                }
            }
            else
            {
                if (zserver_driver_.ZServerEnabled == true
                    && zserver_driver_.ZServerUserState == "Running"
                    && zserver_driver_.ZServerStatus == "Running")
                {
                    return Detective.COLOR_NODE_NORMAL.ToString();
                }
                else
                {
                    return Detective.COLOR_NODE_ERROR.ToString();
                }
            }
        }

        /// <summary>
        /// A binding is colored normal only in the system design graph and only when it has an
        /// address; in any other graph type it always gets the error color.
        /// </summary>
        private string color_for_binding_()
        {
            if (zg_type_ == ZigbeeGraphType.SYSTEM_DESIGN
                && !String.IsNullOrEmpty(binding_.Address))
            {
                return Detective.COLOR_NODE_NORMAL.ToString();
            }
            else
            {
                return Detective.COLOR_NODE_ERROR.ToString();
            }
        }

        /// <summary>
        /// LQI bands are closed at the top: LQI_LEVEL_BAD or less is bad, up to LQI_LEVEL_NOMINAL
        /// is weak, up to LQI_LEVEL_GOOD is normal, and anything above is good.
        /// </summary>
        private string color_for_hop_()
        {
            if (hop_.LQI <= Detective.LQI_LEVEL_BAD)
            {
                return Detective.COLOR_LQI_BAD.ToString();
            }
            else if (hop_.LQI > Detective.LQI_LEVEL_BAD && hop_.LQI <= Detective.LQI_LEVEL_NOMINAL)
            {
                return Detective.COLOR_LQI_WEAK.ToString();
            }
            else if (hop_.LQI > Detective.LQI_LEVEL_NOMINAL && hop_.LQI <= Detective.LQI_LEVEL_GOOD)
            {
                return Detective.COLOR_LQI_NORMAL.ToString();
            }
            else
            {
                return Detective.COLOR_LQI_GOOD.ToString();
            }
        }

        /// <summary>
        /// Colors are returned as the string form of the Detective color constants; the subjects
        /// are checked in the same order as in ToolTip, and an exception gives the node error
        /// color.
        /// </summary>
        public string Color
        {
            get
            {
                try
                {
                    if (zsvr_ != null)
                        return color_for_zsvr_();

                    if (zap_ != null)
                        return color_for_zap_();

                    if (znode_ != null)
                        return color_for_znode_();

                    if (site_ != null)
                        return Detective.COLOR_SITE.ToString();

                    if (building_ != null)
                        return Detective.COLOR_BUILDING.ToString();

                    if (floor_ != null)
                        return Detective.COLOR_FLOOR.ToString();

                    if (room_ != null)
                        return Detective.COLOR_ROOM.ToString();

                    if (zserver_driver_ != null)
                        return color_for_zserver_driver_();

                    if (binding_ != null)
                        return color_for_binding_();

                    if (hop_ != null)
                        return color_for_hop_();
                }
                catch (System.Exception)
                {
                }

                return Detective.COLOR_NODE_ERROR.ToString();
            }
        }
        #endregion // Colors

        /// <summary>
        /// Labels for ZServers, access points and nodes combine the device name with a role suffix
        /// or the four-digit hex short ID, e.g. a node with ShortId 42 gets its device name
        /// followed by a new line and "0x002a".
        /// </summary>
        public string Name
        {
            get
            {
                try
                {
                    if (zsvr_ != null)
                        return zsvr_.Device.Name + "- zserver";

                    if (zap_ != null)
                        return zap_.Device.Name + "- zap\n" + String.Format("0x{0:x4}", zap_.SID);

                    if (znode_ != null)
                        return znode_.Device.Name + "\n" + String.Format("0x{0:x4}", znode_.ShortId);

                    if (site_ != null)
                        return site_.Name;

                    if (building_ != null)
                        return building_.Name;

                    if (floor_ != null)
                        return floor_.Name;

                    if (room_ != null)
                        return room_.Name;

                    if (zserver_driver_ != null)
                    {
                        // A disabled driver gets no name here; because no other subject is set in
                        // that context, the getter falls through to "Unknown device name".
                        if (zserver_driver_.ZServerEnabled)
                            return zserver_driver_.Name + "- zserver";
                    }

                    if (binding_ != null)
                        return binding_.Device.Name;

                    if (hop_ != null)
                        return "No information available";
                }
                catch (System.Exception)
                {
                }

                return "Unknown device name";
            }
        }

        /// <summary>
        /// Loads a small GIF from the Images folder next to the detective directory; node and
        /// binding contexts use their driver's SmallImage path and all others use the default
        /// image, and any failure, such as a missing file or driver, yields null.
        /// </summary>
        public BitmapSource Icon
        {
            get
            {
                try
                {
                    string image_dir = LibDetectiveSuite.DetectiveManager.Instance.LocateDetectiveDirectory()
                        + "\\..\\Images\\";
                    string icon = image_dir + "devices_sm\\C4.gif";

                    if (znode_ != null)
                    {
                        // The driver is not null-checked here, unlike the binding branch; a
                        // missing driver throws and the catch returns null.
                        icon = image_dir + znode_.Device.Driver.SmallImage;
                    }

                    if (binding_ != null)
                    {
                        Device dev = binding_.Device as Device;
                        if (dev != null
                            && dev.Driver != null)
                        {
                            icon = image_dir + dev.Driver.SmallImage;
                        }
                    }

                    BitmapSource ret = null;

                    using (FileStream fs = new FileStream(icon, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // BitmapCacheOption.OnLoad decodes the image fully while the stream is
                        // open, so the frame stays usable after the using block closes the file.
                        GifBitmapDecoder decoder =
                        new GifBitmapDecoder(fs,
                                             BitmapCreateOptions.PreservePixelFormat,
                                             BitmapCacheOption.OnLoad);

                        if (decoder.Frames != null && decoder.Frames.Count > 0)
                        {
                            // Only the first frame is used, so an animated GIF is shown as a still
                            // image.
                            ret = decoder.Frames[0];
                        }
                    }

                    return ret;
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Only the network statistics and inbound route path graphs get a label; every other case,
        /// and any exception, gives an empty string.
        /// </summary>
        public string LinkLabel
        {
            get
            {
                try
                {
                    // This is the short ID on zigbee (sid)
                    if (zg_type_ == ZigbeeGraphType.NETWORK_STATISTICS)
                    {
                        if (zap_ != null)
                            return String.Format("0x{0:x4}", zap_.SID);
                        else if (znode_ != null)
                            return String.Format("0x{0:x4}", znode_.ShortId);
                    }

                    if (zg_type_ == ZigbeeGraphType.INBOUND_ROUTE_PATHS)
                    {
                        // Show one access point, this is typically all we have in our system
                        if (znode_ != null)
                        {
                            if (znode_.AccessPoints.Count > 0)
                            {
                                // The label is the first access point's Destination in the same
                                // four-digit hex format as the short IDs.
                                return String.Format("0x{0:x4}", znode_.AccessPoints[0].Destination);
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }

                return "";
            }
        }

        #region Private_Members

        /// <summary>
        /// Selects which metric the tooltip and color helpers report, so the same subject can be
        /// drawn differently in each graph type.
        /// </summary>
        private ZigbeeGraphType zg_type_;
        /// <summary>
        /// Of the subject fields below, only the one matching the constructor used is set; the rest
        /// stay null and drive the dispatch in each getter.
        /// </summary>
        private ZServer zsvr_;
        private ZapNode zap_;
        private ZigBeeNode znode_;
        private Site site_;
        private Building building_;
        private Floor floor_;
        private Room room_;
        private IZServerDriver zserver_driver_;
        private NetworkBinding binding_;
        Hop hop_;
        /// <summary>
        /// True when the context describes a link rather than a node, which switches helpers to
        /// link colors and link statistics.
        /// </summary>
        bool edge_;

        #endregion // Private_Members
    }

    #region Edges

    /// <summary>
    /// Link data for the GoXam model, keyed by the string keys of its two end nodes; its properties
    /// forward to the context and use link defaults when the context is null.
    /// </summary>
    public class GraphableEdge : GraphLinksModelLinkData<string, string>
    {
        public GraphableEdge(string from, string to, GraphableContext ctx)
            : base(from, to)
        {
            ctx_ = ctx;
        }

        public string ToolTip
        {
            get
            {
                if (ctx_ != null)
                    return ctx_.ToolTip;
                else
                    return "No information available";
            }
        }

        public string Color
        {
            get
            {
                if (ctx_ != null)
                    return ctx_.Color;
                else
                    return Detective.COLOR_LINK_ERROR.ToString();
            }
        }

        public string LinkLabel
        {
            get
            {
                if (ctx_ != null)
                    return ctx_.LinkLabel;
                else
                    return "";
            }
        }

        GraphableContext ctx_;
    }

    #endregion // Edges

    #region Nodes

    /// <summary>
    /// Node data for the GoXam model; the key and group settings inherited from the base class are
    /// not set in this constructor, and the display properties forward to the context or return
    /// fixed defaults.
    /// </summary>
    public class GraphableVertice : GraphLinksModelNodeData<string>
    {
        public GraphableVertice(GraphableContext ctx)
        {
            ctx_ = ctx;
        }

        public string ToolTip
        {
            get
            {
                if (ctx_ != null)
                    return ctx_.ToolTip;
                else
                    return "No information available";
            }
        }

        public string Name
        {
            get
            {
                if (ctx_ != null)
                    return ctx_.Name;
                else
                    return "Unknown device name";
            }
        }

        public string Color
        {
            get
            {
                if (ctx_ != null)
                    return ctx_.Color;
                else
                    return Detective.COLOR_NODE_ERROR.ToString();
            }
        }

        public BitmapSource Icon
        {
            get
            {
                if (ctx_ != null)
                    return ctx_.Icon;
                else
                    return null;
            }
        }
        GraphableContext ctx_;
    }

    #endregion // Nodes

    // Our graph and model themselves.
    public class ZigbeeGraphLinksModel : GraphLinksModel<GraphableVertice, string, string, GraphableEdge>
    {
        public ZigbeeGraphLinksModel()
        {
            // default for class-based models with no node data
            base.NodeIsGroupPath = "IsSubGraph";
            base.GroupNodePath = "SubGraphKey";
            // Modifiable lets nodes and links be added to or removed from the model after it is
            // created.
            base.Modifiable = true;
        }
    }
}
