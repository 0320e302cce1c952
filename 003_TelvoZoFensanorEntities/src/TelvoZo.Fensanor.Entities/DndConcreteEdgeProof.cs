/*
 * Holds the inputs and results of one proof as a flat data contract that inherits from Proof:
 * forty public properties, mostly doubles, six lists of doubles and one flag. The class has no
 * logic, so values are filled in and read by other code and carried through DataContract
 * serialization. Each member's wire name and Order are fixed by attributes, so serialized data
 * depends on them staying unchanged.
 */
namespace TelvoZo.Fensanor.Entities;

using torronia.Toolkit.Infrastructure;

using System.Runtime.Serialization;
using System.Collections.Generic;

/// <summary>
/// Only members marked DataMember are serialized. Renaming a C# property is harmless while its Name
/// argument stays the same, but changing a Name or an Order changes the serialized form and can
/// stop older data from mapping onto these properties.
/// </summary>
[DataContract]
public class DndConcreteEdgeProof : Proof
{
    #region Class member definitions

    #region A_s_i
    /// <summary>
    /// Each Name repeats the property name exactly, and the Order values run from 1 to 40 in the
    /// order the properties are declared here. A new member should take the next free Order so that
    /// the existing numbering is left intact.
    /// </summary>
    [DataMember(Name = "A_s_i", Order = 1)]
    public double A_s_i { get; set; }
    #endregion // A_s_i

    #region Alpha
    [DataMember(Name = "Alpha", Order = 2)]
    public double Alpha { get; set; }
    #endregion // Alpha

    #region Alpha_ct
    [DataMember(Name = "Alpha_ct", Order = 3)]
    public double Alpha_ct { get; set; }
    #endregion // Alpha_ct

    #region C_1
    [DataMember(Name = "C_1", Order = 4)]
    public double C_1 { get; set; }
    #endregion // C_1

    #region C_nom
    [DataMember(Name = "C_nom", Order = 5)]
    public double C_nom { get; set; }
    #endregion // C_nom

    #region D_br
    [DataMember(Name = "D_br", Order = 6)]
    public double D_br { get; set; }
    #endregion // D_br

    #region D_s
    [DataMember(Name = "D_s", Order = 7)]
    public double D_s { get; set; }
    #endregion // D_s

    #region Delta_V_Ed
    [DataMember(Name = "Delta_V_Ed", Order = 8)]
    public double Delta_V_Ed { get; set; }
    #endregion // Delta_V_Ed

    #region Delta_V_Rd_ce
    [DataMember(Name = "Delta_V_Rd_ce", Order = 9)]
    public double Delta_V_Rd_ce { get; set; }
    #endregion // Delta_V_Rd_ce

    #region Eta_1
    [DataMember(Name = "Eta_1", Order = 10)]
    public double Eta_1 { get; set; }
    #endregion // Eta_1

    #region Eta_2
    [DataMember(Name = "Eta_2", Order = 11)]
    public double Eta_2 { get; set; }
    #endregion // Eta_2

    #region F_bd
    [DataMember(Name = "F_bd", Order = 12)]
    public double F_bd { get; set; }
    #endregion // F_bd

    #region F_ck
    [DataMember(Name = "F_ck", Order = 13)]
    public double F_ck { get; set; }
    #endregion // F_ck

    #region F_cm
    [DataMember(Name = "F_cm", Order = 14)]
    public double F_cm { get; set; }
    #endregion // F_cm

    #region F_ctd
    [DataMember(Name = "F_ctd", Order = 15)]
    public double F_ctd { get; set; }
    #endregion // F_ctd

    #region F_ctk
    [DataMember(Name = "F_ctk", Order = 16)]
    public double F_ctk { get; set; }
    #endregion // F_ctk

    #region F_ctm
    [DataMember(Name = "F_ctm", Order = 17)]
    public double F_ctm { get; set; }
    #endregion // F_ctm

    #region F_stroke_mu_c
    [DataMember(Name = "F_stroke_mu_c", Order = 18)]
    public double F_stroke_mu_c { get; set; }
    #endregion // F_stroke_mu_c

    #region F_yd
    [DataMember(Name = "F_yd", Order = 19)]
    public double F_yd { get; set; }
    #endregion // F_yd

    #region F_yk
    [DataMember(Name = "F_yk", Order = 20)]
    public double F_yk { get; set; }
    #endregion // F_yk

    #region Gamma_mc
    [DataMember(Name = "Gamma_mc", Order = 21)]
    public double Gamma_mc { get; set; }
    #endregion // Gamma_mc

    #region H
    [DataMember(Name = "H", Order = 22)]
    public double H { get; set; }
    #endregion // H

    #region H_2
    [DataMember(Name = "H_2", Order = 23)]
    public double H_2 { get; set; }
    #endregion // H_2

    #region H_CE
    [DataMember(Name = "H_CE", Order = 24)]
    public double H_CE { get; set; }
    #endregion // H_CE

    #region IsDynamicLoadAmplitude
    /// <summary>
    /// The only bool member. Its default is false, so a serialized object that lacks this member
    /// leaves the flag cleared.
    /// </summary>
    [DataMember(Name = "IsDynamicLoadAmplitude", Order = 25)]
    public bool IsDynamicLoadAmplitude { get; set; }
    #endregion // IsDynamicLoadAmplitude

    #region L_1i
    /// <summary>
    /// None of the list properties has an initializer, so each one is null after construction until
    /// a caller or the deserializer assigns it. Consumers should check for null before enumerating.
    /// </summary>
    [DataMember(Name = "L_1i", Order = 26)]
    public List<double> L_1i { get; set; }
    #endregion // L_1i

    #region L_2
    [DataMember(Name = "L_2", Order = 27)]
    public double L_2 { get; set; }
    #endregion // L_2

    #region L_c
    [DataMember(Name = "L_c", Order = 28)]
    public double L_c { get; set; }
    #endregion // L_c

    #region L_CE
    [DataMember(Name = "L_CE", Order = 29)]
    public double L_CE { get; set; }
    #endregion // L_CE

    #region L_ci
    [DataMember(Name = "L_ci", Order = 30)]
    public List<double> L_ci { get; set; }
    #endregion // L_ci

    #region L_stroke_1i
    /// <summary>
    /// Several lists appear to hold one value per index, judging by the shared suffix, but nothing
    /// in this class ties their lengths together. Any code that pairs elements by index must check
    /// the counts itself.
    /// </summary>
    [DataMember(Name = "L_stroke_1i", Order = 31)]
    public List<double> L_stroke_1i { get; set; }
    #endregion // L_stroke_1i

    #region Psi_i
    [DataMember(Name = "Psi_i", Order = 32)]
    public List<double> Psi_i { get; set; }
    #endregion // Psi_i

    #region S_1
    [DataMember(Name = "S_1", Order = 33)]
    public double S_1 { get; set; }
    #endregion // S_1

    #region S_2
    [DataMember(Name = "S_2", Order = 34)]
    public double S_2 { get; set; }
    #endregion // S_2

    #region Sigma_sl_d
    [DataMember(Name = "Sigma_sl_d", Order = 35)]
    public double Sigma_sl_d { get; set; }
    #endregion // Sigma_sl_d

    #region T_2
    [DataMember(Name = "T_2", Order = 36)]
    public double T_2 { get; set; }
    #endregion // T_2

    #region V_Ed
    [DataMember(Name = "V_Ed", Order = 37)]
    public double V_Ed { get; set; }
    #endregion // V_Ed

    #region V_Rd_1i
    /// <summary>
    /// Like the other lists, this is a mutable List that is exposed directly, so code holding a
    /// reference can change the object's contents without going through the setter.
    /// </summary>
    [DataMember(Name = "V_Rd_1i", Order = 38)]
    public List<double> V_Rd_1i { get; set; }
    #endregion // V_Rd_1i

    #region V_Rd_2i
    [DataMember(Name = "V_Rd_2i", Order = 39)]
    public List<double> V_Rd_2i { get; set; }
    #endregion // V_Rd_2i

    #region V_Rd_ce
    /// <summary>
    /// The last member, with Order 40. A double default of 0 cannot be told apart from a value that
    /// was set to zero or deserialized as zero.
    /// </summary>
    [DataMember(Name = "V_Rd_ce", Order = 40)]
    public double V_Rd_ce { get; set; }
    #endregion // V_Rd_ce

    #endregion
}
