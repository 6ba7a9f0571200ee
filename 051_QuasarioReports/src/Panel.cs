/*
 * Holds report data for one panel and its slots. The Device constructor reads the panel's visible
 * bindings and makes a Slot for each class of each bound binding, sorted by SlotIdComparer; the
 * five-argument constructor wraps a given slot list, used for the placeholder panel of unbound
 * modules. PanelIdComparer orders panels by ID for the report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Quasario.Client;

namespace Quasario.Reports
{
    class Panel
    {
        private int panelId_;
        private string name_;
        private string location_;
        private string type_;
        private List<Slot> slots_;

        /// <summary>
        /// Leaves the slot list null and every other field at its default.
        /// </summary>
        public Panel(int id)
        {
            panelId_ = id;
        }

        //This constructor is used to create a panel for unbound modules
        //The modules are passed in slots which is used as the DataSource for the report
        public Panel(int id, string name, string location, string type, List<Slot> slots)
        {
            panelId_ = id;
            name_ = name;
            location_ = location;
            type_ = type;
            slots_ = slots;
        }

        public Panel(Device device)
        {
            slots_ = new List<Slot>();
                        
            panelId_ = device.ID;
            name_ = device.Name;
            type_ = device.Model;
            
            // For a parent chain Root, Room, Rack this yields "Root > Room > Rack"; the device
            // needs three ancestors.
            location_ = string.Format("{0} > {1} > {2}", device.Parent.Parent.Parent.Name, device.Parent.Parent.Name, device.Parent.Name);

            BindingList bindingList = C4System.Instance.BindingManager.GetVisibleDeviceBindingsById(device.ID);
            foreach (var binding in bindingList)
            {
                foreach (string className in binding.Classes)
                {
                    // A bound binding with two classes yields two slots; unbound bindings yield
                    // none.
                    if (binding.Bound)
                    {
                        slots_.Add(new Slot(device.ID, binding, className));
                    }
                }
            }
            slots_.Sort(new SlotIdComparer());
        }
        public int PanelId
        {
            get { return panelId_; }
            set { panelId_ = value; }
        }

        public string Name
        {
            get { return name_; }
            set { name_ = value; }
        }

        public string Location
        {
            get { return location_; }
            set { location_ = value; }
        }

        public string PanelType
        {
            get { return type_; }
            set { type_ = value; }
        }

        public List<Slot> Slots
        {
            get { return slots_; }
            set { slots_ = value; }
        }
    }

    class PanelIdComparer : IComparer<Panel>
    {
        public int Compare(Panel panel1, Panel panel2)
        {
            // The sign of the difference gives the order: IDs 3 and 7 return -4, so panel 3 sorts
            // first.
            return (panel1.PanelId - panel2.PanelId);
        }
    }
}
