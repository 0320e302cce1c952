using torronia.Nelin.Intf;
using Salford.Fortran;
using System;
using System.Collections.Generic;

namespace torronia.Nelin
{
    public sealed partial class Core
    {
        /// <summary>
        /// Solves the model and fills the result. Linear-elastic solution by the direct stiffness method: beam elements
        /// with 6 degrees of freedom a node (EA, G*It, E*Iy, E*Iz; a Rod carries axial force only), bearings fixed, free,
        /// spring or with prescribed displacement, joint conditions at the element ends (releases of the axial force and
        /// the moments, in the element's local axes) and node loads. The result holds per node the translations, rotations and reactions, per element
        /// the end forces in its local axes, and the status (OK, or the error that stopped the calculation).
        /// </summary>
        public unsafe static void StartNelinCalc(NelinModel nelinModel, NelinResult nelinResult)
        {
            int numnp = nelinModel.NodeCount;
            int numelg = nelinModel.ElementCount;
            int nn;
            int mm = 0;
            if (numelg == 0)
            {
                nn = 4;
                EROR(&nn, &mm, &nelinResult);
                return;
            }
            var allocated = new List<IntPtr>();
            try
            {
                double* x = (double*)ALLOCATE(numnp * 8, allocated);
                double* y = (double*)ALLOCATE(numnp * 8, allocated);
                double* z = (double*)ALLOCATE(numnp * 8, allocated);
                int* n_name = (int*)ALLOCATE(numnp * 4, allocated);
                int* id = (int*)ALLOCATE(numnp * 6 * 4, allocated);
                int neq = 0;
                INPUTJ(x, y, z, id, n_name, &numnp, &neq, &nelinModel);
                if (neq == 0)
                {
                    nelinResult.Status = NelinResultStatus.NoDegreeOfFreedom;
                    return;
                }

                var nodeNumbers = new Dictionary<Node, int>(numnp);
                for (int i = 1; i <= numnp; i++)
                {
                    nodeNumbers[nelinModel.GetNode(i - 1)] = i;
                }
                au nod;
                av trans;
                ak duzina;
                ai popr;
                aw pomak;
                int nekodi;
                int nekodj;
                int* ikod = (int*)ALLOCATE(24, allocated);
                int* jkod = (int*)ALLOCATE(24, allocated);
                int* lm = stackalloc int[12];
                double* sg = stackalloc double[144];
                NelinResultStatus status;

                // bandwidth of the stiffness matrix
                int mband = 0;
                int ndif = 0;
                int nd = 12;
                for (int k = 0; k < numelg; k++)
                {
                    status = ELEMENT_PROPERTIES(nelinModel.GetElement(k), nodeNumbers, x, y, z, &nod, &trans, &duzina, &popr, &nekodi, &nekodj);
                    if (status != NelinResultStatus.OK)
                    {
                        nelinResult.Status = status;
                        return;
                    }
                    ELEMENT_EQUATIONS(id, numnp, &nod, lm);
                    CALBAN(&mband, &ndif, lm, (double*)0, (double*)0, &nd, &nd, &nd, (aa*)0);
                }
                if (mband < 1)
                {
                    mband = 1;
                }

                // stiffness matrix (upper band, row by row) and load vector
                double* band = (double*)ALLOCATE(neq * mband * 8, allocated);
                for (int k = 0; k < numelg; k++)
                {
                    ELEMENT_PROPERTIES(nelinModel.GetElement(k), nodeNumbers, x, y, z, &nod, &trans, &duzina, &popr, &nekodi, &nekodj);
                    ELEMENT_EQUATIONS(id, numnp, &nod, lm);
                    KOD(&nekodi, &nekodj, ikod, jkod);
                    BEAM_STIFFNESS(&popr, &duzina, &trans, ikod, jkod, sg);
                    for (int a = 0; a < 12; a++)
                    {
                        for (int b = 0; b < 12; b++)
                        {
                            if (lm[a] > 0 && lm[b] >= lm[a])
                            {
                                band[(lm[a] - 1) * mband + lm[b] - lm[a]] += sg[a * 12 + b];
                            }
                        }
                    }
                }
                int ll = 1;
                aa extra;
                extra.v[0] = 0;
                double* load = (double*)ALLOCATE(neq * 8, allocated);
                double* c = (double*)ALLOCATE(neq * 2 * 8, allocated);
                double* rf = (double*)ALLOCATE(numnp * 6 * 8, allocated);
                double* rf1 = (double*)ALLOCATE(numnp * 6 * 8, allocated);
                INL(load, c, rf, rf1, id, n_name, &numnp, &neq, &ll, &nelinModel, &extra);

                // springs [N/m, the model's lengths are mm] and prescribed displacements (penalty stiffness)
                double maxDiagonal = 0.0;
                for (int i = 0; i < neq; i++)
                {
                    maxDiagonal = Math.Max(maxDiagonal, band[i * mband]);
                }
                for (int i = 1; i <= numnp; i++)
                {
                    Node node = nelinModel.GetNode(i - 1);
                    for (int d = 0; d < 6; d++)
                    {
                        int eq = id[d * numnp + i - 1];
                        BearingCondition bearingCondition = node.GetBearingCondition(d);
                        if (eq > 0 && bearingCondition.BearingType == BearingType.Spring)
                        {
                            band[(eq - 1) * mband] += bearingCondition.SpringStiffness / 1000.0;
                        }
                        else if (eq > 0 && bearingCondition.BearingType == BearingType.FreeWithDisplacement)
                        {
                            band[(eq - 1) * mband] += 1E10 * maxDiagonal;
                            load[eq - 1] += 1E10 * maxDiagonal * bearingCondition.DisplacementValue;
                        }
                    }
                }

                nn = SOLVE_BAND(band, load, neq, mband, (double*)ALLOCATE(neq * 8, allocated));
                if (nn != 0)
                {
                    EROR(&nn, &mm, &nelinResult);
                    return;
                }

                // displacements, element end forces, reactions
                double* dd = (double*)ALLOCATE(numnp * 6 * 8, allocated);
                for (int i = 0; i < numnp * 6; i++)
                {
                    dd[i] = id[i] > 0 ? load[id[i] - 1] : 0.0;
                }
                double* fse = (double*)ALLOCATE(numelg * 12 * 8, allocated);
                double* u = (double*)ALLOCATE(numelg * 8, allocated);
                double* zero = (double*)ALLOCATE(numelg * 8, allocated);
                int* ilin = (int*)ALLOCATE(numelg * 4, allocated);
                int* nakt = (int*)ALLOCATE(numelg * 4, allocated);
                int* nel_typ = (int*)ALLOCATE(numelg * 4, allocated);
                for (int k = 0; k < numelg; k++)
                {
                    ilin[k] = 1;
                    nakt[k] = 1;
                }
                h mgnel;
                ab mpp;
                ac its;
                w contr;
                ah dbet;
                af dcel;
                ag dcelp;
                ad mitwirkung;
                mgnel.v[0] = mgnel.v[1] = mgnel.v[2] = mgnel.v[3] = 0;
                mpp.v[0] = mpp.v[1] = 0;
                its.v[0] = 0;
                contr.v[0] = numelg;
                mitwirkung.v[0] = 0;
                double* forces = stackalloc double[12];
                for (int k = 0; k < numelg; k++)
                {
                    ELEMENT_PROPERTIES(nelinModel.GetElement(k), nodeNumbers, x, y, z, &nod, &trans, &duzina, &popr, &nekodi, &nekodj);
                    ELEMENT_DEFORMATIONS(dd, numnp, &nod, &trans, &duzina, &pomak);
                    int elementNumber = k + 1;
                    INFOR(&elementNumber, rf, (double*)0, (double*)0, ilin, &numnp, &numelg, (int*)0, (int*)0, &nekodi, &nekodj,
                        forces, forces + 1, forces + 2, forces + 3, forces + 4, forces + 5, forces + 6, forces + 7, forces + 8, forces + 9, forces + 10, forces + 11,
                        zero, zero, zero, zero, u, zero, zero, zero, (double*)0, (double*)0, (int*)0, (double*)0, (double*)0, (int*)0, (double*)0, (double*)0, (double*)0,
                        (double*)0, (double*)0, (double*)0, (double*)0, (double*)0, (double*)0, (double*)0, (double*)0, (double*)0, (Character*)0,
                        (double*)0, (double*)0, (double*)0, (double*)0, (double*)0, &nelinResult, &trans, &duzina, &pomak, &popr, &nod, &mgnel, &mpp, &its,
                        &contr, &dbet, &dcel, &dcelp, &mitwirkung, nakt, 1);
                    for (int i = 0; i < 12; i++)
                    {
                        fse[i * numelg + k] = forces[i];
                    }
                }
                int nl = 1;
                int n_pmax = 0;
                int nfnl = 0;
                int nbroj = 0;
                OUTPUT_RESULTS(&nelinModel, &nelinResult, dd, rf, fse, (double*)0, (double*)0, (double*)0, (double*)0, &numnp, &nl, &numelg, &n_pmax, &nfnl, nakt, nel_typ, &nbroj, u);
            }
            finally
            {
                foreach (IntPtr memory in allocated)
                {
                    RTLibrary.DeAllocate((void*)memory, 0);
                }
            }
        }

        /// <summary>Allocates zero-filled memory that StartNelinCalc frees at its end.</summary>
        private unsafe static void* ALLOCATE(int bytes, List<IntPtr> allocated)
        {
            byte* memory = (byte*)RTLibrary.Allocate(bytes, 0, (void*)0);
            allocated.Add((IntPtr)memory);
            for (int i = 0; i < bytes; i++)
            {
                memory[i] = 0;
            }
            return memory;
        }

        /// <summary>
        /// Node numbers, length, direction cosines, section and material values and joint codes of one element.
        /// The local y axis points along (Ryx, Ryy, Ryz), made normal to the element; without it, it lies in the global x-y plane.
        /// </summary>
        private unsafe static NelinResultStatus ELEMENT_PROPERTIES(Element element, Dictionary<Node, int> nodeNumbers, double* x, double* y, double* z, au* nod, av* trans, ak* duzina, ai* popr, int* nekodi, int* nekodj)
        {
            int i = 0;
            int j = 0;
            if (element.StartNode == null || element.EndNode == null || !nodeNumbers.TryGetValue(element.StartNode, out i) || !nodeNumbers.TryGetValue(element.EndNode, out j) || element.CrossSection == null || element.Material == null)
            {
                return NelinResultStatus.ElementCardError;
            }
            nod->v[0] = i;
            nod->v[1] = j;
            double dx = x[j - 1] - x[i - 1];
            double dy = y[j - 1] - y[i - 1];
            double dz = z[j - 1] - z[i - 1];
            double length = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (!(length > 0.0))
            {
                return NelinResultStatus.ElementLengthIsZero;
            }
            double* t = trans->v;
            t[0] = dx / length;
            t[1] = dy / length;
            t[2] = dz / length;
            double ryx = element.Ryx;
            double ryy = element.Ryy;
            double ryz = element.Ryz;
            if (ryx == 0.0 && ryy == 0.0 && ryz == 0.0)
            {
                ryx = -t[1];
                ryy = t[0];
                if (ryx == 0.0 && ryy == 0.0)
                {
                    ryy = 1.0;
                }
            }
            double zx = t[1] * ryz - t[2] * ryy;
            double zy = t[2] * ryx - t[0] * ryz;
            double zz = t[0] * ryy - t[1] * ryx;
            double zLength = Math.Sqrt(zx * zx + zy * zy + zz * zz);
            if (!(zLength > 1E-9 * Math.Sqrt(ryx * ryx + ryy * ryy + ryz * ryz)))
            {
                return NelinResultStatus.NodeKOnElemementXAxis;
            }
            t[6] = zx / zLength;
            t[7] = zy / zLength;
            t[8] = zz / zLength;
            t[3] = t[7] * t[2] - t[8] * t[1];
            t[4] = t[8] * t[0] - t[6] * t[2];
            t[5] = t[6] * t[1] - t[7] * t[0];

            duzina->v[0] = length;
            duzina->v[1] = length;
            popr->v[0] = element.CrossSection.Area;
            popr->v[1] = element.CrossSection.TorsionalConstant;
            popr->v[2] = element.CrossSection.MomentOfInertiaY;
            popr->v[3] = element.CrossSection.MomentOfInertiaZ;
            popr->v[4] = element.Material.ModElasticityLinear;
            popr->v[5] = element.Material.ModElasticityLinear / (2.0 * (1.0 + element.Material.PoissonsRatio));
            popr->v[6] = element.Material.ThermalExpansionCoefficient;

            // joint codes as KOD reads them: one digit a direction (X Y Z RotationX RotationY RotationZ), 1 = released
            *nekodi = 0;
            *nekodj = 0;
            int digit = 100000;
            for (int d = 0; d < 6; d++)
            {
                bool rod = element.ElementType == ElementType.Rod && d >= 3;
                if (rod || element.GetStartJointCondition(d) == JointCondition.Free)
                {
                    *nekodi += digit;
                }
                if (rod || element.GetEndJointCondition(d) == JointCondition.Free)
                {
                    *nekodj += digit;
                }
                digit /= 10;
            }
            return NelinResultStatus.OK;
        }

        /// <summary>Equation numbers of the 12 degrees of freedom of the element (0 = fixed).</summary>
        private unsafe static void ELEMENT_EQUATIONS(int* id, int numnp, au* nod, int* lm)
        {
            for (int d = 0; d < 6; d++)
            {
                lm[d] = id[d * numnp + nod->v[0] - 1];
                lm[6 + d] = id[d * numnp + nod->v[1] - 1];
            }
        }

        /// <summary>
        /// Global stiffness matrix (12 x 12) of a beam element. The released end forces (axial force, moments; ikod/jkod
        /// as KOD gives them) are condensed out, so that the element carries the forces INFOR gives it.
        /// </summary>
        private unsafe static void BEAM_STIFFNESS(ai* popr, ak* duzina, av* trans, int* ikod, int* jkod, double* sg)
        {
            double* s = stackalloc double[144];
            for (int i = 0; i < 144; i++)
            {
                s[i] = 0.0;
            }
            double l = duzina->v[0];
            double e = popr->v[4];
            double ea = popr->v[0] * e / l;
            double gt = popr->v[1] * popr->v[5] / l;
            double eiy = popr->v[2] * e;
            double eiz = popr->v[3] * e;
            SET_STIFFNESS(s, 0, 0, ea);
            SET_STIFFNESS(s, 0, 6, -ea);
            SET_STIFFNESS(s, 6, 6, ea);
            SET_STIFFNESS(s, 3, 3, gt);
            SET_STIFFNESS(s, 3, 9, -gt);
            SET_STIFFNESS(s, 9, 9, gt);
            // bending in the local x-y plane (v, rotation z)
            SET_STIFFNESS(s, 1, 1, 12.0 * eiz / (l * l * l));
            SET_STIFFNESS(s, 1, 5, 6.0 * eiz / (l * l));
            SET_STIFFNESS(s, 1, 7, -12.0 * eiz / (l * l * l));
            SET_STIFFNESS(s, 1, 11, 6.0 * eiz / (l * l));
            SET_STIFFNESS(s, 5, 5, 4.0 * eiz / l);
            SET_STIFFNESS(s, 5, 7, -6.0 * eiz / (l * l));
            SET_STIFFNESS(s, 5, 11, 2.0 * eiz / l);
            SET_STIFFNESS(s, 7, 7, 12.0 * eiz / (l * l * l));
            SET_STIFFNESS(s, 7, 11, -6.0 * eiz / (l * l));
            SET_STIFFNESS(s, 11, 11, 4.0 * eiz / l);
            // bending in the local x-z plane (w, rotation y)
            SET_STIFFNESS(s, 2, 2, 12.0 * eiy / (l * l * l));
            SET_STIFFNESS(s, 2, 4, -6.0 * eiy / (l * l));
            SET_STIFFNESS(s, 2, 8, -12.0 * eiy / (l * l * l));
            SET_STIFFNESS(s, 2, 10, -6.0 * eiy / (l * l));
            SET_STIFFNESS(s, 4, 4, 4.0 * eiy / l);
            SET_STIFFNESS(s, 4, 8, 6.0 * eiy / (l * l));
            SET_STIFFNESS(s, 4, 10, 2.0 * eiy / l);
            SET_STIFFNESS(s, 8, 8, 12.0 * eiy / (l * l * l));
            SET_STIFFNESS(s, 8, 10, 6.0 * eiy / (l * l));
            SET_STIFFNESS(s, 10, 10, 4.0 * eiy / l);

            // condensation of the released degrees of freedom (axial, torsion, bending moments; shear forces
            // follow from the moments in INFOR and are not released)
            for (int r = 0; r < 12; r++)
            {
                int direction = r % 6;
                int released = r < 6 ? ikod[direction] : jkod[direction];
                if (released != 1 || direction == 1 || direction == 2)
                {
                    continue;
                }
                double pivot = s[r * 12 + r];
                if (pivot > 0.0)
                {
                    for (int a = 0; a < 12; a++)
                    {
                        for (int b = 0; b < 12; b++)
                        {
                            if (a != r && b != r)
                            {
                                s[a * 12 + b] -= s[a * 12 + r] * s[r * 12 + b] / pivot;
                            }
                        }
                    }
                }
                for (int a = 0; a < 12; a++)
                {
                    s[a * 12 + r] = 0.0;
                    s[r * 12 + a] = 0.0;
                }
            }

            // to global axes: sg = T' s T, T = 4 blocks of the direction cosines
            double* t = trans->v;
            for (int a = 0; a < 12; a++)
            {
                for (int b = 0; b < 12; b++)
                {
                    int blockA = a / 3 * 3;
                    int blockB = b / 3 * 3;
                    double sum = 0.0;
                    for (int p = 0; p < 3; p++)
                    {
                        for (int q = 0; q < 3; q++)
                        {
                            sum += t[p * 3 + a % 3] * s[(blockA + p) * 12 + blockB + q] * t[q * 3 + b % 3];
                        }
                    }
                    sg[a * 12 + b] = sum;
                }
            }
        }

        private unsafe static void SET_STIFFNESS(double* s, int a, int b, double value)
        {
            s[a * 12 + b] = value;
            s[b * 12 + a] = value;
        }

        /// <summary>Element deformations (TPOMAK) from the node displacements dd (global axes).</summary>
        private unsafe static void ELEMENT_DEFORMATIONS(double* dd, int numnp, au* nod, av* trans, ak* duzina, aw* pomak)
        {
            double* local = stackalloc double[12];
            double* t = trans->v;
            for (int end = 0; end < 2; end++)
            {
                int node = nod->v[end];
                for (int g = 0; g < 2; g++)
                {
                    for (int r = 0; r < 3; r++)
                    {
                        double sum = 0.0;
                        for (int c = 0; c < 3; c++)
                        {
                            sum += t[r * 3 + c] * dd[(g * 3 + c) * numnp + node - 1];
                        }
                        local[end * 6 + g * 3 + r] = sum;
                    }
                }
            }
            double chordY = (local[7] - local[1]) / duzina->v[0];
            double chordZ = (local[8] - local[2]) / duzina->v[0];
            pomak->v[0] = local[6] - local[0];
            pomak->v[1] = local[9] - local[3];
            pomak->v[2] = local[4] + chordZ;
            pomak->v[3] = local[10] + chordZ;
            pomak->v[4] = local[5] - chordY;
            pomak->v[5] = local[11] - chordY;
        }

        /// <summary>
        /// Solves the banded symmetric system (upper band row by row, mband wide) by Gauss elimination; the load
        /// vector becomes the solution. Returns 0, or the EROR number: 6 for a zero pivot (mechanism), 5 for a negative one.
        /// </summary>
        private unsafe static int SOLVE_BAND(double* a, double* b, int neq, int mband, double* diagonal)
        {
            for (int i = 0; i < neq; i++)
            {
                diagonal[i] = Math.Abs(a[i * mband]);
            }
            for (int i = 0; i < neq; i++)
            {
                double pivot = a[i * mband];
                if (pivot < -1E-10 * diagonal[i])
                {
                    return 5;
                }
                if (!(pivot > 1E-10 * diagonal[i]))
                {
                    return 6;
                }
                int last = Math.Min(mband, neq - i);
                for (int k = 1; k < last; k++)
                {
                    double factor = a[i * mband + k] / pivot;
                    if (factor == 0.0)
                    {
                        continue;
                    }
                    int j = i + k;
                    for (int l = k; l < last; l++)
                    {
                        a[j * mband + l - k] -= factor * a[i * mband + l];
                    }
                    b[j] -= factor * b[i];
                }
            }
            for (int i = neq - 1; i >= 0; i--)
            {
                double sum = b[i];
                int last = Math.Min(mband, neq - i);
                for (int k = 1; k < last; k++)
                {
                    sum -= a[i * mband + k] * b[i + k];
                }
                b[i] = sum / a[i * mband];
            }
            return 0;
        }

        /// <summary>
        /// Element routine of the material-nonlinear calculation of the Fortran original (BEAM hands on to it).
        /// Not rebuilt: StartNelinCalc solves linear-elastically; reaching it reports CalculationError.
        /// </summary>
        [SalfordArgumentInfo("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAx")]
        private unsafe static void BEAM0
        (
            int* id, int* n_name, int* nel_name, int* nprop_name, int* nmat_name, double* x, double* y, double* z, double* e, double* g,
            double* ak1, double* sft, double* coprop, double* ak2, double* asa_e, double* rf_e, double* sa_e, double* sf_e, int* lm_e, int* iel,
            double* xiel, double* temp1, double* temp2, double* tem_smjer, double* shri, double* u, double* fpuz, double* fpr, double* pred, double* dhk,
            double* uk, int* nc, double* xc, double* yc, int* naa, double* xa, double* ya, double* fa, double* vorspan, double* defb,
            double* defa, double* vorn, double* eps_mm, Character* gdje, double* defbb, double* defaa, double* sigbb, double* sigaa, double* sig_m, double* eps_m,
            double* sig_mv, double* eps_mv, double* stif_lok, NelinModel* nelinmodel_, NelinResult* nelinresult_, int* nel_typ, o* elpar, w* contr, af* dcel, ag* dcelp,
            ah* dbet, ad* mitwirkung, ai* popr, aa* extra, ak* duzina, al* em, am* newb, an* nelin, h* mgnel, f* io,
            ao* dbetx, ap* dcelx, aq* dcelpx, ar* conc_prop, int _length_of_gdje_
        )
        {
            int nn = 15;
            EROR(&nn, iel, nelinresult_);
        }

        /// <summary>
        /// Element forces of the material-nonlinear calculation of the Fortran original (INFOR hands on to it).
        /// Not rebuilt: StartNelinCalc solves linear-elastically; reaching it reports CalculationError.
        /// </summary>
        [SalfordArgumentInfo("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAx")]
        private unsafe static void NINFOR
        (
            int* mm, double* esf, double* esfp, int* numelg, int* mattyp, int* meltyp, int* nekodi, int* nekodj,
            double* nxi, double* qyi, double* qzi, double* mxi, double* myi, double* mzi, double* nxj, double* qyj, double* qzj, double* mxj, double* myj, double* mzj,
            double* temp1, double* temp2, double* tem_smjer, double* shri, double* u, double* fpuz, double* fpr, double* pred, double* dhk, double* uk,
            int* nc, double* xc, double* yc, int* naa, double* xa, double* ya, double* fa, double* vorspan, double* defb, double* defa,
            double* vorn, double* defbb, double* defaa, double* sigbb, double* sigaa, double* eps_mm, Character* gdje, double* sig_m, double* eps_m, double* sig_mv,
            double* eps_mv, double* st, NelinResult* nelinresult_, ak* duzina, aw* pomak, ai* popr, ab* mpp, ac* its, h* mgnel, w* contr,
            ah* dbet, af* dcel, ag* dcelp, ad* mitwirkung, int _length_of_gdje_
        )
        {
            int nn = 15;
            EROR(&nn, mm, nelinresult_);
        }
    }
}
