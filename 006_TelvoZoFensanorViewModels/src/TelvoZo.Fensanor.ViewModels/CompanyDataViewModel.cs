/*
 * Exposes a CompanyData entity's seven text fields as bindable properties, each read straight from
 * the held entity. Every setter passes the base class's Set a write-back lambda, the current
 * value, the new value and the property name. Only when Set returns true does it publish a
 * "ModelChanged" message carrying this view model, the entity and the changed property's name.
 * Entity hands the wrapped object itself to code working through IEntityViewModel.
 */
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.ViewModels.Messages;
using TelvoZo.Fensanor.Visualization;
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Localization;

namespace TelvoZo.Fensanor.ViewModels
{
	public class CompanyDataViewModel : ViewModelBase, IEntityViewModel
    {
        #region vars

        /// <summary>
        /// The only backing store for every property; the view model caches nothing, so each getter
        /// returns whatever the entity holds at that moment.
        /// </summary>
        private CompanyData entityData;

        #endregion vars

        public CompanyDataViewModel(CompanyData entityData)
        {
            this.entityData = entityData;
        }

        #region props

        public string Address
        {
            get
            {
                return entityData.Address;
            }
            set
            {                
                // The lambda is the only route by which the new value reaches the entity; Set's
                // bool result decides whether a change message follows, so a false result sends
                // nothing.
                if (Set<string>(v => this.entityData.Address = v, entityData.Address, value, nameof(Address)))
                {
                    // The message names the property so receivers can tell which field changed;
                    // every setter below repeats this pattern with its own name.
                    this.SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, this.entityData, nameof(Address), false));
                }
            }
        }
        public string CompanyName
        {
            get
            {
                return entityData.CompanyName;
            }
            set
            {                
                if (Set<string>(v => this.entityData.CompanyName = v, entityData.CompanyName, value, nameof(CompanyName)))
                {
                    this.SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, this.entityData, nameof(CompanyName), false));
                }
            }
        }
        public string ContactPerson
        {
            get
            {
                return entityData.ContactPerson;
            }
            set
            {                
                if (Set<string>(v => this.entityData.ContactPerson = v, entityData.ContactPerson, value, nameof(ContactPerson)))
                {
                    this.SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, this.entityData, nameof(ContactPerson), false));
                }
            }
        }
        public string Email
        {
            get
            {
                return entityData.Email;
            }
            set
            {                
                if (Set<string>(v => this.entityData.Email = v, entityData.Email, value, nameof(Email)))
                {
                    this.SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, this.entityData, nameof(Email), false));
                }
            }
        }
        /// <summary>
        /// Typed as object for IEntityViewModel; to reach CompanyData members, a caller casts it
        /// back.
        /// </summary>
        public object Entity
        {
            get { return entityData; }
        }
        public string FaxNumber
        {
            get
            {
                return entityData.FaxNumber;
            }
            set
            {                
                if (Set<string>(v => this.entityData.FaxNumber = v, entityData.FaxNumber, value, nameof(FaxNumber)))
                {
                    this.SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, this.entityData, nameof(FaxNumber), false));
                }
            }
        }
        public string HomepageUrl
        {
            get
            {
                return entityData.HomepageUrl;
            }
            set
            {                
                if (Set<string>(v => this.entityData.HomepageUrl = v, entityData.HomepageUrl, value, nameof(HomepageUrl)))
                {
                    this.SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, this.entityData, nameof(HomepageUrl), false));
                }
            }
        }
        public string PhoneNumber
        {
            get
            {
                return entityData.PhoneNumber;
            }
            set
            {                
                // To add a property, copy this Set-then-message shape and pass the same nameof
                // value to both calls, so Set and the message name the same property.
                if (Set<string>(v => this.entityData.PhoneNumber = v, entityData.PhoneNumber, value, nameof(PhoneNumber)))
                {
                    this.SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, this.entityData, nameof(PhoneNumber), false));
                }
            }
        }

        #endregion props
	}
}
