/*
 * Holds a residence controller's name, address, extension and group as a bindable object, and
 * raises PropertyChanged after each setter stores its value. ToString returns Name, so lists bound
 * to these objects show the name. The four-argument constructor assigns through the setters; those
 * events reach no listener, because none can subscribe until construction returns. Four
 * ArgumentException subclasses, one per field, pass their string on as the exception message.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace garrino
{
    public class ResidenceController : INotifyPropertyChanged
    {
        private string name;
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // Raised on every set, even when the value is unchanged; PropertyName is the
                // lowercase field spelling "name".
                this.name = value;
                this.InvokePropertyChanged(new PropertyChangedEventArgs("name"));
            }
        }

        private string address;
        public string Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
                this.InvokePropertyChanged(new PropertyChangedEventArgs("address"));
            }
        }

        private string extension;
        public string Extension
        {
            get
            {
                return this.extension;
            }
            set
            {
                this.extension = value;
                this.InvokePropertyChanged(new PropertyChangedEventArgs("extension"));
            }
        }

        private string group;
        public string Group
        {
            get
            {
                return this.group;
            }
            set
            {
                this.group = value;
                this.InvokePropertyChanged(new PropertyChangedEventArgs("group"));
            }
        }

        /// <summary>
        /// Matches a dotted IPv4 address whose octets are each 0 to 255, so 256 in any position
        /// fails; an optional suffix starting with a colon may follow.
        /// </summary>
        private Regex ipAddressPattern = new Regex(@"^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(:[\\d]{1,5})?$");
        /// <summary>
        /// Digits only, at least one, so an empty extension or one containing spaces or signs does
        /// not match.
        /// </summary>
        private Regex extensionPattern = new Regex(@"^([0-9]+)$");
        private Regex groupPattern = new Regex(@"[a-zA-Z0-9]*");

        public ResidenceController()
        {
        }

        public ResidenceController(string name, string address, string extension, string group)
        {
            this.Name = name;
            this.Address = address;
            this.Extension = extension;
            this.Group = group;
        }

        public override string ToString()
        {
            return this.Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call makes this a no-op when nothing has subscribed. Being public,
        /// it can also be raised from outside the class.
        /// </summary>
        public void InvokePropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }

    public class NameArgumentException : ArgumentException
    {
        /// <summary>
        /// The string is handed to ArgumentException's message constructor, so it becomes Message,
        /// not ParamName.
        /// </summary>
        public NameArgumentException(string name) : base(name)
        {
        }
    }

    public class AddressArgumentException : ArgumentException
    {
        public AddressArgumentException(string name) : base(name)
        {
        }
    }

    public class ExtensionArgumentException : ArgumentException
    {
        public ExtensionArgumentException(string name) : base(name)
        {
        }
    }

    public class GroupArgumentException : ArgumentException
    {
        public GroupArgumentException(string name) : base(name)
        {
        }
    }
}
