/*
 * Core numerical routines of a frame analysis that reads a NelinModel and fills a NelinResult. All
 * arrays arrive as raw pointers and are indexed column-major from 1, so entry (i, j) of a table
 * with leading dimension d sits (j-1)*d + i - 1 elements from its base. INPUTJ turns node bearing
 * conditions into equation numbers in id, and INL then uses id to scatter nodal loads into the
 * vectors b and c. For each element, INFOR decodes end releases with KOD, computes local end
 * forces and adds their global components into rf. OUTPUT_RESULTS copies displacements, reactions,
 * element forces and section stresses into the result objects.
 */
using torronia.Nelin.Intf;
using Salford.Fortran;
using System;

namespace torronia.Nelin
{
    [DebugGlobalInfo(new byte[] {
        29,0,0,0,0,0,0,0,78,69,76,73,78,84,89,80,69,83,33,84,73,79,0,0,0,0,0,
        78,69,76,73,78,84,89,80,69,83,33,84,77,71,78,69,76,0,0,0,0,0,78,69,
        76,73,78,84,89,80,69,83,33,84,68,89,78,65,77,95,79,85,84,0,0,0,0,0,
        78,69,76,73,78,84,89,80,69,83,33,84,69,76,80,65,82,0,0,0,0,0,78,69,
        76,73,78,84,89,80,69,83,33,84,71,69,75,0,0,0,0,0,78,69,76,73,78,84,
        89,80,69,83,33,84,83,79,76,0,0,0,0,0,78,69,76,73,78,84,89,80,69,83,
        33,84,80,65,71,0,0,0,0,0,78,69,76,73,78,84,89,80,69,83,33,84,67,79,
        78,84,82,0,0,0,0,0,78,69,76,73,78,84,89,80,69,83,33,84,69,88,84,82,
        65,0,0,0,0,0,78,69,76,73,78,84,89,80,69,83,33,84,77,80,80,0,0,0,0,
        0,78,69,76,73,78,84,89,80,69,83,33,84,73,84,83,0,0,0,0,0,78,69,76,
        73,78,84,89,80,69,83,33,84,77,73,84,87,73,82,75,85,78,71,0,0,0,0,0,
        78,69,76,73,78,84,89,80,69,83,33,84,72,69,65,68,69,0,0,0,0,0,78,69,
        76,73,78,84,89,80,69,83,33,84,68,67,69,76,0,0,0,0,0,78,69,76,73,78,
        84,89,80,69,83,33,84,68,67,69,76,80,0,0,0,0,0,78,69,76,73,78,84,89,
        80,69,83,33,84,68,66,69,84,0,0,0,0,0,78,69,76,73,78,84,89,80,69,83,
        33,84,80,79,80,82,0,0,0,0,0,78,69,76,73,78,84,89,80,69,83,33,84,68,
        85,90,73,78,65,0,0,0,0,0,78,69,76,73,78,84,89,80,69,83,33,84,69,77,
        0,0,0,0,0,78,69,76,73,78,84,89,80,69,83,33,84,78,69,87,66,0,0,0,0,
        0,78,69,76,73,78,84,89,80,69,83,33,84,78,69,76,73,78,0,0,0,0,0,78,
        69,76,73,78,84,89,80,69,83,33,84,68,66,69,84,88,0,0,0,0,0,78,69,76,
        73,78,84,89,80,69,83,33,84,68,67,69,76,88,0,0,0,0,0,78,69,76,73,78,
        84,89,80,69,83,33,84,68,67,69,76,80,88,0,0,0,0,0,78,69,76,73,78,84,
        89,80,69,83,33,84,67,79,78,67,95,80,82,79,80,0,0,0,0,0,78,69,76,73,
        78,84,89,80,69,83,33,84,76,73,78,73,74,0,0,0,0,0,78,69,76,73,78,84,
        89,80,69,83,33,84,78,79,68,0,0,0,0,0,78,69,76,73,78,84,89,80,69,83,
        33,84,84,82,65,78,83,0,0,0,0,0,78,69,76,73,78,84,89,80,69,83,33,84,
        80,79,77,65,75,0
    })]
    public sealed partial class Core
    {
        public unsafe static byte* bn;

        private static int[] sharedInts;

        private static string sharedText;

        // Searches n_name(1..nall) for the value *name and returns its 1-based position in *n. It
        // returns 0 when the value is absent or when nall is zero or negative. The loop stops at
        // the first match, so with duplicate names the lowest position wins. For example, n_name =
        // {7, 3, 9} and name 3 give n = 2.
        [SalfordArgumentInfo("AAAA")]
        private unsafe static void WHICH_NUMBER
        (
            int* nall,
            int* n_name,
            int* name,
            int* n
        )
        {
            *n = 0;
            for (int i = 1; i <= *nall; i++)
            {
                // The byte offset i*4 - 4 from n_name is entry i counted from 1, the same 1-based
                // addressing every array in this class uses.
                if (*(int*)((nint)((byte*)((nint)i * (nint)4) + -4) + (nint)n_name) == *name)
                {
                    *n = i;
                    break;
                }
            }
        }

        // Copies the row of material n from the tables dbetx, dcelx and dcelpx into the working
        // records dbet (11 doubles), dcel (7 doubles) and dcelp (3 doubles), then derives a few
        // dbet and dcel entries from the copied ones. In dbetx and dcelpx an 800-byte step moves
        // one column of 100 doubles, so column c of material n is read at byte (c-1)*800 +
        // (n-1)*8. When the first int of mitwirkung is nonzero, the last entries of dcel and dcelp
        // come from eps_m and eps_mv instead of the tables.
        [SalfordArgumentInfo("AAAAAAAAAAAAA")]
        private unsafe static void CONCRETE_PROPERTIES
        (
            int* n,
            double* sig_m,
            double* eps_m,
            double* sig_mv,
            double* eps_mv,
            ao* dbetx,
            ap* dcelx,
            aq* dcelpx,
            ah* dbet,
            af* dcel,
            ag* dcelp,
            ad* mitwirkung,
            w* contr
        )
        {
            *(double*)dbet = *(double*)(*n * 8 + -8 + (nint)dbetx);
            // Columns 2 and 3 are rounded to single precision here. They are written back to dbet
            // entries 2 and 3 only after the other copied entries are in place. The rounded column
            // 2 is also the value used in the 0.001 test below.
            float dbetValue2 = (float)(*(double*)(*n * 8 + -8 + (800 + (nint)dbetx)));
            float dbetValue3 = (float)(*(double*)(*n * 8 + -8 + (1600 + (nint)dbetx)));
            *(double*)(24 + (nint)dbet) = *(double*)(*n * 8 + -8 + (4000 + (nint)dbetx));
            *(double*)(32 + (nint)dbet) = *(double*)(*n * 8 + -8 + (4800 + (nint)dbetx));
            *(double*)(48 + (nint)dbet) = *(double*)(*n * 8 + -8 + (2400 + (nint)dbetx));
            *(double*)(56 + (nint)dbet) = *(double*)(*n * 8 + -8 + (3200 + (nint)dbetx));
            // dcelx holds four consecutive doubles per material, so dcel entries 1 to 4 come from
            // dcelx entries (n-1)*4+1 to (n-1)*4+4. For n = 2 that is entries 5 to 8.
            for (int i = 1; i <= 4; i++)
            {
                *(double*)((nint)i * (nint)8 + -8 + (nint)dcel) = *(double*)(((*n + -1) * 4 + i) * 8 + -8 + (nint)dcelx);
            }
            *(double*)(32 + (nint)dcel) = 0.0;
            *(double*)(40 + (nint)dcel) = *(double*)(*n * 8 + -8 + (4000 + (nint)dcelx));
            // With mitwirkung zero, dcel entry 7 comes from the dcelx column at byte offset 4800.
            // Otherwise it is eps_m entry (n-1)*10 + 8, the eighth of a block of ten per material.
            if (*(int*)mitwirkung == 0)
            {
                *(double*)(48 + (nint)dcel) = *(double*)(*n * 8 + -8 + (4800 + (nint)dcelx));
            }
            else
            {
                *(double*)(48 + (nint)dcel) = *(double*)((*n + -1) * 10 * 8 + 56 + (nint)eps_m);
            }
            *(double*)(8 + (nint)dbet) = (double)dbetValue2;
            *(double*)(16 + (nint)dbet) = (double)dbetValue3;
            // Entry 2 of dbet is kept at or above the single-precision constant 1E-4 widened to
            // double. Because the test is written as a negated >=, a NaN in that slot is also
            // replaced by the bound.
            if (!(*(double*)(8 + (nint)dbet) >= (double)0.00009999999747378752f))
            {
                *(double*)(8 + (nint)dbet) = (double)0.00009999999747378752f;
            }
            *(double*)(64 + (nint)dbet) = *(double*)dbet;
            // When columns 1 and 2 differ by less than 0.001, dbet entry 10 is set to 0. Otherwise
            // it is (entry 7 - entry 4 * entry 1) / entry 4 squared; for example, entry 1 = 30,
            // entry 4 = 0.002 and entry 7 = 0.1 give (0.1 - 0.06) / 0.000004 = 10000. Entry 9 was
            // just copied from entry 1. The lines that follow set entry 6 to -(entry 8 / entry 1)
            // and entry 11 to entry 5 times 1000. They also overwrite dcel entries 1, 2 and 5 with
            // dcel entry 4, entry 3 and -(entry 6).
            if (!(Math.Abs((double)dbetValue2 - *(double*)dbet) >= (double)0.0010000000474974513f))
            {
                *(double*)(72 + (nint)dbet) = 0.0;
            }
            else
            {
                *(double*)(72 + (nint)dbet) = (-(*(double*)(24 + (nint)dbet) * *(double*)dbet) + *(double*)(48 + (nint)dbet)) / (*(double*)(24 + (nint)dbet) * *(double*)(24 + (nint)dbet));
            }
            *(double*)(40 + (nint)dbet) = -(*(double*)(56 + (nint)dbet) / *(double*)dbet);
            *(double*)(80 + (nint)dbet) = *(double*)(32 + (nint)dbet) * 1000.0;
            *(double*)dcel = *(double*)(24 + (nint)dcel);
            *(double*)(8 + (nint)dcel) = *(double*)(16 + (nint)dcel);
            *(double*)(32 + (nint)dcel) = -(*(double*)(40 + (nint)dcel));
            *(double*)dcelp = *(double*)(*n * 8 + -8 + (nint)dcelpx);
            *(double*)(8 + (nint)dcelp) = *(double*)(*n * 8 + -8 + (800 + (nint)dcelpx));
            // dcelp entries 1 and 2 always come from dcelpx columns 1 and 2. Entry 3 follows the
            // same mitwirkung choice as dcel entry 7 and takes eps_mv entry (n-1)*10 + 8 when
            // mitwirkung is nonzero.
            if (*(int*)mitwirkung == 0)
            {
                *(double*)(16 + (nint)dcelp) = *(double*)(*n * 8 + -8 + (1600 + (nint)dcelpx));
            }
            else
            {
                *(double*)(16 + (nint)dcelp) = *(double*)((*n + -1) * 10 * 8 + 56 + (nint)eps_mv);
            }
        }

        // Writes zero to all 11 doubles of dbet and all 7 of dcel, the same extents
        // CONCRETE_PROPERTIES fills. dcelp is not touched, so a caller that needs it cleared must
        // clear it separately.
        [SalfordArgumentInfo("AA")]
        private unsafe static void ZEROISE_CONCRETE_PROPERTIES
        (
            ah* dbet,
            af* dcel
        )
        {
            *(double*)dbet = 0.0;
            *(double*)(8 + (nint)dbet) = 0.0;
            *(double*)(16 + (nint)dbet) = 0.0;
            *(double*)(24 + (nint)dbet) = 0.0;
            *(double*)(32 + (nint)dbet) = 0.0;
            *(double*)(40 + (nint)dbet) = 0.0;
            *(double*)(48 + (nint)dbet) = 0.0;
            *(double*)(56 + (nint)dbet) = 0.0;
            *(double*)(64 + (nint)dbet) = 0.0;
            *(double*)(72 + (nint)dbet) = 0.0;
            *(double*)(80 + (nint)dbet) = 0.0;
            *(double*)dcel = 0.0;
            *(double*)(8 + (nint)dcel) = 0.0;
            *(double*)(16 + (nint)dcel) = 0.0;
            *(double*)(24 + (nint)dcel) = 0.0;
            *(double*)(32 + (nint)dcel) = 0.0;
            *(double*)(40 + (nint)dcel) = 0.0;
            *(double*)(48 + (nint)dcel) = 0.0;
        }

        // Copies node coordinates from the model into x, y and z, sets n_name(k) = k, and builds
        // the equation table id: numnp rows by 6 column-major columns, one column per direction.
        // Each fixed direction ends with id 0, and each other direction gets the next equation
        // number, counted node by node and, within a node, direction by direction; *neq returns
        // the total. For example, two nodes with the first fully fixed and the second free give
        // id(2,1..6) = 1..6 and neq = 6. The model's NodeCount must not exceed numnp.
        [SalfordArgumentInfo("AAAAAAAA")]
        private unsafe static void INPUTJ
        (
            double* x,
            double* y,
            double* z,
            int* id,
            int* n_name,
            int* numnp,
            int* neq,
            NelinModel* nelinmodel_
        )
        {
            // idDim + 1 is the leading dimension of id. The clamp keeps it at 0 rather than
            // negative when numnp is 0 or less.
            int idDim = *numnp + -1;
            if (idDim < 0)
            {
                idDim = -1;
            }
            // All six columns are cleared first, so rows beyond the model's NodeCount start at 0
            // and are later numbered like free directions.
            for (int j = 0; j <= 5; j++)
            {
                int lastIndex = *numnp + -1;
                int nodeIndex = 0;
                while (lastIndex >= nodeIndex)
                {
                    *(int*)(((idDim + 1L) * j + nodeIndex) * 4L + (nint)id) = 0;
                    nodeIndex++;
                }
            }
            // Model nodes are fetched with 0-based indices while the arrays are filled from row 1,
            // so model node k-1 lands in row k.
            int nodeCount = ((NelinModel)(*(object*)nelinmodel_)).NodeCount;
            for (int k = 1; k <= nodeCount; k++)
            {
                Node node = ((NelinModel)(*(object*)nelinmodel_)).GetNode(k + -1);
                *(int*)(k * 4 + -4L + (nint)n_name) = k;
                *(double*)(k * 8 + -8L + (nint)x) = node.X;
                *(double*)(k * 8 + -8L + (nint)y) = node.Y;
                *(double*)(k * 8 + -8L + (nint)z) = node.Z;
                for (int l = 1; l <= 6; l++)
                {
                    // Bearing index l-1 runs from 0 to 5 in the same direction order as the id
                    // columns, the order in which OUTPUT_RESULTS pairs directions with ForceX
                    // through MomentZ.
                    BearingCondition bearingCondition = node.GetBearingCondition(l + -1);
                    // Only BearingType.Fixed marks a direction with 1. Every other type,
                    // FreeWithDisplacement included, is written as 0 and so receives an equation
                    // number below.
                    if (bearingCondition.BearingType == BearingType.Fixed)
                    {
                        *(int*)(((idDim + 1L) * (l + -1) + k) * 4 + -4L + (nint)id) = 1;
                    }
                    else
                    {
                        *(int*)(((idDim + 1L) * (l + -1) + k) * 4 + -4L + (nint)id) = 0;
                    }
                }
            }
            *neq = 0;
            // In this numbering pass, each code is first made non-negative. Then 0 becomes the
            // next equation number, 1 becomes 0, and any value above 1 is negated.
            int nodeTotal = *numnp;
            for (int m = 1; m <= nodeTotal; m++)
            {
                for (int dof = 1; dof <= 6; dof++)
                {
                    int index = (int)((idDim + 1L) * (dof + -1) + m);
                    int code = *(int*)(index * 4 + -4L + (nint)id);
                    if (code < 0)
                    {
                        code = -code;
                    }
                    *(int*)(index * 4 + -4L + (nint)id) = code;
                    // codeMinusOne is reread from id after the absolute value was stored, so it is
                    // never below -1.
                    int codeMinusOne = *(int*)(((idDim + 1L) * (dof + -1) + m) * 4 + -4L + (nint)id) + -1;
                    // For example, codes 1, 1, 0 in directions 1 to 3 of the first node, with neq
                    // starting at 0, become 0, 0, 1.
                    if (codeMinusOne < 0)
                    {
                        *neq = *neq + 1;
                        *(int*)(((idDim + 1L) * (dof + -1) + m) * 4 + -4L + (nint)id) = *neq;
                    }
                    else if (codeMinusOne == 0)
                    {
                        *(int*)(((idDim + 1L) * (dof + -1) + m) * 4 + -4L + (nint)id) = 0;
                    }
                    else if (codeMinusOne > 0)
                    {
                        int negIndex = (int)((idDim + 1L) * (dof + -1) + m);
                        *(int*)(negIndex * 4 + -4L + (nint)id) = -*(int*)(negIndex * 4 + -4L + (nint)id);
                    }
                }
            }
        }

        // Rebuilds the nodal load table rf1 from the model. Unless the first int of extra is 1, it
        // first clears b, c, rf and rf1, and afterwards scatters rf1 into the equation-indexed
        // vectors. For each direction whose id gives an equation eq, b(eq) receives rf1 - rf, and
        // both c(eq) and c(neqb + eq) receive rf1. With extra equal to 1, only the model's rows of
        // rf1 are rewritten, and b, c and rf keep their previous contents.
        [SalfordArgumentInfo("AAAAAAAAAAA")]
        private unsafe static void INL
        (
            double* b,
            double* c,
            double* rf,
            double* rf1,
            int* id,
            int* n_name,
            int* numnp,
            int* neqb,
            int* ll,
            NelinModel* nelinmodel_,
            aa* extra
        )
        {
            // nodeDim + 1 is the leading dimension of id, rf and rf1, and eqDim + 1 is that of b
            // and c. Both clamps stop a zero count from giving a negative stride.
            int nodeDim = *numnp + -1;
            if (nodeDim < 0)
            {
                nodeDim = -1;
            }
            int eqDim = *neqb + -1;
            if (eqDim < 0)
            {
                eqDim = -1;
            }
            // offset starts at 0 and only grows during the scatter below.
            int offset = 0;
            if (!(*(int*)extra == 1))
            {
                int eqCount = *neqb;
                for (int i = 1; i <= eqCount; i++)
                {
                    int loadCount = *ll;
                    // Columns j and j + 1 of c are cleared on each pass, so c is handled as neqb
                    // by ll + 1, while b is neqb by ll.
                    for (int j = 1; j <= loadCount; j++)
                    {
                        *(double*)(((j + -1) * (eqDim + 1L) + i) * 8 + -8L + (nint)b) = 0.0;
                        *(double*)(((j + -1) * (eqDim + 1L) + i) * 8 + -8L + (nint)c) = 0.0;
                        *(double*)(((eqDim + 1L) * (j + 0) + i) * 8 + -8L + (nint)c) = 0.0;
                    }
                }
                int nodeTotal = *numnp;
                for (int k = 1; k <= nodeTotal; k++)
                {
                    for (int l = 1; l <= 6; l++)
                    {
                        *(double*)(((nodeDim + 1L) * (l + -1) + k) * 8 + -8L + (nint)rf1) = 0.0;
                        *(double*)(((nodeDim + 1L) * (l + -1) + k) * 8 + -8L + (nint)rf) = 0.0;
                    }
                }
            }
            // Row m of rf1 takes the three forces and three moments of model node m-1 in columns 1
            // to 6, matching the direction order of id.
            int nodeCount = ((NelinModel)(*(object*)nelinmodel_)).NodeCount;
            for (int m = 1; m <= nodeCount; m++)
            {
                Node node = ((NelinModel)(*(object*)nelinmodel_)).GetNode(m + -1);
                *(double*)(m * 8 + -8L + (nint)rf1) = node.ForceX;
                *(double*)((nodeDim + 1L + m) * 8L + -8L + (nint)rf1) = node.ForceY;
                *(double*)(((nodeDim + 1L) * 2 + m) * 8 + -8L + (nint)rf1) = node.ForceZ;
                *(double*)(((nodeDim + 1L) * 3 + m) * 8 + -8L + (nint)rf1) = node.MomentX;
                *(double*)(((nodeDim + 1L) * 4 + m) * 8 + -8L + (nint)rf1) = node.MomentY;
                *(double*)(((nodeDim + 1L) * 5 + m) * 8 + -8L + (nint)rf1) = node.MomentZ;
            }
            // The scatter runs only when the first int of extra is not 1, and only after rf1 holds
            // the current model loads.
            if (!(*(int*)extra == 1))
            {
                int nodeTotal = *numnp;
                for (int n = 1; n <= nodeTotal; n++)
                {
                    for (int dof = 1; dof <= 6; dof++)
                    {
                        // Subtracting offset folds equation numbers into the range 1..neqb. Fixed
                        // directions (id 0) and numbers below the current offset give eq <= 0 and
                        // are skipped.
                        int eq = *(int*)(((dof + -1) * (nodeDim + 1L) + n) * 4 + -4L + (nint)id) - offset;
                        if (eq > 0)
                        {
                            *(double*)(eq * 8 + -8L + (nint)b) = *(double*)(((nodeDim + 1L) * (dof + -1) + n) * 8 + -8L + (nint)rf1) - *(double*)(((nodeDim + 1L) * (dof + -1) + n) * 8 + -8L + (nint)rf);
                            *(double*)(eq * 8 + -8L + (nint)c) = *(double*)(((nodeDim + 1L) * (dof + -1) + n) * 8 + -8L + (nint)rf1);
                            *(double*)(((eqDim + 1L) + eq) * 8 + -8L + (nint)c) = *(double*)(((nodeDim + 1L) * (dof + -1) + n) * 8 + -8L + (nint)rf1);
                            // Reaching eq = neqb raises offset by neqb, so later equation numbers
                            // start again at 1 in the same vectors. With neqb = 6, id 7 maps to eq
                            // 1 and writes to the slot id 1 used.
                            if (*neqb == eq)
                            {
                                offset = *neqb + offset;
                            }
                        }
                    }
                }
            }
        }

        // Forwards every argument to BEAM0 when the first int of elpar is nonzero; otherwise it
        // returns and changes nothing. The argument passed for the length of gdje is the literal
        // 1, not _length_of_gdje_.
        [SalfordArgumentInfo("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAx")]
        private unsafe static void BEAM
        (
            int* id,
            int* n_name,
            int* nel_name,
            int* nprop_name,
            int* nmat_name,
            double* x,
            double* y,
            double* z,
            double* e,
            double* g,
            double* ak1,
            double* sft,
            double* coprop,
            double* ak2,
            double* asa_e,
            double* rf_e,
            double* sa_e,
            double* sf_e,
            int* lm_e,
            int* iel,
            double* xiel,
            double* temp1,
            double* temp2,
            double* tem_smjer,
            double* shri,
            double* u,
            double* fpuz,
            double* fpr,
            double* pred,
            double* dhk,
            double* uk,
            int* nc,
            double* xc,
            double* yc,
            int* naa,
            double* xa,
            double* ya,
            double* fa,
            double* vorspan,
            double* defb,
            double* defa,
            double* vorn,
            double* eps_mm,
            Character* gdje,
            double* defbb,
            double* defaa,
            double* sigbb,
            double* sigaa,
            double* sig_m,
            double* eps_m,
            double* sig_mv,
            double* eps_mv,
            double* stif_lok,
            NelinModel* nelinmodel_,
            NelinResult* nelinresult_,
            int* nel_typ,
            o* elpar,
            w* contr,
            af* dcel,
            ag* dcelp,
            ah* dbet,
            ad* mitwirkung,
            ai* popr,
            aa* extra,
            ak* duzina,
            al* em,
            am* newb,
            an* nelin,
            h* mgnel,
            f* io,
            ao* dbetx,
            ap* dcelx,
            aq* dcelpx,
            ar* conc_prop,
            int _length_of_gdje_
        )
        {
            if (!(*(int*)elpar == 0))
            {
                BEAM0(id, n_name, nel_name, nprop_name, nmat_name, x, y, z, e, g, ak1, sft, coprop, ak2, asa_e, rf_e, sa_e, sf_e, lm_e, iel, xiel, temp1, temp2, tem_smjer, shri, u, fpuz, fpr, pred, dhk, uk, nc, xc, yc, naa, xa, ya, fa, vorspan, defb, defa, vorn, eps_mm, gdje, defbb, defaa, sigbb, sigaa, sig_m, eps_m, sig_mv, eps_mv, stif_lok, nelinmodel_, nelinresult_, nel_typ, elpar, contr, dcel, dcelp, dbet, mitwirkung, popr, extra, duzina, em, newb, nelin, mgnel, io, dbetx, dcelx, dcelpx, conc_prop, 1);
            }
        }

        // Finds the span of nonzero equation numbers among the nd entries of lm and returns it as
        // ndif = max - min + 1. It raises *mband to ndif when ndif is larger, so repeated calls
        // leave the widest span seen in mband. Zero entries are ignored, while negative entries
        // take part. For example, lm = {0, 5, 9, 7} gives min 5, max 9 and ndif 5. If every entry
        // is zero, min stays 1000000 and max stays 0, so ndif is -999999 and mband is not raised.
        [SalfordArgumentInfo("AAAAAAAAA")]
        private unsafe static void CALBAN
        (
            int* mband,
            int* ndif,
            int* lm,
            double* s,
            double* p,
            int* nd,
            int* ndm,
            int* ns,
            aa* extra
        )
        {
            // 1000000 is the starting minimum, so equation numbers at or above it never lower min.
            int minEq = 1000000;
            int maxEq = 0;
            int count = *nd;
            for (int i = 1; i <= count; i++)
            {
                if (!(*(int*)(i * 4 + -4L + (nint)lm) == 0))
                {
                    if (*(int*)(i * 4 + -4L + (nint)lm) > maxEq)
                    {
                        maxEq = *(int*)(i * 4 + -4L + (nint)lm);
                    }
                    if (*(int*)(i * 4 + -4L + (nint)lm) < minEq)
                    {
                        minEq = *(int*)(i * 4 + -4L + (nint)lm);
                    }
                }
            }
            *ndif = maxEq - minEq + 1;
            if (*mband < *ndif)
            {
                *mband = *ndif;
            }
        }

        // Maps the error code in *nn to the Status of the NelinResult. Codes 4 to 16 each select
        // their own status, and any other value, including 1 to 3 and negatives, sets
        // ConvergenceProblem. The new status replaces any earlier one.
        [SalfordArgumentInfo("AAA")]
        private unsafe static void EROR
        (
            int* nn,
            int* mm,
            NelinResult* nelinresult_
        )
        {
            switch (*nn)
            {
                default:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.ConvergenceProblem;
                    break;
                case 4:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.ModelHasOnlyNodes;
                    break;
                case 5:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.InsufficientStability;
                    break;
                case 6:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.MechanismProblem;
                    break;
                case 7:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.MaterialTolerance1;
                    break;
                case 8:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.IterationError;
                    break;
                case 9:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.MaterialTolerance2;
                    break;
                case 10:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.PrescribedDispIterationError;
                    break;
                case 11:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.PrescribedDispIterationError1;
                    break;
                case 12:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.PrescribedDispConstructionError1;
                    break;
                case 13:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.PrescribedDispConstructionError2;
                    break;
                case 14:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.OutputError;
                    break;
                case 15:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.CalculationError;
                    break;
                case 16:
                    ((NelinResult)(*(object*)nelinresult_)).Status = NelinResultStatus.PrescribedDispBeyondSizeLimit;
                    break;
            }
        }

        // Computes the twelve local end forces of element mm and converts them to global axes with
        // the matrix at trans. When nakt(mm) is 1, it adds them to the rf rows of the start and
        // end nodes named in nod. The closed-form branch runs when the first int of mgnel is 0 or
        // ilin(mm) is 1, and it has no failure path. Otherwise NINFOR produces the forces, and a
        // non-default Status afterwards skips the assembly. KOD decodes the end-release flags from
        // nekodi and nekodj into two 6-int buffers, which are freed on every path.
        [SalfordArgumentInfo("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAx")]
        private unsafe static void INFOR
        (
            int* mm,
            double* rf,
            double* esf,
            double* esfp,
            int* ilin,
            int* numnp,
            int* numelg,
            int* mattyp,
            int* meltyp,
            int* nekodi,
            int* nekodj,
            double* nxi,
            double* qyi,
            double* qzi,
            double* mxi,
            double* myi,
            double* mzi,
            double* nxj,
            double* qyj,
            double* qzj,
            double* mxj,
            double* myj,
            double* mzj,
            double* temp1,
            double* temp2,
            double* tem_smjer,
            double* shri,
            double* u,
            double* fpuz,
            double* fpr,
            double* pred,
            double* dhk,
            double* uk,
            int* nc,
            double* xc,
            double* yc,
            int* naa,
            double* xa,
            double* ya,
            double* fa,
            double* vorspan,
            double* defb,
            double* defa,
            double* vorn,
            double* defbb,
            double* defaa,
            double* sigbb,
            double* sigaa,
            double* eps_mm,
            Character* gdje,
            double* sig_m,
            double* eps_m,
            double* sig_mv,
            double* eps_mv,
            double* st,
            NelinResult* nelinresult_,
            av* trans,
            ak* duzina,
            aw* pomak,
            ai* popr,
            au* nod,
            h* mgnel,
            ab* mpp,
            ac* its,
            w* contr,
            ah* dbet,
            af* dcel,
            ag* dcelp,
            ad* mitwirkung,
            int* nakt,
            int _length_of_gdje_
        )
        {
            // These starting forces stay zero unless one of the two blocks below sets them.
            double initialNx = 0.0;
            double initialMyI = 0.0;
            double initialMyJ = 0.0;
            double initialMzI = 0.0;
            double initialMzJ = 0.0;
            double initialMxI = 0.0;
            double initialMxJ = 0.0;
            int nodeDim = *numnp + -1;
            if (nodeDim < 0)
            {
                nodeDim = -1;
            }
            // The first int of contr is the leading dimension of esf and esfp. Column c of element
            // mm is entry (c-1)*(elementDim+1) + mm.
            int elementDim = *(int*)contr + -1;
            if (elementDim < 0)
            {
                elementDim = -1;
            }
            int* jkod = (int*)0;
            int* ikod = (int*)0;
            // Each buffer holds 24 bytes, six ints, one flag per release digit decoded by KOD.
            ikod = (int*)RTLibrary.Allocate(24, 0, (void*)ikod);
            jkod = (int*)RTLibrary.Allocate(24, 0, (void*)jkod);
            // The start and end node numbers are read once here and written back unchanged after a
            // successful assembly.
            int startNode = *(int*)nod;
            int endNode = *(int*)(4 + (nint)nod);
            bool failed = false;
            // The closed-form branch is taken when the first int of mgnel is 0 or ilin flags
            // element mm.
            if (*(int*)mgnel == 0 || *(int*)(*mm * 4 + -4L + (nint)ilin) == 1)
            {
                KOD(nekodi, nekodj, ikod, jkod);
                double zeroForce = 0.0;
                // Starting forces are subtracted only when the int at offset 4 of mpp is 1 and the
                // int at offset 12 of mgnel is above 1. If the int at offset 8 of mgnel is 1, they
                // are the esf columns scaled by fpuz(mm). If it is above 1 (next block), they are
                // the esfp columns as stored. In both cases MxJ is the negative of MxI.
                if (*(int*)(4 + (nint)mpp) == 1 && *(int*)(12 + (nint)mgnel) > 1 && *(int*)(8 + (nint)mgnel) == 1)
                {
                    initialNx = *(double*)(*mm * 8 + -8L + (nint)fpuz) * *(double*)(*mm * 8 + -8L + (nint)esf);
                    initialMyI = *(double*)(*mm * 8 + -8L + (nint)fpuz) * *(double*)(((elementDim + 1L) + *mm) * 8 + -8L + (nint)esf);
                    initialMyJ = *(double*)(*mm * 8 + -8L + (nint)fpuz) * *(double*)((((elementDim + 1L) * 2L) + *mm) * 8 + -8L + (nint)esf);
                    initialMzI = *(double*)(*mm * 8 + -8L + (nint)fpuz) * *(double*)((((elementDim + 1L) * 3L) + *mm) * 8 + -8L + (nint)esf);
                    initialMzJ = *(double*)(*mm * 8 + -8L + (nint)fpuz) * *(double*)((((elementDim + 1L) * 4L) + *mm) * 8 + -8L + (nint)esf);
                    initialMxI = *(double*)(*mm * 8 + -8L + (nint)fpuz) * *(double*)((((elementDim + 1L) * 5L) + *mm) * 8 + -8L + (nint)esf);
                    initialMxJ = -initialMxI;
                }
                if (*(int*)(4 + (nint)mpp) == 1 && *(int*)(12 + (nint)mgnel) > 1 && *(int*)(8 + (nint)mgnel) > 1)
                {
                    initialNx = *(double*)(*mm * 8 + -8L + (nint)esfp);
                    initialMyI = *(double*)(((elementDim + 1L) + *mm) * 8 + -8L + (nint)esfp);
                    initialMyJ = *(double*)((((elementDim + 1L) * 2L) + *mm) * 8 + -8L + (nint)esfp);
                    initialMzI = *(double*)((((elementDim + 1L) * 3L) + *mm) * 8 + -8L + (nint)esfp);
                    initialMzJ = *(double*)((((elementDim + 1L) * 4L) + *mm) * 8 + -8L + (nint)esfp);
                    initialMxI = *(double*)((((elementDim + 1L) * 5L) + *mm) * 8 + -8L + (nint)esfp);
                    initialMxJ = -initialMxI;
                }
                *nxi = *(double*)(48 + (nint)popr) * *(double*)(*mm * 8 + -8L + (nint)temp1) * *(double*)popr * *(double*)(32 + (nint)popr) + *(double*)(*mm * 8 + -8L + (nint)shri) * *(double*)popr * *(double*)(32 + (nint)popr) + *(double*)(*mm * 8 + -8L + (nint)pred) * *(double*)(*mm * 8 + -8L + (nint)fpr) * *(double*)popr - *(double*)pomak * *(double*)popr * *(double*)(32 + (nint)popr) / *(double*)(8 + (nint)duzina) - initialNx;
                *nxj = -*nxi;
                // The axial force just computed is popr(7)*temp1*popr(1)*popr(5) +
                // shri*popr(1)*popr(5) + pred*fpr*popr(1) - pomak(1)*popr(1)*popr(5)/duzina(2) -
                // initialNx, where popr(k) is the double at byte offset 8(k-1); nxj is its
                // negative. A first-position release at either end zeroes both, and u(mm) then
                // stores nxj.
                if (*ikod == 1 || *jkod == 1)
                {
                    *nxi = 0.0;
                    *nxj = 0.0;
                }
                *(double*)(*mm * 8 + -8L + (nint)u) = *nxj;
                double thermalCurvatureY;
                double thermalCurvatureZ;
                // When the first int of its is 1, the term popr(7)*temp2 is split between the two
                // bending planes by tem_smjer and sqrt(1 - tem_smjer squared). For example,
                // tem_smjer = 0.6 gives shares 0.6 and 0.8. Otherwise both curvature terms are
                // zero.
                if (*(int*)its == 1)
                {
                    thermalCurvatureY = *(double*)(48 + (nint)popr) * *(double*)(*mm * 8 + -8L + (nint)temp2) * *(double*)(*mm * 8 + -8L + (nint)tem_smjer);
                    thermalCurvatureZ = Math.Sqrt(-(*(double*)(*mm * 8 + -8L + (nint)tem_smjer) * *(double*)(*mm * 8 + -8L + (nint)tem_smjer)) + 1.0) * *(double*)(48 + (nint)popr) * *(double*)(*mm * 8 + -8L + (nint)temp2);
                }
                else
                {
                    thermalCurvatureY = 0.0;
                    thermalCurvatureZ = 0.0;
                }
                // When the int at offset 4 of mgnel is 1, a non-negative nxi is set to zero if
                // both popr(3) and popr(4) are at most the single-precision 1E-10.
                if (*(int*)(4 + (nint)mgnel) == 1 && !(*nxi < 0.0) && !(*(double*)(16 + (nint)popr) > (double)1E-10f) && !(*(double*)(24 + (nint)popr) > (double)1E-10f))
                {
                    *nxi = 0.0;
                    *nxj = 0.0;
                }
                // These three cases store nxj in u(mm) again, so u reflects the zeroing just
                // above. In all other cases u keeps the value written before that zeroing.
                if (*(int*)(4 + (nint)mpp) == 1 && *(int*)(12 + (nint)mgnel) > 1 && *(int*)(8 + (nint)mgnel) > 1 && *(int*)(4 + (nint)mgnel) == 1)
                {
                    *(double*)(*mm * 8 + -8L + (nint)u) = *nxj;
                }
                if (*(int*)(4 + (nint)mpp) == 1 && *(int*)(4 + (nint)mgnel) == 1 && *(int*)(12 + (nint)mgnel) == 1)
                {
                    *(double*)(*mm * 8 + -8L + (nint)u) = *nxj;
                }
                if (*(int*)(4 + (nint)mgnel) == 1 && *(int*)(4 + (nint)mpp) == 0)
                {
                    *(double*)(*mm * 8 + -8L + (nint)u) = *nxj;
                }
                // Decodes the same codes again. KOD rewrites all six flags from nekodi and nekodj
                // alone, so ikod and jkod come out unchanged.
                KOD(nekodi, nekodj, ikod, jkod);
                *myi = (*(double*)(24 + (nint)pomak) * 2.0 + *(double*)(16 + (nint)pomak) * 4.0) * (*(double*)(16 + (nint)popr) * *(double*)(32 + (nint)popr) / *(double*)duzina) - *(double*)(16 + (nint)popr) * *(double*)(32 + (nint)popr) * thermalCurvatureY - initialMyI;
                *myj = *(double*)(16 + (nint)popr) * *(double*)(32 + (nint)popr) * thermalCurvatureY + (*(double*)(24 + (nint)pomak) * 4.0 + *(double*)(16 + (nint)pomak) * 2.0) * (*(double*)(16 + (nint)popr) * *(double*)(32 + (nint)popr) / *(double*)duzina) - initialMyJ;
                *mzi = (*(double*)(40 + (nint)pomak) * 2.0 + *(double*)(32 + (nint)pomak) * 4.0) * (*(double*)(24 + (nint)popr) * *(double*)(32 + (nint)popr) / *(double*)duzina) - *(double*)(24 + (nint)popr) * *(double*)(32 + (nint)popr) * thermalCurvatureZ - initialMzI;
                *mzj = *(double*)(24 + (nint)popr) * *(double*)(32 + (nint)popr) * thermalCurvatureZ + (*(double*)(40 + (nint)pomak) * 4.0 + *(double*)(32 + (nint)pomak) * 2.0) * (*(double*)(24 + (nint)popr) * *(double*)(32 + (nint)popr) / *(double*)duzina) - initialMzJ;
                *mxi = -(*(double*)(8 + (nint)popr) * *(double*)(40 + (nint)popr) / *(double*)duzina * *(double*)(8 + (nint)pomak)) - initialMxI;
                *mxj = *(double*)(8 + (nint)popr) * *(double*)(40 + (nint)popr) / *(double*)duzina * *(double*)(8 + (nint)pomak) - initialMxJ;
                // The moments just above follow the 4/2 end-rotation pattern. For example, myi =
                // (2*pomak(4) + 4*pomak(3)) * popr(3)*popr(5)/duzina(1), minus the thermal and
                // starting terms. The other plane uses popr(4) with pomak(5) and pomak(6), and
                // torsion is popr(2)*popr(6)/duzina(1) times pomak(2). A fourth-position release
                // at either end zeroes both torsion moments.
                if (*(int*)(12 + (nint)ikod) == 1 || *(int*)(12 + (nint)jkod) == 1)
                {
                    *mxi = 0.0;
                    *mxj = 0.0;
                }
                // Fifth-position flags release My. A release at one end only zeroes that end and
                // gives the other end a single coefficient 3 on its own rotation. A release at
                // both ends zeroes both, and no release keeps the 4/2 values.
                if (*(int*)(16 + (nint)ikod) == 1 && *(int*)(16 + (nint)jkod) == 0)
                {
                    *myi = 0.0;
                    *myj = *(double*)(16 + (nint)popr) * *(double*)(32 + (nint)popr) * thermalCurvatureY + *(double*)(16 + (nint)popr) * *(double*)(32 + (nint)popr) / *(double*)duzina * *(double*)(24 + (nint)pomak) * 3.0 - initialMyJ;
                }
                else if (*(int*)(16 + (nint)ikod) == 0 && *(int*)(16 + (nint)jkod) == 1)
                {
                    *myj = 0.0;
                    *myi = *(double*)(16 + (nint)popr) * *(double*)(32 + (nint)popr) * thermalCurvatureY + *(double*)(16 + (nint)popr) * *(double*)(32 + (nint)popr) / *(double*)duzina * *(double*)(16 + (nint)pomak) * 3.0 - initialMyI;
                }
                else if (*(int*)(16 + (nint)ikod) == 1 && *(int*)(16 + (nint)jkod) == 1)
                {
                    *myj = 0.0;
                    *myi = 0.0;
                }
                // Sixth-position flags release Mz in the same three ways, using popr(4) with
                // pomak(5) and pomak(6).
                if (*(int*)(20 + (nint)ikod) == 1 && *(int*)(20 + (nint)jkod) == 0)
                {
                    *mzi = 0.0;
                    *mzj = *(double*)(24 + (nint)popr) * *(double*)(32 + (nint)popr) * thermalCurvatureZ + *(double*)(24 + (nint)popr) * *(double*)(32 + (nint)popr) / *(double*)duzina * *(double*)(40 + (nint)pomak) * 3.0 - initialMzJ;
                }
                else if (*(int*)(20 + (nint)ikod) == 0 && *(int*)(20 + (nint)jkod) == 1)
                {
                    *mzj = 0.0;
                    *mzi = *(double*)(24 + (nint)popr) * *(double*)(32 + (nint)popr) * thermalCurvatureZ + *(double*)(24 + (nint)popr) * *(double*)(32 + (nint)popr) / *(double*)duzina * *(double*)(32 + (nint)pomak) * 3.0 - initialMzI;
                }
                else if (*(int*)(20 + (nint)ikod) == 1 && *(int*)(20 + (nint)jkod) == 1)
                {
                    *mzj = 0.0;
                    *mzi = 0.0;
                }
                // When the int at offset 4 of mpp is 1 and both offsets 8 and 12 of mgnel exceed
                // 1, the element's eight esf columns are overwritten with nxi, myi, myj, mzi, mzj,
                // mxi and two zeros.
                if (*(int*)(4 + (nint)mpp) == 1 && *(int*)(8 + (nint)mgnel) > 1 && *(int*)(12 + (nint)mgnel) > 1)
                {
                    *(double*)(*mm * 8 + -8L + (nint)esf) = *nxi;
                    *(double*)(((elementDim + 1L) + *mm) * 8 + -8L + (nint)esf) = *myi;
                    *(double*)((((elementDim + 1L) * 2L) + *mm) * 8 + -8L + (nint)esf) = *myj;
                    *(double*)((((elementDim + 1L) * 3L) + *mm) * 8 + -8L + (nint)esf) = *mzi;
                    *(double*)((((elementDim + 1L) * 4L) + *mm) * 8 + -8L + (nint)esf) = *mzj;
                    *(double*)((((elementDim + 1L) * 5L) + *mm) * 8 + -8L + (nint)esf) = *mxi;
                    *(double*)((((elementDim + 1L) * 6L) + *mm) * 8 + -8L + (nint)esf) = zeroForce;
                    *(double*)((((elementDim + 1L) * 7L) + *mm) * 8 + -8L + (nint)esf) = zeroForce;
                }
                // The next block does the same when offset 12 of mgnel is 1. The shear forces
                // after it come from the final end moments: qyi = (mzi + mzj)/duzina(1) and qzi =
                // -(myi + myj)/duzina(1), with each j-end value the negative. For myi = 10, myj =
                // 20 and duzina(1) = 5, this gives qzi = -6 and qzj = 6.
                if (*(int*)(4 + (nint)mpp) == 1 && *(int*)(12 + (nint)mgnel) == 1)
                {
                    *(double*)(*mm * 8 + -8L + (nint)esf) = *nxi;
                    *(double*)(((elementDim + 1L) + *mm) * 8 + -8L + (nint)esf) = *myi;
                    *(double*)((((elementDim + 1L) * 2L) + *mm) * 8 + -8L + (nint)esf) = *myj;
                    *(double*)((((elementDim + 1L) * 3L) + *mm) * 8 + -8L + (nint)esf) = *mzi;
                    *(double*)((((elementDim + 1L) * 4L) + *mm) * 8 + -8L + (nint)esf) = *mzj;
                    *(double*)((((elementDim + 1L) * 5L) + *mm) * 8 + -8L + (nint)esf) = *mxi;
                    *(double*)((((elementDim + 1L) * 6L) + *mm) * 8 + -8L + (nint)esf) = zeroForce;
                    *(double*)((((elementDim + 1L) * 7L) + *mm) * 8 + -8L + (nint)esf) = zeroForce;
                }
                *qyi = (*mzj + *mzi) / *(double*)duzina;
                *qyj = -*qyi;
                *qzi = -((*myj + *myi) / *(double*)duzina);
                *qzj = -*qzi;
            }
            else
            {
                // NINFOR computes the same outputs on this branch, and the literal 1 is passed as
                // the length of gdje.
                NINFOR(mm, esf, esfp, (int*)contr, mattyp, meltyp, nekodi, nekodj, nxi, qyi, qzi, mxi, myi, mzi, nxj, qyj, qzj, mxj, myj, mzj, temp1, temp2, tem_smjer, shri, u, fpuz, fpr, pred, dhk, uk, nc, xc, yc, naa, xa, ya, fa, vorspan, defb, defa, vorn, defbb, defaa, sigbb, sigaa, eps_mm, gdje, sig_m, eps_m, sig_mv, eps_mv, st, nelinresult_, duzina, pomak, popr, mpp, its, mgnel, contr, dbet, dcel, dcelp, mitwirkung, 1);
                // Any Status other than the default counts as failure. Failure skips the global
                // transformation, the additions to rf and the write-back of nod, but the buffers
                // are still released.
                failed = ((NelinResult)(*(object*)nelinresult_)).Status != default(NelinResultStatus);
            }
            if (!failed)
            {
                // Each global component comes from the 3x3 column-major matrix at trans multiplied
                // by the local vector (N, Qy, Qz) for forces or (Mx, My, Mz) for moments. So
                // trans(1,1), trans(1,2) and trans(1,3) feed the X component. With trans equal to
                // the identity, the global values equal the local ones.
                double globalFxI = *(double*)(48 + (nint)trans) * *qzi + *(double*)(24 + (nint)trans) * *qyi + *(double*)trans * *nxi;
                double globalFyI = *(double*)(56 + (nint)trans) * *qzi + *(double*)(32 + (nint)trans) * *qyi + *(double*)(8 + (nint)trans) * *nxi;
                double globalFzI = *(double*)(64 + (nint)trans) * *qzi + *(double*)(40 + (nint)trans) * *qyi + *(double*)(16 + (nint)trans) * *nxi;
                double globalMxI = *(double*)(48 + (nint)trans) * *mzi + *(double*)(24 + (nint)trans) * *myi + *(double*)trans * *mxi;
                double globalMyI = *(double*)(56 + (nint)trans) * *mzi + *(double*)(32 + (nint)trans) * *myi + *(double*)(8 + (nint)trans) * *mxi;
                double globalMzI = *(double*)(64 + (nint)trans) * *mzi + *(double*)(40 + (nint)trans) * *myi + *(double*)(16 + (nint)trans) * *mxi;
                double globalFxJ = *(double*)(48 + (nint)trans) * *qzj + *(double*)(24 + (nint)trans) * *qyj + *(double*)trans * *nxj;
                double globalFyJ = *(double*)(56 + (nint)trans) * *qzj + *(double*)(32 + (nint)trans) * *qyj + *(double*)(8 + (nint)trans) * *nxj;
                double globalFzJ = *(double*)(64 + (nint)trans) * *qzj + *(double*)(40 + (nint)trans) * *qyj + *(double*)(16 + (nint)trans) * *nxj;
                double globalMxJ = *(double*)(48 + (nint)trans) * *mzj + *(double*)(24 + (nint)trans) * *myj + *(double*)trans * *mxj;
                double globalMyJ = *(double*)(56 + (nint)trans) * *mzj + *(double*)(32 + (nint)trans) * *myj + *(double*)(8 + (nint)trans) * *mxj;
                double globalMzJ = *(double*)(64 + (nint)trans) * *mzj + *(double*)(40 + (nint)trans) * *myj + *(double*)(16 + (nint)trans) * *mxj;
                // Only elements with nakt(mm) = 1 contribute, and they add to rf rather than
                // overwrite it. rf must therefore be cleared before the element loop, as INL does
                // when the first int of extra is not 1.
                if (*(int*)(*mm * 4 + -4L + (nint)nakt) == 1)
                {
                    *(double*)(startNode * 8 + -8L + (nint)rf) = *(double*)(startNode * 8 + -8L + (nint)rf) + globalFxI;
                    *(double*)(((nodeDim + 1L) + startNode) * 8 + -8L + (nint)rf) = *(double*)(((nodeDim + 1L) + startNode) * 8 + -8L + (nint)rf) + globalFyI;
                    *(double*)((((nodeDim + 1L) * 2L) + startNode) * 8 + -8L + (nint)rf) = *(double*)((((nodeDim + 1L) * 2L) + startNode) * 8 + -8L + (nint)rf) + globalFzI;
                    *(double*)((((nodeDim + 1L) * 3L) + startNode) * 8 + -8L + (nint)rf) = *(double*)((((nodeDim + 1L) * 3L) + startNode) * 8 + -8L + (nint)rf) + globalMxI;
                    *(double*)((((nodeDim + 1L) * 4L) + startNode) * 8 + -8L + (nint)rf) = *(double*)((((nodeDim + 1L) * 4L) + startNode) * 8 + -8L + (nint)rf) + globalMyI;
                    *(double*)((((nodeDim + 1L) * 5L) + startNode) * 8 + -8L + (nint)rf) = *(double*)((((nodeDim + 1L) * 5L) + startNode) * 8 + -8L + (nint)rf) + globalMzI;
                    *(double*)(endNode * 8 + -8L + (nint)rf) = *(double*)(endNode * 8 + -8L + (nint)rf) + globalFxJ;
                    *(double*)(((nodeDim + 1L) + endNode) * 8 + -8L + (nint)rf) = *(double*)(((nodeDim + 1L) + endNode) * 8 + -8L + (nint)rf) + globalFyJ;
                    *(double*)((((nodeDim + 1L) * 2L) + endNode) * 8 + -8L + (nint)rf) = *(double*)((((nodeDim + 1L) * 2L) + endNode) * 8 + -8L + (nint)rf) + globalFzJ;
                    *(double*)((((nodeDim + 1L) * 3L) + endNode) * 8 + -8L + (nint)rf) = *(double*)((((nodeDim + 1L) * 3L) + endNode) * 8 + -8L + (nint)rf) + globalMxJ;
                    *(double*)((((nodeDim + 1L) * 4L) + endNode) * 8 + -8L + (nint)rf) = *(double*)((((nodeDim + 1L) * 4L) + endNode) * 8 + -8L + (nint)rf) + globalMyJ;
                    *(double*)((((nodeDim + 1L) * 5L) + endNode) * 8 + -8L + (nint)rf) = *(double*)((((nodeDim + 1L) * 5L) + endNode) * 8 + -8L + (nint)rf) + globalMzJ;
                }
                *(int*)nod = startNode;
                *(int*)(4 + (nint)nod) = endNode;
            }
            // Both buffers are released whichever branch ran.
            if (jkod != (int*)0)
            {
                RTLibrary.DeAllocate((void*)jkod, 0);
            }
            if (ikod != (int*)0)
            {
                RTLibrary.DeAllocate((void*)ikod, 0);
            }
        }

        // Splits each release code into six 0/1 flags by testing and subtracting 100000, 10000,
        // 1000, 100, 10 and 1 in turn. Flag 1 reflects the leading decimal digit and flag 6 the
        // last, and jkod is filled the same way from nekodj. For example, 100110 gives 1, 0, 0, 1,
        // 1, 0. Digits above 1 are not split further: 20 sets flag 5, leaves 10, and so also sets
        // flag 6. Negative codes give all zeros.
        [SalfordArgumentInfo("AAAA")]
        private unsafe static void KOD
        (
            int* nekodi,
            int* nekodj,
            int* ikod,
            int* jkod
        )
        {
            // When both codes are zero, all twelve flags are cleared directly, the same result the
            // digit tests would give.
            if (*nekodi == 0 && (float)(*nekodj) == 0f)
            {
                for (int i = 1; i <= 6; i++)
                {
                    *(int*)(i * 4 + -4L + (nint)ikod) = 0;
                    *(int*)(i * 4 + -4L + (nint)jkod) = 0;
                }
            }
            else
            {
                int restI1;
                if (*nekodi + -100000 >= 0)
                {
                    *ikod = 1;
                    restI1 = *nekodi + -100000;
                }
                else
                {
                    *ikod = 0;
                    restI1 = *nekodi;
                }
                int restI2;
                if (restI1 + -10000 >= 0)
                {
                    *(int*)(4 + (nint)ikod) = 1;
                    restI2 = restI1 + -10000;
                }
                else
                {
                    *(int*)(4 + (nint)ikod) = 0;
                    restI2 = restI1;
                }
                int restI3;
                if (restI2 + -1000 >= 0)
                {
                    *(int*)(8 + (nint)ikod) = 1;
                    restI3 = restI2 + -1000;
                }
                else
                {
                    *(int*)(8 + (nint)ikod) = 0;
                    restI3 = restI2;
                }
                int restI4;
                if (restI3 + -100 >= 0)
                {
                    *(int*)(12 + (nint)ikod) = 1;
                    restI4 = restI3 + -100;
                }
                else
                {
                    *(int*)(12 + (nint)ikod) = 0;
                    restI4 = restI3;
                }
                int restI5;
                if (restI4 + -10 >= 0)
                {
                    *(int*)(16 + (nint)ikod) = 1;
                    restI5 = restI4 + -10;
                }
                else
                {
                    *(int*)(16 + (nint)ikod) = 0;
                    restI5 = restI4;
                }
                if (restI5 + -1 >= 0)
                {
                    *(int*)(20 + (nint)ikod) = 1;
                }
                else
                {
                    *(int*)(20 + (nint)ikod) = 0;
                }
                int restJ1;
                if (*nekodj + -100000 >= 0)
                {
                    *jkod = 1;
                    restJ1 = *nekodj + -100000;
                }
                else
                {
                    *jkod = 0;
                    restJ1 = *nekodj;
                }
                int restJ2;
                if (restJ1 + -10000 >= 0)
                {
                    *(int*)(4 + (nint)jkod) = 1;
                    restJ2 = restJ1 + -10000;
                }
                else
                {
                    *(int*)(4 + (nint)jkod) = 0;
                    restJ2 = restJ1;
                }
                int restJ3;
                if (restJ2 + -1000 >= 0)
                {
                    *(int*)(8 + (nint)jkod) = 1;
                    restJ3 = restJ2 + -1000;
                }
                else
                {
                    *(int*)(8 + (nint)jkod) = 0;
                    restJ3 = restJ2;
                }
                int restJ4;
                if (restJ3 + -100 >= 0)
                {
                    *(int*)(12 + (nint)jkod) = 1;
                    restJ4 = restJ3 + -100;
                }
                else
                {
                    *(int*)(12 + (nint)jkod) = 0;
                    restJ4 = restJ3;
                }
                int restJ5;
                if (restJ4 + -10 >= 0)
                {
                    *(int*)(16 + (nint)jkod) = 1;
                    restJ5 = restJ4 + -10;
                }
                else
                {
                    *(int*)(16 + (nint)jkod) = 0;
                    restJ5 = restJ4;
                }
                if (restJ5 + -1 >= 0)
                {
                    *(int*)(20 + (nint)jkod) = 1;
                }
                else
                {
                    *(int*)(20 + (nint)jkod) = 0;
                }
            }
        }

        // Adds one Simpson's-rule sample of a 6 by 6 integral into s. Sample nn = 1, 2 or 3 is
        // taken at position 0, dl/2 or dl, with weight 1, 4 or 1 and common factor (dl/2)/3/dl^4.
        // Only the 21 upper-triangle entries of the column-major s (six doubles per column) are
        // written, and seven entries of a are read as a column-major 3x3. Because each call adds,
        // s must be zeroed first and all three samples added for the full rule. For dl = 2 and nn
        // = 2, position is 1, shapeA = 0, shapeB = 2, shapeC = -2 and scale = 4/48.
        [SalfordArgumentInfo("AAAA")]
        private unsafe static void KRUT
        (
            double* dl,
            int* nn,
            double* a,
            double* s
        )
        {
            // half is the Simpson step h, and factor combines h/3 with 1/dl^4 from the shape
            // terms.
            double half = *dl / (double)2f;
            double factor = 1.0 / (*dl * *dl * (*dl * *dl)) * half / (double)3f;
            double position = (*nn + -1L) * half;
            double shapeA = *dl * 4.0 - position * 8.0;
            double shapeB = *dl * 4.0 - position * 6.0;
            double shapeC = *dl * 2.0 - position * 6.0;
            double weight;
            // The middle sample weighs 4 and the two end samples weigh 1, the Simpson weights.
            if (*nn == 2)
            {
                weight = 4.0;
            }
            else
            {
                weight = 1.0;
            }
            double scale = weight * factor;
            *s = shapeA * shapeA * *a * scale + *s;
            *(double*)(48 + (nint)s) = *a * *dl * scale * shapeA + *(double*)(48 + (nint)s);
            *(double*)(96 + (nint)s) = *(double*)(24 + (nint)a) * scale * shapeB * shapeA + *(double*)(96 + (nint)s);
            *(double*)(144 + (nint)s) = *(double*)(48 + (nint)a) * scale * shapeB * shapeA + *(double*)(144 + (nint)s);
            *(double*)(192 + (nint)s) = *(double*)(24 + (nint)a) * scale * shapeC * shapeA + *(double*)(192 + (nint)s);
            *(double*)(240 + (nint)s) = *(double*)(48 + (nint)a) * scale * shapeC * shapeA + *(double*)(240 + (nint)s);
            *(double*)(56 + (nint)s) = *dl * *dl * *a * scale + *(double*)(56 + (nint)s);
            *(double*)(104 + (nint)s) = *(double*)(24 + (nint)a) * *dl * scale * shapeB + *(double*)(104 + (nint)s);
            *(double*)(152 + (nint)s) = *(double*)(48 + (nint)a) * *dl * scale * shapeB + *(double*)(152 + (nint)s);
            *(double*)(200 + (nint)s) = *(double*)(24 + (nint)a) * *dl * scale * shapeC + *(double*)(200 + (nint)s);
            *(double*)(248 + (nint)s) = *(double*)(48 + (nint)a) * *dl * scale * shapeC + *(double*)(248 + (nint)s);
            *(double*)(112 + (nint)s) = shapeB * shapeB * *(double*)(32 + (nint)a) * scale + *(double*)(112 + (nint)s);
            *(double*)(160 + (nint)s) = shapeB * shapeB * *(double*)(56 + (nint)a) * scale + *(double*)(160 + (nint)s);
            *(double*)(208 + (nint)s) = *(double*)(32 + (nint)a) * scale * shapeC * shapeB + *(double*)(208 + (nint)s);
            *(double*)(256 + (nint)s) = *(double*)(56 + (nint)a) * scale * shapeC * shapeB + *(double*)(256 + (nint)s);
            *(double*)(168 + (nint)s) = shapeB * shapeB * *(double*)(64 + (nint)a) * scale + *(double*)(168 + (nint)s);
            *(double*)(216 + (nint)s) = *(double*)(40 + (nint)a) * scale * shapeC * shapeB + *(double*)(216 + (nint)s);
            *(double*)(264 + (nint)s) = *(double*)(64 + (nint)a) * scale * shapeC * shapeB + *(double*)(264 + (nint)s);
            *(double*)(224 + (nint)s) = shapeC * shapeC * *(double*)(32 + (nint)a) * scale + *(double*)(224 + (nint)s);
            *(double*)(272 + (nint)s) = shapeC * shapeC * *(double*)(56 + (nint)a) * scale + *(double*)(272 + (nint)s);
            *(double*)(280 + (nint)s) = shapeC * shapeC * *(double*)(64 + (nint)a) * scale + *(double*)(280 + (nint)s);
        }

        // Overwrites c (m by l) with the product of a (m by n) and b (n by l), all column-major
        // with leading dimensions m, n and m. Each sum starts at 0, so n = 0 leaves c all zero. c
        // must not share storage with a or b, because entries are written while the inputs are
        // still being read. For m = l = 1 and n = 2, c(1,1) = a(1,1)*b(1,1) + a(1,2)*b(2,1).
        [SalfordArgumentInfo("AAAAAA")]
        private unsafe static void MATVER
        (
            double* a,
            double* b,
            double* c,
            int* m,
            int* n,
            int* l
        )
        {
            int aDim = *m + -1;
            if (aDim < 0)
            {
                aDim = -1;
            }
            int bDim = *n + -1;
            if (bDim < 0)
            {
                bDim = -1;
            }
            int cDim = *m + -1;
            if (cDim < 0)
            {
                cDim = -1;
            }
            int rowCount = *m;
            for (int i = 1; i <= rowCount; i++)
            {
                int columnCount = *l;
                for (int j = 1; j <= columnCount; j++)
                {
                    double sum = 0.0;
                    int innerCount = *n;
                    for (int k = 1; k <= innerCount; k++)
                    {
                        sum = *(double*)(((bDim + 1L) * (j + -1) + k) * 8 + -8L + (nint)b) * *(double*)(((aDim + 1L) * (k + -1) + i) * 8 + -8L + (nint)a) + sum;
                    }
                    *(double*)(((cDim + 1L) * (j + -1) + i) * 8 + -8L + (nint)c) = sum;
                }
            }
        }

        // Adds one to *nzpom for every node direction whose bearing type is FreeWithDisplacement,
        // across all model nodes and six directions. nzpom is not reset here, so it must start at
        // zero for a plain count.
        [SalfordArgumentInfo("AA")]
        private unsafe static void CHECKPRESCRIBEDDISPL
        (
            NelinModel* nelinmodel_,
            int* nzpom
        )
        {
            int nodeCount = ((NelinModel)(*(object*)nelinmodel_)).NodeCount;
            for (int i = 1; i <= nodeCount; i++)
            {
                Node node = ((NelinModel)(*(object*)nelinmodel_)).GetNode(i + -1);
                for (int j = 1; j <= 6; j++)
                {
                    BearingCondition bearingCondition = node.GetBearingCondition(j + -1);
                    if (bearingCondition.BearingType == BearingType.FreeWithDisplacement)
                    {
                        *nzpom = *nzpom + 1;
                    }
                }
            }
        }

        // Writes the solution into the NelinResult. For each of numnp nodes it copies six
        // displacements from dd and six reactions from reac, both numnp by 6 column-major. It then
        // sets the active state of each element in nakt, and writes element end forces from fse
        // (numelg by 12). When nfnl is 1, it also writes stresses and strains per cross-section
        // point and reinforcement rod. Model and result objects are fetched 0-based for row i or
        // k.
        [SalfordArgumentInfo("AAAAAAAAAAAAAAAAAA")]
        private unsafe static void OUTPUT_RESULTS
        (
            NelinModel* nelinmodel_,
            NelinResult* nelinresult_,
            double* dd,
            double* reac,
            double* fse,
            double* sigaa,
            double* sigbb,
            double* defaa,
            double* defbb,
            int* numnp,
            int* nl,
            int* numelg,
            int* n_pmax,
            int* nfnl,
            int* nakt,
            int* nel_typ,
            int* nbroj,
            double* u
        )
        {
            int nodeDim = *numnp + -1;
            if (nodeDim < 0)
            {
                nodeDim = -1;
            }
            int elementDim = *numelg + -1;
            if (elementDim < 0)
            {
                elementDim = -1;
            }
            // Reaction components whose magnitude is at most 1E-10 are reported as exactly 0.
            double tolerance = 1E-10;
            int nodeTotal = *numnp;
            for (int i = 1; i <= nodeTotal; i++)
            {
                Node node = ((NelinModel)(*(object*)nelinmodel_)).GetNode(i + -1);
                NodeResult nodeResult = ((NelinResult)(*(object*)nelinresult_)).GetNodeResult(i + -1);
                nodeResult.TranslationX = *(double*)(i * 8 + -8L + (nint)dd);
                nodeResult.TranslationY = *(double*)(((nodeDim + 1L) + i) * 8 + -8L + (nint)dd);
                nodeResult.TranslationZ = *(double*)((((nodeDim + 1L) * 2L) + i) * 8 + -8L + (nint)dd);
                nodeResult.RotationX = *(double*)((((nodeDim + 1L) * 3L) + i) * 8 + -8L + (nint)dd);
                nodeResult.RotationY = *(double*)((((nodeDim + 1L) * 4L) + i) * 8 + -8L + (nint)dd);
                nodeResult.RotationZ = *(double*)((((nodeDim + 1L) * 5L) + i) * 8 + -8L + (nint)dd);
                nodeResult.ForceX = 0.0;
                if (!(System.Math.Abs(*(double*)(i * 8 + -8L + (nint)reac)) <= tolerance))
                {
                    nodeResult.ForceX = *(double*)(i * 8 + -8L + (nint)reac);
                }
                BearingCondition bearingCondition = node.GetBearingCondition(0);
                // For a fixed direction, the node's own applied load is subtracted after the
                // tolerance step. For example, reac 12 with ForceX 2 reports 10.
                if (bearingCondition.BearingType == BearingType.Fixed)
                {
                    nodeResult.ForceX = nodeResult.ForceX - node.ForceX;
                }
                nodeResult.ForceY = 0.0;
                if (!(System.Math.Abs(*(double*)(((nodeDim + 1L) + i) * 8 + -8L + (nint)reac)) <= tolerance))
                {
                    nodeResult.ForceY = *(double*)(((nodeDim + 1L) + i) * 8 + -8L + (nint)reac);
                }
                bearingCondition = node.GetBearingCondition(1);
                if (bearingCondition.BearingType == BearingType.Fixed)
                {
                    nodeResult.ForceY = nodeResult.ForceY - node.ForceY;
                }
                nodeResult.ForceZ = 0.0;
                if (!(System.Math.Abs(*(double*)((((nodeDim + 1L) * 2L) + i) * 8 + -8L + (nint)reac)) <= tolerance))
                {
                    nodeResult.ForceZ = *(double*)((((nodeDim + 1L) * 2L) + i) * 8 + -8L + (nint)reac);
                }
                bearingCondition = node.GetBearingCondition(2);
                if (bearingCondition.BearingType == BearingType.Fixed)
                {
                    nodeResult.ForceZ = nodeResult.ForceZ - node.ForceZ;
                }
                nodeResult.MomentX = 0.0;
                if (!(System.Math.Abs(*(double*)((((nodeDim + 1L) * 3L) + i) * 8 + -8L + (nint)reac)) <= tolerance))
                {
                    nodeResult.MomentX = *(double*)((((nodeDim + 1L) * 3L) + i) * 8 + -8L + (nint)reac);
                }
                bearingCondition = node.GetBearingCondition(3);
                if (bearingCondition.BearingType == BearingType.Fixed)
                {
                    nodeResult.MomentX = nodeResult.MomentX - node.MomentX;
                }
                nodeResult.MomentY = 0.0;
                if (!(System.Math.Abs(*(double*)((((nodeDim + 1L) * 4L) + i) * 8 + -8L + (nint)reac)) <= tolerance))
                {
                    nodeResult.MomentY = *(double*)((((nodeDim + 1L) * 4L) + i) * 8 + -8L + (nint)reac);
                }
                bearingCondition = node.GetBearingCondition(4);
                if (bearingCondition.BearingType == BearingType.Fixed)
                {
                    nodeResult.MomentY = nodeResult.MomentY - node.MomentY;
                }
                nodeResult.MomentZ = 0.0;
                if (!(System.Math.Abs(*(double*)((((nodeDim + 1L) * 5L) + i) * 8 + -8L + (nint)reac)) <= tolerance))
                {
                    nodeResult.MomentZ = *(double*)((((nodeDim + 1L) * 5L) + i) * 8 + -8L + (nint)reac);
                }
                bearingCondition = node.GetBearingCondition(5);
                if (bearingCondition.BearingType == BearingType.Fixed)
                {
                    nodeResult.MomentZ = nodeResult.MomentZ - node.MomentZ;
                }
            }
            int elementTotal = *numelg;
            // nakt is settled for every element before any element result is written, because the
            // next loop reads it.
            for (int j = 1; j <= elementTotal; j++)
            {
                // Elements of nel_typ 1 are first marked active. Elements of any other type keep
                // the nakt value they arrived with.
                if (*(int*)(j * 4 + -4L + (nint)nel_typ) == 1)
                {
                    *(int*)(j * 4 + -4L + (nint)nakt) = 1;
                }
                // A type-1 element is switched inactive when u(j) is 0.001 or more; u is filled
                // with nxj by INFOR. Each such element is counted in nbroj, which accumulates and
                // is not reset here. Because the test is negated, a NaN also deactivates the
                // element.
                if (!(*(double*)(j * 8 + -8L + (nint)u) < 0.001) && *(int*)(j * 4 + -4L + (nint)nel_typ) == 1)
                {
                    *(int*)(j * 4 + -4L + (nint)nakt) = 0;
                    *nbroj = *nbroj + 1;
                }
            }
            int elementCount = *numelg;
            for (int k = 1; k <= elementCount; k++)
            {
                Element element;
                ElementResult elementResult;
                // Inactive elements report all twelve end forces as 0 and get no stress or strain
                // entries.
                if (*(int*)(k * 4 + -4L + (nint)nakt) == 0)
                {
                    element = ((NelinModel)(*(object*)nelinmodel_)).GetElement(k + -1);
                    elementResult = ((NelinResult)(*(object*)nelinresult_)).GetElementResult(k + -1);
                    elementResult.FxStart = 0.0;
                    elementResult.FxEnd = 0.0;
                    elementResult.FyStart = 0.0;
                    elementResult.FyEnd = 0.0;
                    elementResult.FzStart = 0.0;
                    elementResult.FzEnd = 0.0;
                    elementResult.MxStart = 0.0;
                    elementResult.MxEnd = 0.0;
                    elementResult.MyStart = 0.0;
                    elementResult.MyEnd = 0.0;
                    elementResult.MzStart = 0.0;
                    elementResult.MzEnd = 0.0;
                }
                else
                {
                    element = ((NelinModel)(*(object*)nelinmodel_)).GetElement(k + -1);
                    elementResult = ((NelinResult)(*(object*)nelinresult_)).GetElementResult(k + -1);
                    // fse columns 1 to 6 hold Fx, Fy, Fz, Mx, My and Mz at the start, and columns
                    // 7 to 12 hold the same at the end. An End index (elementDim+1)*6 +
                    // (elementDim+1)*c + k therefore reads column 7 + c.
                    elementResult.FxStart = *(double*)(k * 8 + -8L + (nint)fse);
                    elementResult.FxEnd = *(double*)(((elementDim + 1L) * 6L + k) * 8 + -8L + (nint)fse);
                    elementResult.FyStart = *(double*)(((elementDim + 1L) + k) * 8 + -8L + (nint)fse);
                    elementResult.FyEnd = *(double*)((((elementDim + 1L) * 6L + elementDim + 1) + k) * 8 + -8L + (nint)fse);
                    elementResult.FzStart = *(double*)((((elementDim + 1L) * 2L) + k) * 8 + -8L + (nint)fse);
                    elementResult.FzEnd = *(double*)((((elementDim + 1L) * 6L + (elementDim + 1L) * 2L) + k) * 8 + -8L + (nint)fse);
                    elementResult.MxStart = *(double*)((((elementDim + 1L) * 3L) + k) * 8 + -8L + (nint)fse);
                    elementResult.MxEnd = *(double*)((((elementDim + 1L) * 6L + (elementDim + 1L) * 3L) + k) * 8 + -8L + (nint)fse);
                    elementResult.MyStart = *(double*)((((elementDim + 1L) * 4L) + k) * 8 + -8L + (nint)fse);
                    elementResult.MyEnd = *(double*)((((elementDim + 1L) * 6L + (elementDim + 1L) * 4L) + k) * 8 + -8L + (nint)fse);
                    elementResult.MzStart = *(double*)((((elementDim + 1L) * 5L) + k) * 8 + -8L + (nint)fse);
                    elementResult.MzEnd = *(double*)((((elementDim + 1L) * 6L + (elementDim + 1L) * 5L) + k) * 8 + -8L + (nint)fse);
                    if (*nfnl == 1)
                    {
                        // Point and rod counts come from the element's CrossSection, so defbb,
                        // sigbb, defaa and sigaa need at least that many column pairs.
                        int crossSectionPointCount = element.CrossSection.PointCount;
                        for (int l = 1; l <= crossSectionPointCount; l++)
                        {
                            // defbb and sigbb give each cross-section point two columns of numelg
                            // rows, start first and then end. With numelg = 10, point l = 2 and
                            // element k = 3, the start value is entry 23 and the end value is
                            // entry 33.
                            double strainStart = *(double*)((((l + -1L) * (elementDim + 1L) * 2L) + k) * 8 + -8L + (nint)defbb);
                            double stressStart = *(double*)((((l + -1L) * (elementDim + 1L) * 2L) + k) * 8 + -8L + (nint)sigbb);
                            double strainEnd = *(double*)((((l + -1L) * (elementDim + 1L) * 2L) + elementDim + 1 + k) * 8 + -8L + (nint)defbb);
                            double stressEnd = *(double*)((((l + -1L) * (elementDim + 1L) * 2L) + elementDim + 1 + k) * 8 + -8L + (nint)sigbb);
                            elementResult.SetCrossSectStressStrain(l + -1, stressStart, strainStart, stressEnd, strainEnd);
                        }
                        int reinforcementRodCount = element.CrossSection.ReinforcementRodCount;
                        for (int m = 1; m <= reinforcementRodCount; m++)
                        {
                            // Reinforcement rods use the same two-column layout in defaa and
                            // sigaa.
                            double strainStart = *(double*)((((m + -1L) * (elementDim + 1L) * 2L) + k) * 8 + -8L + (nint)defaa);
                            double stressStart = *(double*)((((m + -1L) * (elementDim + 1L) * 2L) + k) * 8 + -8L + (nint)sigaa);
                            double strainEnd = *(double*)((((m + -1L) * (elementDim + 1L) * 2L) + elementDim + 1 + k) * 8 + -8L + (nint)defaa);
                            double stressEnd = *(double*)((((m + -1L) * (elementDim + 1L) * 2L) + elementDim + 1 + k) * 8 + -8L + (nint)sigaa);
                            elementResult.SetReinfRodStressStrain(m + -1, stressStart, strainStart, stressEnd, strainEnd);
                        }
                    }
                }
            }
        }

        // Accumulates area moments of a polygon of n points (x, y) into the 4 by 4 column-major
        // xj. xj(p+1, q+1) is the integral of y^p x^q over the area for p + q up to 2, or up to 3
        // when m is nonzero. Each segment adds the signed trapezoid between it and y = 0. Only
        // segments 1 to n-1 are used, so the outline is closed only if the last point repeats the
        // first. The unit square (0,0), (0,1), (1,1), (1,0), (0,0) gives area 1 and y-moment 0.5;
        // the opposite direction gives negative values.
        [SalfordArgumentInfo("AAAAA")]
        private unsafe static void MOM3
        (
            double* xj,
            double* x,
            double* y,
            int* n,
            int* m
        )
        {
            double* work = (double*)0;
            // work holds 16 doubles of scratch for one segment. Its third-order slots are filled
            // and read only when m is nonzero.
            work = (double*)RTLibrary.Allocate(128, 0, (void*)work);
            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    xj[(j + -1) * 4 + i + -1] = 0.0;
                    work[(j + -1) * 4 + i + -1] = 0.0;
                }
            }
            // Fewer than three points enclose no area, so xj stays all zero.
            if (!(*n < 3))
            {
                int segmentCount = *n + -1;
                for (int k = 1; k <= segmentCount; k++)
                {
                    double dx = x[k] - x[k + -1];
                    double halfDy = (y[k] - y[k + -1]) / 2.0;
                    double meanY = (y[k + -1] + y[k]) / 2.0;
                    double halfDx = dx / 2.0;
                    // work(1) = meanY*dx is the signed strip area. The other work terms are the
                    // strip's higher moments about its midpoint (meanX, meanY/2), which the xj
                    // updates below shift to the origin.
                    work[0] = meanY * dx;
                    work[2] = meanY * meanY * work[0] / 12.0;
                    work[8] = dx * dx * work[0] / 12.0;
                    work[1] = halfDy * halfDy * halfDx / 3.0;
                    work[4] = halfDx * halfDx * halfDy / 1.5;
                    if (*m != 0)
                    {
                        work[3] = halfDy * halfDy * (halfDy * halfDy) * halfDx / 10.0;
                        work[6] = halfDy * halfDy * halfDy * (halfDx * halfDx) / 7.5;
                        work[9] = halfDy * halfDy * (halfDx * halfDx * halfDx) / 5.0;
                        work[12] = halfDx * halfDx * (halfDx * halfDx) * halfDy / 2.5;
                    }
                    double meanX = (x[k + -1] + x[k]) / 2.0;
                    double halfMeanY = meanY / 2.0;
                    xj[0] = work[0] + xj[0];
                    xj[1] = work[0] * halfMeanY + work[1] + xj[1];
                    xj[4] = work[0] * meanX + work[4] + xj[4];
                    xj[2] = work[1] * meanY * 2.0 + halfMeanY * halfMeanY * work[0] + work[2] + xj[2];
                    xj[5] = work[1] * meanX + work[0] * halfMeanY * meanX + work[4] * meanY + xj[5];
                    xj[8] = work[4] * meanX * 2.0 + meanX * meanX * work[0] + work[8] + xj[8];
                    if (*m != 0)
                    {
                        xj[3] = halfMeanY * halfMeanY * halfMeanY * work[0] + meanY * meanY * work[1] * 3.0 + work[2] * halfMeanY * 3.0 + work[3] + xj[3];
                        xj[6] = halfMeanY * halfMeanY * work[0] * meanX + meanY * meanY * work[4] + work[1] * meanX * meanY * 2.0 + work[2] * meanX + work[6] + xj[6];
                        xj[9] = meanX * meanX * work[0] * halfMeanY + work[4] * meanX * meanY * 2.0 + work[8] * halfMeanY + meanX * meanX * work[1] + work[9] + xj[9];
                        xj[12] = meanX * meanX * work[4] * 3.0 + work[8] * meanX * 3.0 + meanX * meanX * meanX * work[0] + work[12] + xj[12];
                    }
                }
            }
            if (work != (double*)0)
            {
                RTLibrary.DeAllocate((void*)work, 0);
            }
        }

        // Returns in *xn a sum of section integrals of the linear strain ep0 + rx*y + ry*x. aj is
        // read as four consecutive 4 by 4 blocks laid out like MOM3's xj, weighted by y^i1 x^i2.
        // Let c(k) be dbet's double at index k counted from 0. Block 1 adds c9 times the integral
        // of strain squared plus c8 times that of strain. Block 3 (from index 32) adds c8 times
        // strain minus c9 times strain squared. Block 2 (from 16) adds c6 plus c1 times (strain -
        // c3). Block 4 (from 48) adds c2 times (strain - c5) minus c7.
        [SalfordArgumentInfo("AAAAAAAA")]
        private unsafe static void NMXMY
        (
            double* xn,
            int* i1,
            int* i2,
            double* ep0,
            double* rx,
            double* ry,
            double* aj,
            ah* dbet
        )
        {
            double* concrete = (double*)dbet;
            // rowNext and rowAfterNext raise the x power by one and two, while row + 1 and row + 2
            // raise the y power. i1 and i2 must stay small enough for these to stay inside a
            // block. For i1 = i2 = 0 and rx = ry = 0, block 1 gives aj(0)*(c9*ep0^2 + c8*ep0).
            int rowNext = (*i2 + 1) * 4 + *i1;
            int row = (*i2 + 0) * 4 + *i1;
            int rowAfterNext = (*i2 + 2) * 4 + *i1;
            double mixedTerms = aj[rowNext + 1] * *ry * *rx * 2.0 + aj[rowNext] * *ry * *ep0 * 2.0;
            double firstTerm = (mixedTerms + aj[row + 1] * *rx * *ep0 * 2.0 + aj[rowAfterNext] * *ry * *ry + aj[row + 2] * *rx * *rx + aj[row] * *ep0 * *ep0) * concrete[9] + (aj[rowNext] * *ry + aj[row + 1] * *rx + aj[row] * *ep0) * concrete[8];
            double secondTerm = (aj[rowNext + 32] * *ry + aj[row + 33] * *rx + aj[row + 32] * *ep0) * concrete[8] - (aj[rowNext + 33] * *ry * *rx * 2.0 + aj[rowNext + 32] * *ry * *ep0 * 2.0 + aj[row + 33] * *rx * *ep0 * 2.0 + aj[rowAfterNext + 32] * *ry * *ry + aj[row + 34] * *rx * *rx + aj[row + 32] * *ep0 * *ep0) * concrete[9];
            double thirdTerm = concrete[6] * aj[row + 16] + (aj[row + 17] * *rx + aj[rowNext + 16] * *ry + (*ep0 - concrete[3]) * aj[row + 16]) * concrete[1];
            double fourthTerm = (aj[row + 49] * *rx + aj[rowNext + 48] * *ry) * concrete[2] + (*ep0 - concrete[5]) * aj[row + 48] * concrete[2] - concrete[7] * aj[row + 48];
            *xn = fourthTerm + thirdTerm + secondTerm + firstTerm;
        }

        // Appends to xq and yq, at position kp + 1, the point where s reaches a on the segment
        // from point j-1 to point j of polyline itip, found by linear interpolation. x and y are
        // column-major with leading dimension from the fourth int of contr, so itip selects a
        // column, and j must be at least 2. If s(j-1) equals s(j), point j itself is appended. For
        // s(j-1) = 2, s(j) = -2, a = 0, x(j-1) = 0 and x(j) = 4, xq = (2*4 - (-2)*0)/4 = 2.
        [SalfordArgumentInfo("AAAAAAAAAAA")]
        private unsafe static void UBAC
        (
            int* itip,
            int* kp,
            double* xq,
            double* yq,
            double* s,
            double* a,
            int* j,
            int* n,
            double* x,
            double* y,
            w* contr
        )
        {
            // xDim and yDim are computed the same way, so x and y share one leading dimension.
            int xDim = *(int*)(12 + (nint)contr) + -1;
            if (xDim < 0)
            {
                xDim = -1;
            }
            int yDim = *(int*)(12 + (nint)contr) + -1;
            if (yDim < 0)
            {
                yDim = -1;
            }
            *kp = *kp + 1;
            // The -16 byte offset reads s(j-1), the entry before s(j).
            double difference = *(double*)((*j * 8) + -16 + (nint)s) - *(double*)(*j * 8 + -8L + (nint)s);
            if (difference == 0.0)
            {
                *(double*)(*kp * 8 + -8L + (nint)xq) = *(double*)(((xDim + 1L) * (*itip + -1) + *j) * 8 + -8L + (nint)x);
                *(double*)(*kp * 8 + -8L + (nint)yq) = *(double*)(((yDim + 1L) * (*itip + -1) + *j) * 8 + -8L + (nint)y);
            }
            else
            {
                // The quotient ((s(j-1) - a)*x(j) - (s(j) - a)*x(j-1)) / (s(j-1) - s(j)) equals
                // x(j-1) when a = s(j-1) and x(j) when a = s(j). y is interpolated the same way.
                double inverse = 1.0 / difference;
                nint xqAddress = *kp * 8 + -8 + (nint)xq;
                double xWeight = *(double*)((*j * 8) + -16 + (nint)s) - *a;
                int xIndex = (int)((xDim + 1L) * (*itip + -1) + *j);
                *(double*)xqAddress = (xWeight * *(double*)(xIndex * 8 + -8L + (nint)x) - (*(double*)(*j * 8 + -8L + (nint)s) - *a) * *(double*)((xIndex * 8) + -16 + (nint)x)) * inverse;
                nint yqAddress = *kp * 8 + -8 + (nint)yq;
                double yWeight = *(double*)((*j * 8) + -16 + (nint)s) - *a;
                int yIndex = (int)((yDim + 1L) * (*itip + -1) + *j);
                *(double*)yqAddress = (yWeight * *(double*)(yIndex * 8 + -8L + (nint)y) - (*(double*)(*j * 8 + -8L + (nint)s) - *a) * *(double*)((yIndex * 8) + -16 + (nint)y)) * inverse;
            }
        }

        public Core()
        {
        }
    }
}
