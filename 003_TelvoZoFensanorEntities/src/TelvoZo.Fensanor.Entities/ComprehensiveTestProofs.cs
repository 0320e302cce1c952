/*
 * Holds forty-one double values and one FaceOfWallProofType value on a Proof subtype, and exposes
 * each one through a pass-through property so that data-contract serializers can write and read
 * it. No member computes, checks or links one value to another. Every setter stores what it is
 * given and every getter returns it unchanged, so NaN, infinities, zero and negatives all pass
 * through. The serialized layout comes entirely from the DataMember attributes, and each gives an
 * explicit element name and a unique Order from 1 to 42. Callers may set properties in any
 * sequence; sequence matters only on the wire.
 */
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Marking the class as a data contract makes serialization opt-in: only members carrying
    /// DataMember are written, so the private backing fields below never appear on the wire, and a
    /// new property needs its own DataMember with an unused Order or it will not round-trip.
    /// </summary>
    [DataContract]
    public class FaceOfWallProof : Proof
    {
        /// <summary>
        /// Backing fields start at 0, and _proofType at the enum's zero value. The same holds for
        /// any element missing from serialized input, since no member sets IsRequired and the
        /// deserializer leaves absent members at their defaults.
        /// </summary>
        private double _aSReq;
        private double _aSTot;
        private double _aS;
        private double _alphaCc;
        private double _alphaCw;
        private double _alphaR;
        private double _alphaRl;
        private double _bW;
        private double _beta1;
        private double _beta2;
        private double _cNom;
        private double _dReH;
        private double _dReV;
        private double _e;
        private double _fCd;
        private double _fCk;
        private double _fYd;
        private double _fYk;
        private double _gammaC;
        private double _gammaS;
        private double _h;
        private double _hMin;
        private double _lC;
        private double _lTot;
        private double _mRd;
        private double _mSd;
        private double _nH;
        private double _nV;
        private double _nu1;
        private double _nu2;
        private FaceOfWallProofType _proofType;
        private double _sRe;
        private double _t;
        private double _tS;
        private double _vEd;
        private double _vEdC;
        private double _vRdC;
        private double _z;
        private double _z1d;
        private double _z2d;
        private double _zLd;
        private double _zRd;

        /// <summary>
        /// Every property follows this pattern. The Name string is the element name on the wire,
        /// and Order fixes its position, so renaming the C# property alone is harmless. Changing
        /// Name or Order alters the serialized form that stored data and other readers depend on.
        /// </summary>
        [DataMember(Order = 1,Name ="A_s_req")]
        public double A_s_req
        {
            get
            {
                return _aSReq;
            }
            set
            {
                _aSReq = value;
            }
        }

        [DataMember(Order = 2,Name ="A_s_tot")]
        public double A_s_tot
        {
            get
            {
                return _aSTot;
            }
            set
            {
                _aSTot = value;
            }
        }

        [DataMember(Order = 3,Name ="A_s")]
        public double A_s
        {
            get
            {
                return _aS;
            }
            set
            {
                _aS = value;
            }
        }

        [DataMember(Order = 4,Name ="Alpha_cc")]
        public double Alpha_cc
        {
            get
            {
                return _alphaCc;
            }
            set
            {
                _alphaCc = value;
            }
        }
        [DataMember(Order = 5,Name ="Alpha_cw")]
        public double Alpha_cw
        {
            get
            {
                return _alphaCw;
            }
            set
            {
                _alphaCw = value;
            }
        }

        [DataMember(Order = 6,Name ="Alpha_r")]
        public double Alpha_r
        {
            get
            {
                return _alphaR;
            }
            set
            {
                _alphaR = value;
            }
        }

        [DataMember(Order = 7,Name ="Alpha_rl")]
        public double Alpha_rl
        {
            get
            {
                return _alphaRl;
            }
            set
            {
                _alphaRl = value;
            }
        }

        [DataMember(Order = 8,Name ="B_w")]
        public double B_w
        {
            get
            {
                return _bW;
            }
            set
            {
                _bW = value;
            }
        }

        [DataMember(Order = 9,Name ="Beta_1")]
        public double Beta_1
        {
            get
            {
                return _beta1;
            }
            set
            {
                _beta1 = value;
            }
        }

        [DataMember(Order = 10,Name="Beta_2")]
        public double Beta_2
        {
            get
            {
                return _beta2;
            }
            set
            {
                _beta2 = value;
            }
        }

        [DataMember(Order = 11,Name ="C_nom")]
        public double C_nom
        {
            get
            {
                return _cNom;
            }
            set
            {
                _cNom = value;
            }
        }

        [DataMember(Order = 12,Name="D_re_h")]
        public double D_re_h
        {
            get
            {
                return _dReH;
            }
            set
            {
                _dReH = value;
            }
        }

        [DataMember(Order = 13,Name="D_re_v")]
        public double D_re_v
        {
            get
            {
                return _dReV;
            }
            set
            {
                _dReV = value;
            }
        }

        [DataMember(Order = 14,Name ="E")]
        public double E
        {
            get
            {
                return _e;
            }
            set
            {
                _e = value;
            }
        }

        [DataMember(Order = 15,Name ="F_cd")]
        public double F_cd
        {
            get
            {
                return _fCd;
            }
            set
            {
                _fCd = value;
            }
        }

        [DataMember(Order =16,Name="F_ck")]
        public double F_ck
        {
            get
            {
                return _fCk;
            }
            set
            {
                _fCk = value;
            }
        }

        [DataMember(Order =17,Name ="F_yd")]
        public double F_yd
        {
            get
            {
                return _fYd;
            }
            set
            {
                _fYd = value;
            }
        }

        [DataMember(Order =18,Name ="F_yk")]
        public double F_yk
        {
            get
            {
                return _fYk;
            }
            set
            {
                _fYk = value;
            }
        }

        [DataMember(Order =19,Name="Gamma_c")]
        public double Gamma_c
        {
            get
            {
                return _gammaC;
            }
            set
            {
                _gammaC = value;
            }
        }

        [DataMember(Order = 20,Name ="Gamma_s")]
        public double Gamma_s
        {
            get
            {
                return _gammaS;
            }
            set
            {
                _gammaS = value;
            }
        }

        /// <summary>
        /// H is declared here but carries Order 42, the highest value, so it is written last; the
        /// serializer sorts by Order, not by declaration position. Example: the emitted sequence
        /// runs Gamma_s (20), H_min (21), L_c (22) and so on up to Z_rd (38), then L_tot (39), N_v
        /// (40), N_h (41) and finally H (42).
        /// </summary>
        [DataMember(Order = 42,Name ="H")]
        public double H
        {
            get
            {
                return _h;
            }
            set
            {
                _h = value;
            }
        }

        /// <summary>
        /// Numbering resumes at 21 here, directly after Gamma_s at 20, because H above takes 42
        /// rather than 21.
        /// </summary>
        [DataMember(Order = 21,Name = "H_min")]
        public double H_min
        {
            get
            {
                return _hMin;
            }
            set
            {
                _hMin = value;
            }
        }

        [DataMember(Order = 22,Name="L_c")]
        public double L_c
        {
            get
            {
                return _lC;
            }
            set
            {
                _lC = value;
            }
        }

        /// <summary>
        /// L_tot takes Order 39, so it follows Z_rd (38) in serialized output even though the class
        /// declares it between L_c and M_rd.
        /// </summary>
        [DataMember(Order = 39,Name="L_tot")]
        public double L_tot
        {
            get
            {
                return _lTot;
            }
            set
            {
                _lTot = value;
            }
        }

        [DataMember(Order = 23,Name ="M_rd")]
        public double M_rd
        {
            get
            {
                return _mRd;
            }
            set
            {
                _mRd = value;
            }
        }
        [DataMember(Order = 24,Name ="M_sd")]
        public double M_sd
        {
            get
            {
                return _mSd;
            }
            set
            {
                _mSd = value;
            }
        }

        /// <summary>
        /// N_h (41) and N_v (40) are declared in the reverse of their serialized order, so N_v is
        /// written before N_h.
        /// </summary>
        [DataMember(Order = 41,Name ="N_h")]
        public double N_h
        {
            get
            {
                return _nH;
            }
            set
            {
                _nH = value;
            }
        }

        [DataMember(Order = 40,Name ="N_v")]
        public double N_v
        {
            get
            {
                return _nV;
            }
            set
            {
                _nV = value;
            }
        }

        [DataMember(Order = 25,Name ="Nu_1")]
        public double Nu_1
        {
            get
            {
                return _nu1;
            }
            set
            {
                _nu1 = value;
            }
        }

        [DataMember(Order = 26,Name ="Nu_2")]
        public double Nu_2
        {
            get
            {
                return _nu2;
            }
            set
            {
                _nu2 = value;
            }
        }
        /// <summary>
        /// ProofType is the only member that is not a double. An instance that never sets it, or
        /// input that omits it, keeps the zero value of FaceOfWallProofType.
        /// </summary>
        [DataMember(Order = 27,Name ="ProofType")]
        public FaceOfWallProofType ProofType
        {
            get
            {
                return _proofType;
            }
            set
            {
                _proofType = value;
            }
        }

        [DataMember(Order = 28,Name ="S_re")]
        public double S_re
        {
            get
            {
                return _sRe;
            }
            set
            {
                _sRe = value;
            }
        }
        [DataMember(Order = 29,Name="T")]
        public double T
        {
            get
            {
                return _t;
            }
            set
            {
                _t = value;
            }
        }
        [DataMember(Order = 30,Name ="T_s")]
        public double T_s
        {
            get
            {
                return _tS;
            }
            set
            {
                _tS = value;
            }
        }
        [DataMember(Order = 31,Name ="V_Ed")]
        public double V_Ed
        {
            get
            {
                return _vEd;
            }
            set
            {
                _vEd = value;
            }
        }
        /// <summary>
        /// The wire name here is V_Ed_tot, while the property and field are V_Ed_c. Serialized
        /// data, and any code that reads it by element name, must therefore use V_Ed_tot. Changing
        /// only this Name string would stop existing data from filling the property.
        /// </summary>
        [DataMember(Order = 32,Name ="V_Ed_tot")]
        public double V_Ed_c
        {
            get
            {
                return _vEdC;
            }
            set
            {
                _vEdC = value;
            }
        }

        [DataMember(Order = 33,Name ="V_Rd_c")]
        public double V_Rd_c
        {
            get
            {
                return _vRdC;
            }
            set
            {
                _vRdC = value;
            }
        }

        [DataMember(Order = 34,Name ="Z")]
        public double Z
        {
            get
            {
                return _z;
            }
            set
            {
                _z = value;
            }
        }

        [DataMember(Order = 35,Name="Z_1d")]
        public double Z_1d
        {
            get
            {
                return _z1d;
            }
            set
            {
                _z1d = value;
            }
        }

        [DataMember(Order = 36,Name="Z_2d")]
        public double Z_2d
        {
            get
             {
                return _z2d;
            }
            set
            {
                _z2d = value;
            }
        }

        [DataMember(Order = 37,Name="Z_ld")]
        public double Z_ld
        {
            get
            {
                return _zLd;
            }
            set
            {
                _zLd = value;
            }
        }

        /// <summary>
        /// Z_rd ends the contiguous run of Orders 1 to 38, and the four members with Orders 39 to
        /// 42 follow it on the wire. A member added with Order 43 or above leaves every existing
        /// position unchanged.
        /// </summary>
        [DataMember(Order = 38,Name ="Z_rd")]
        public double Z_rd
        {
            get
            {
                return _zRd;
            }
            set
            {
                _zRd = value;
            }
        }

        /// <summary>
        /// DataContractSerializer creates instances without calling any constructor when it
        /// deserializes. Code placed here or in field initializers therefore runs only for objects
        /// built with new. Defaults that must also hold after deserialization would need an
        /// OnDeserializing or OnDeserialized callback.
        /// </summary>
        public FaceOfWallProof()
        {
        }
    }
}
