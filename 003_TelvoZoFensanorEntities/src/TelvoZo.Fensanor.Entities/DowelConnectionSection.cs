/*
 * Models one stretch of a dowel connection, running from From to To, linked to its neighbouring
 * sections and its parent connection. The From and To setters clamp new values against those
 * neighbours. They also raise change notifications for both the edited bound and Length.
 */
using System.Runtime.Serialization;
using System;
using System.Linq;
using torronia.Toolkit.Collections;
using torronia.Toolkit.Infrastructure;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class DowelConnectionSection : WeakObservableObject
    {
        #region Constructors

        public DowelConnectionSection()
        {
        }

        /// <summary>
        /// Writes the fields directly, so no clamping runs and no change notifications are raised.
        /// The copy shares the same neighbour and parent references as the original.
        /// </summary>
        public DowelConnectionSection(DowelConnectionSection other)
        {
            from = other.from;
            nextSection = other.nextSection;
            parentConnection = other.parentConnection;
            previousSection = other.previousSection;
            to = other.to;
        }

        #endregion

        #region Methods
        #endregion

        #region Properties

        [DataMember(Name = "From", Order = 1)]
        private double from;
        public double From
        {
            get { return from; }
            set
            {
                if (from == value)
                {
                    return;
                }

                // The previous section's end wins first. With PreviousSection.To = 2.5, setting
                // From to 2 stores 2.5, and a negative value stores 0 only when no previous
                // section overlaps it.
                if (PreviousSection != null && PreviousSection.To >= value)
                {
                    from = PreviousSection.To;
                }
                else if (value < 0)
                {
                    from = 0;
                }
                else
                {
                    from = value;
                }

                OnPropertyChanged(nameof(From));
                OnPropertyChanged(nameof(Length));
            }
        }

        /// <summary>
        /// The absolute value keeps Length non-negative even when From has been set past To.
        /// </summary>
        public double Length => Math.Abs(To-From);
        [DataMember(Name = "NextSection", Order = 2)]
        private DowelConnectionSection nextSection;
        /// <summary>
        /// Setting this does not set the other section's PreviousSection, so callers must link both
        /// ends themselves.
        /// </summary>
        public DowelConnectionSection NextSection
        {
            get => nextSection;
            set
            {
                if (nextSection != value)
                {
                    nextSection = value;

                    OnPropertyChanged(nameof(NextSection));
                }
            }
        }

        [DataMember(Name = "ParentConnection", Order = 3)]
        private DowelConnection parentConnection;
        public DowelConnection ParentConnection
        {
            get => parentConnection;
            set
            {
                if (parentConnection != value)
                {
                    parentConnection = value;

                    OnPropertyChanged(nameof(ParentConnection));
                }
            }
        }

        [DataMember(Name = "PreviousSection", Order = 4)]
        private DowelConnectionSection previousSection;
        public DowelConnectionSection PreviousSection
        {
            get => previousSection;
            set
            {
                if (previousSection != value)
                {
                    previousSection = value;

                    OnPropertyChanged(nameof(PreviousSection));
                }
            }
        }
        [DataMember(Name = "To", Order = 5)]
        private double to;

        public double To
        {
            get
            {
                return to;
            }
            set
            {
                if (to == value)
                {
                    return;
                }

                // With NextSection.From = 4, setting To to 5 stores 4. A last section is capped at
                // the length of the parent's expansion joint section when that section exists.
                if (NextSection!= null && NextSection.From <= value)
                {
                    to = NextSection.From;
                }
                else if (NextSection == null && ParentConnection != null && ParentConnection.ExpansionJointSection != null && ParentConnection.ExpansionJointSection.Length < value)
                {
                    to = ParentConnection.ExpansionJointSection.Length;
                }
                else
                {
                    to = value;
                }
                OnPropertyChanged(nameof(To));
                OnPropertyChanged(nameof(Length));
            }
        }

        #endregion
        /// <summary>
        /// Delegates to the copy constructor, so the clone keeps the same bounds and shares the
        /// same links.
        /// </summary>
        public virtual object Clone()
        {
            return new DowelConnectionSection(this);
        }
    }
}
