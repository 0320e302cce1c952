/*
 * Carries the values of one proof as a data contract: a Proof subclass with eighteen numeric
 * properties, each a pass-through to its own private field, and all of them marked for
 * serialization. The DataMember attributes fix each member's wire name and its position from Order
 * 1 to 18, so the serialized form keeps the same names even if the C# properties are renamed. The
 * class computes nothing; it only stores values that other code sets and a data contract
 * serializer writes or reads.
 */
using System.Runtime.Serialization;
using torronia.Toolkit.Collections;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Because the type opts into DataContract, only members carrying DataMember take part in
    /// serialization; the private backing fields are not marked, so values travel through the
    /// properties.
    /// </summary>
    [DataContract]
    public class AusConcreteLongReinfProof : Proof
    {
        private              double  _aSlx;
        private              double  _bW;
        private              double  _beta1;
        private              double  _beta11;
        private              double  _beta2;
        private              double  _beta3;
        private              double  _c;
        private              double  _dBl;
        private              double  _dO;
        private              double  _fC;
        private              double  _fCv;
        private              double  _fCv1;
        private              double  _h;
        private              uint    _nL;
        private              double  _phi;
        private              double  _vEd;
        private              double  _vDc;
        private              double  _vUc;
        
        
        /// <summary>
        /// Names are set explicitly to keep the underscore spelling on the wire. With
        /// DataContractSerializer, base class members come first, then these in ascending Order, so
        /// changing any Name or Order value changes the element names or sequence that stored or
        /// exchanged data must match.
        /// </summary>
        [DataMember(Name = "A_slx"   , Order = 1)]
        public  double A_slx
        {
            
            get => _aSlx;
            
            set => _aSlx = value;
        }

        [DataMember(Name = "B_w"     , Order = 2)]
        public  double B_w
        {
            
            get => _bW;
            
            set => _bW = value;
        }

        [DataMember(Name = "Beta_1"  , Order = 3)]
        public  double Beta_1
        {
            
            get => _beta1;
            
            set => _beta1 = value;
        }

        [DataMember(Name = "Beta_11" , Order = 4)]
        public  double Beta_11
        {
            
            get => _beta11;
            
            set => _beta11 = value;
        }

        [DataMember(Name = "Beta_2"  , Order = 5)]
        public  double Beta_2
        {
            
            get => _beta2;
            
            set => _beta2 = value;
        }

        [DataMember(Name = "Beta_3"  , Order = 6)]
        public  double Beta_3
        {
            
            get => _beta3;
            
            set => _beta3 = value;
        }

        [DataMember(Name = "C"       , Order = 7)]
        public  double C
        {
            
            get => _c;
            
            set => _c = value;
        }

        [DataMember(Name = "D_bl"    , Order = 8)]
        public  double D_bl
        {
            
            get => _dBl;
            
            set => _dBl = value;
        }

        [DataMember(Name = "D_o"     , Order = 9)]
        public  double D_o
        {
            
            get => _dO;
            
            set => _dO = value;
        }

        [DataMember(Name = "F_c"     , Order = 10)]
        public  double F_c
        {
            
            get => _fC;
            
            set => _fC = value;
        }

        [DataMember(Name = "F_cv"    , Order = 11)]
        public  double F_cv
        {
            
            get => _fCv;
            
            set => _fCv = value;
        }

        [DataMember(Name = "F_cv1"   , Order = 12)]
        public  double F_cv1
        {
            
            get => _fCv1;
            
            set => _fCv1 = value;
        }

        [DataMember(Name = "H"       , Order = 13)]
        public  double H
        {
            
            get => _h;
            
            set => _h = value;
        }

        /// <summary>
        /// The only unsigned member, so it cannot hold a negative value, and a negative number in
        /// incoming data cannot be read into it.
        /// </summary>
        [DataMember(Name = "N_l"     , Order = 14)]
        public  uint   N_l
        {
            
            get => _nL;
            
            set => _nL = value;
        }

        [DataMember(Name = "Phi"     , Order = 15)]
        public  double Phi
        {
            
            get => _phi;
            
            set => _phi = value;
        }

        [DataMember(Name = "V_Ed"    , Order = 16)]
        public  double V_Ed
        {
            
            get => _vEd;
            
            set => _vEd = value;
        }

        [DataMember(Name = "V_dc"    , Order = 17)]
        public  double V_dc
        {
            
            get => _vDc;
            
            set => _vDc = value;
        }

        [DataMember(Name = "V_uc"    , Order = 18)]
        public  double V_uc
        {
            
            get => _vUc;
            
            set => _vUc = value;
        }
        
        /// <summary>
        /// Empty, and DataContractSerializer does not run constructors when it rebuilds an
        /// instance, so deserialized objects get their values only from the data, with absent
        /// members left at zero.
        /// </summary>
        public AusConcreteLongReinfProof()
        {
        }
    }
}
