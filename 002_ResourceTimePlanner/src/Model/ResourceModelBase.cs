/*
 * Holds the data for one schedulable resource: name, database id, default costs, number, shortcut,
 * visibility, color and import flag. Each change raises a property-change notification through the
 * base class's OnPropertyChanged, which takes a lambda naming the property. Most setters notify on
 * every assignment, while Color and IsImport return early when the value has not changed. The
 * IResource members DisplayName, ResourceName and ResourceType are plain auto-properties with no
 * notification. Equality against an IResource defers to object equality, and Refresh is a virtual
 * hook that reports false here.
 */
using System;
using Telerik.Windows.Controls;
using Utils.WPF;

namespace ResourceTimePlanner.Model
{
    public class ResourceModelBase : CViewModelBase, IResource, IEquatable<IResource>
    {
        //-------------------------------------------m_strName---------------------------
        protected string m_strName;
        //-------------------------------------------m_lDbId---------------------------
        protected long m_lDbId;
        //-------------------------------------------m_dDefaultCostsPerHour---------------------------
        protected double m_dDefaultCostsPerHour;
        //-------------------------------------------m_dDefaultCostsPerUsage---------------------------
        protected double m_dDefaultCostsPerUsage;
        //-------------------------------------------m_strNumber---------------------------
        protected string m_strNumber;
        //-------------------------------------------m_strShortCut---------------------------
        protected string m_strShortCut;
        //-------------------------------------------m_bIsVisible---------------------------
        protected bool m_bIsVisible;
        //-------------------------------------------m_strColor---------------------------
        protected string m_strColor;
        //-------------------------------------------m_bIsImport---------------------------
        protected bool m_bIsImport;

        //-------------------------------------------Name---------------------------
        public virtual string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
                // Notifies even when the same value is assigned again, unlike the Color and
                // IsImport setters further down.
                OnPropertyChanged(() => Name);
            }
        }
        //-------------------------------------------DbId---------------------------
        public virtual long DbId
        {
            get
            {
                return m_lDbId;
            }
            set
            {
                m_lDbId = value;
                // Setting the id raises a notification like the other setters and does no other
                // check, so zero or negative values are stored as given.
                OnPropertyChanged(() => DbId);
            }
        }
        //-------------------------------------------DefaultCostsPerHour---------------------------
        public virtual double DefaultCostsPerHour
        {
            get
            {
                return m_dDefaultCostsPerHour;
            }
            set
            {
                m_dDefaultCostsPerHour = value;
                OnPropertyChanged(() => DefaultCostsPerHour);
            }
        }
        //-------------------------------------------DefaultCostsPerUsage---------------------------
        public virtual double DefaultCostsPerUsage
        {
            get
            {
                return m_dDefaultCostsPerUsage;
            }
            set
            {
                m_dDefaultCostsPerUsage = value;
                OnPropertyChanged(() => DefaultCostsPerUsage);
            }
        }
        //-------------------------------------------Number---------------------------
        public virtual string Number
        {
            get
            {
                return m_strNumber;
            }
            set
            {
                m_strNumber = value;
                OnPropertyChanged(() => Number);
            }
        }
        //-------------------------------------------ShortCut---------------------------
        public virtual string ShortCut
        {
            get
            {
                return m_strShortCut;
            }
            set
            {
                m_strShortCut = value;
                OnPropertyChanged(() => ShortCut);
            }
        }

        //------------------------IResource--------------------------------
        public string DisplayName { get; set; }

        /// <summary>
        /// Has no link to Name or m_strName: setting Name leaves ResourceName unchanged, and
        /// setting ResourceName raises no notification.
        /// </summary>
        public string ResourceName { get; set; }

        public string ResourceType { get; set; }

        /// <summary>
        /// A null argument gives false. Otherwise the comparison compares no fields here and uses
        /// whatever Equals(object) this instance has.
        /// </summary>
        public bool Equals(IResource other)
        {
            if (other == null)
            {
                return false;
            }

            // The cast to object picks the Equals(object) overload, which keeps this call from
            // resolving back to Equals(IResource) and recursing.
            return this.Equals((object)other);
        }

        //------------------------IsVisible--------------------------------
        public bool IsVisible
        {
            get
            {
                // IsVisible is not virtual, unlike the properties above, so derived classes cannot
                // override it.
                return m_bIsVisible;
            }
            set
            {
                m_bIsVisible = value;
                OnPropertyChanged(() => IsVisible);
            }
        }


        public string Color
        {
            get
            {
                return m_strColor;
            }
            set
            {
                // Static string.Equals accepts null on either side, so null followed by null, or
                // the same text again, returns without a notification.
                if (string.Equals(m_strColor, value))
                {
                    return;
                }

                m_strColor = value;
                OnPropertyChanged(() => Color);
            }
        }

        public bool IsImport
        {
            get
            {
                return m_bIsImport;
            }
            set
            {
                // An unchanged flag returns before assignment, so setting true twice raises a
                // single notification.
                if (m_bIsImport.Equals(value))
                {
                    return;
                }

                m_bIsImport = value;
                OnPropertyChanged(() => IsImport);
            }
        }

        /// <summary>
        /// Derived classes may override this. The base version does no work and always returns
        /// false.
        /// </summary>
        public virtual bool Refresh()
        {
            return false;
        }
    }
}
