/*
 * Holds seven contact strings for a company and raises a change notification only when a value
 * really changes. Data contract serialization reads and writes the backing fields, not the
 * properties. A copy constructor clones another instance field by field.
 */
using torronia.Toolkit.Infrastructure;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class CompanyData : WeakObservableObject
    {
        #region Properties

		/// <summary>
		/// DataMember sits on the private field, so the serializer reads and writes _address
		/// directly and deserialization raises no change notification; Order fixes the element
		/// sequence 1 through 7.
		/// </summary>
		[DataMember(Name = "Address", Order = 1)]
        private string _address;
        public string Address
        {
            get { return _address; }
            set
            {
                // String equality compares contents, so assigning the same text, or null over
                // null, returns before notifying; listeners fire only on an actual change.
                if (_address == value) return;
                _address = value;
                // The name is a literal that must match the property exactly, so renaming the
                // property means editing this string too.
                OnPropertyChanged("Address");
            }
        }

		[DataMember(Name = "CompanyName", Order = 2)]
        private string _companyName;
        public string CompanyName
        {
            get { return _companyName; }
            set
            {
                if (_companyName == value) return;
                _companyName = value;
                OnPropertyChanged("CompanyName");
            }
        }

		[DataMember(Name = "ContactPerson", Order = 3)]
        private string _contactPerson;
        public string ContactPerson
        {
            get { return _contactPerson; }
            set
            {
                if (_contactPerson == value) return;
                _contactPerson = value;
                OnPropertyChanged("ContactPerson");
            }
        }

		[DataMember(Name = "Email", Order = 4)]
        private string _email;
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email == value) return;
                _email = value;
                OnPropertyChanged("Email");
            }
        }

		[DataMember(Name = "FaxNumber", Order = 5)]
        private string _faxNumber;
        public string FaxNumber
        {
            get { return _faxNumber; }
            set
            {
                if (_faxNumber == value) return;
                _faxNumber = value;
                OnPropertyChanged("FaxNumber");
            }
        }

		[DataMember(Name = "HomepageUrl", Order = 6)]
        private string _homepageUrl;
        public string HomepageUrl
        {
            get { return _homepageUrl; }
            set
            {
                if (_homepageUrl == value) return;
                _homepageUrl = value;
                OnPropertyChanged("HomepageUrl");
            }
        }

		[DataMember(Name = "PhoneNumber", Order = 7)]
        private string _phoneNumber;
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                if (_phoneNumber == value) return;
                _phoneNumber = value;
                OnPropertyChanged("PhoneNumber");
            }
        }
        #endregion

        /// <summary>
        /// Leaves every field null.
        /// </summary>
        public CompanyData()
        {
        }

        /// <summary>
        /// Copies into the fields rather than through the setters, so the new object raises no
        /// notifications while it fills; a null argument throws NullReferenceException at the first
        /// read.
        /// </summary>
        public CompanyData(CompanyData companyData)
        {
            _address = companyData.Address;
            _companyName = companyData.CompanyName;
            _contactPerson = companyData.ContactPerson;
            _email = companyData.Email;
            _faxNumber = companyData.FaxNumber;
            _homepageUrl = companyData.HomepageUrl;
            _phoneNumber = companyData.PhoneNumber;
        }
    }
}
