/*
 * Holds a role's address and name strings, raising a property-change notification through the base
 * class whenever either setter receives a different value. The DataMember attributes sit on the
 * private fields, so serialization reads and writes the fields directly and skips the setters and
 * their notifications.
 */
namespace TelvoZo.Fensanor.Entities
{
    using torronia.Toolkit.Infrastructure;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;

    [DataContract]
    public class ProjectRole
    : WeakObservableObject
    {
        [DataMember(Name = nameof(Address), Order = 1)]
        private string address;

        [DataMember(Name = nameof(Name), Order = 2)]
        private string name;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectRole()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectRole(ProjectRole projectRole)
        {
            // Copies the fields directly, so building a copy raises no change notifications; a
            // null argument throws when its properties are read.
            this.address = projectRole.Address;
            this.name = projectRole.Name;
        }

        public string Address
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return address; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // String inequality compares contents, so reassigning an equal string, or null
                // over null, raises no notification.
                if (address != value)
                {
                    address = value;
                    this.OnPropertyChanged(nameof(Address));
                }
            }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return name; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (name != value)
                {
                    name = value;
                    this.OnPropertyChanged(nameof(Name));
                }
            }
        }
    }
}
