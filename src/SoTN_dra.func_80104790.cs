/*
 * Builds and sets up a 24-entry polygon list, steered by its first argument (a selector from 0 to
 * 3), a second argument used as a vertex scale and a third used as a progress value. It first
 * builds two rotation matrices from one angle vector, loads the color and light matrices and a
 * grey back color, and finds a starting record from a global index. It then walks a linked list of
 * records through their first word. Selector-specific tables give the number of live entries, a
 * source vector array, an output vector array and a list of vertex pointers; selector 3 also
 * interpolates 14 shared vectors by the progress value. For each entry it derives an offset
 * vector, builds three scaled vertices, passes them to RotAverageNclip3 (swapping two of them when
 * the result is negative), and fills the record's halfwords and bytes, scaling nine of its bytes
 * down late in the progress.
 */
#pragma warning disable CS0649 // field never assigned
#pragma warning disable CS0169 // field never used
#pragma warning disable CA1822 // member doesn't use instance data
#pragma warning disable CS0219 // variable assigned but never used

namespace Recompiled;

using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
#pragma warning disable CS0626 // extern method with a synthesized body
#pragma warning disable CS0108 // hides inherited static
public static partial class SoTN_dra
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_80104790(CpuContext c, IMemory m)
    {
        var psm = (PSMemory)m;
        // Reserves a 288-byte frame. Callee-saved registers go at SP+248..284 and are restored at
        // the end. The three arguments are parked at SP+136 (selector), +144 (scale) and +152
        // (progress) because A0–A2 are overwritten by the library calls and are read back from the
        // frame throughout.
        c.SP = c.SP - 288u;
        psm.WriteU32(c.SP + 248u, c.S0);
        c.S0 = 2148728832u;
        c.S0 = c.S0 + 31176u;
        psm.WriteU32(c.SP + 136u, c.A0);
        c.A0 = c.S0;
        psm.WriteU32(c.SP + 144u, c.A1);
        c.A1 = 2148728832u;
        c.A1 = c.A1 + 32256u;
        c.V0 = 128u;
        psm.WriteU32(c.SP + 284u, c.RA);
        psm.WriteU32(c.SP + 280u, c.FP);
        psm.WriteU32(c.SP + 276u, c.S7);
        psm.WriteU32(c.SP + 272u, c.S6);
        psm.WriteU32(c.SP + 268u, c.S5);
        psm.WriteU32(c.SP + 264u, c.S4);
        psm.WriteU32(c.SP + 260u, c.S3);
        psm.WriteU32(c.SP + 256u, c.S2);
        psm.WriteU32(c.SP + 252u, c.S1);
        psm.WriteU32(c.SP + 152u, c.A2);
        // Four bytes 128, 128, 128, 0 are laid out on the stack at SP+112.
        psm.WriteU8(c.SP + 112u, (byte)(c.V0));
        psm.WriteU8(c.SP + 113u, (byte)(c.V0));
        psm.WriteU8(c.SP + 114u, (byte)(c.V0));
        psm.WriteU8(c.SP + 115u, (byte)0);
        c.RA = 2148550644u;
        // Both RotMatrix calls read the same angle vector at base+31176. They write two matrices,
        // at +32256 and +32288; the second becomes the light matrix, and the first is reused as
        // the transform matrix for every entry.
        SoTN_main.RotMatrix(c, m);
        c.A0 = c.S0;
        c.S0 = 2148728832u;
        c.S0 = c.S0 + 32288u;
        c.A1 = c.S0;
        c.RA = 2148550664u;
        SoTN_main.RotMatrix(c, m);
        c.A0 = 2148139008u;
        c.A0 = c.A0 + 14264u;
        c.RA = 2148550680u;
        SoTN_main.SetColorMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2148550688u;
        SoTN_main.SetLightMatrix(c, m);
        c.A0 = 192u;
        c.A1 = 192u;
        c.A2 = 192u;
        c.RA = 2148550704u;
        // The back color gets 192 in each of its three channels.
        SoTN_main.SetBackColor(c, m);
        c.V1 = 2148728832u;
        c.V1 = psm.ReadU32(c.V1 + 32320u);
        c.T3 = psm.ReadU32(c.SP + 136u);
        // Multiplies the global index by 52 using shifts and adds: ((i*2+i)*4+i)*4. For example,
        // index 3 gives 156, so S1 points at the fourth 52-byte record of the array.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S1 = c.V0 + c.V1;
        // Dispatch on the selector. Selector 0 takes the table set at the fall-through below, with
        // 20 live entries. Selectors 1 and 2 take L0, with 24. Selector 3 takes L2, which also
        // runs the interpolation loop.
        c.V0 = ((int)c.T3 < 3) ? 1u : 0u;
        if (c.V0 != 0)
        {
            if ((int)c.T3 > (int)0)
            {
                c.T2 = 24u;
                goto L0;
            }
            c.T2 = 24u;
            if (c.T3 != 0)
            {
                goto L3;
            }
        }
        else
        {
            c.T2 = psm.ReadU32(c.SP + 136u);
            c.V0 = 3u;
            if (c.T2 == c.V0)
            {
                c.T2 = 24u;
                goto L2;
            }
            c.T2 = 24u;
            goto L3;
        }
        // Selector 0 sets a vertex-pointer table, an output vector array and a source vector
        // array, with only 20 of the 24 entries live.
        c.T3 = 2148139008u;
        c.T3 = c.T3 + 12816u;
        c.S3 = 2148728832u;
        c.S3 = c.S3 + 31200u;
        c.S2 = 2148728832u;
        c.S2 = c.S2 + 31904u;
        c.T2 = 20u;
        goto L1;
    L0:
        c.T3 = 2148139008u;
        c.T3 = c.T3 + 13216u;
        c.S3 = 2148728832u;
        c.S3 = c.S3 + 31520u;
        c.S2 = 2148728832u;
        c.S2 = c.S2 + 32064u;
    // SP+176 holds the cursor into the vertex-pointer table, which has three pointers (12 bytes)
    // per entry. SP+168 holds the live-entry count checked at L6.
    L1:
        psm.WriteU32(c.SP + 176u, c.T3);
        psm.WriteU32(c.SP + 168u, c.T2);
        goto L3;
    L2:
        c.T3 = 2148139008u;
        c.T3 = c.T3 + 13832u;
        c.S3 = 2148728832u;
        c.S3 = c.S3 + 31520u;
        c.S2 = 2148728832u;
        c.S2 = c.S2 + 32064u;
        // T0 is a constant multiplier used only in the multiply-high steps of the loop below.
        c.T0 = 715784192u;
        c.T0 = c.T0 | 43691u;
        c.A3 = 2148139008u;
        c.A3 = c.A3 + 13720u;
        c.A2 = 0u;
        psm.WriteU32(c.SP + 176u, c.T3);
        psm.WriteU32(c.SP + 168u, c.T2);
        psm.WriteU32(c.SP + 160u, 0u);
    L4:
        Interrupts.Poll(c, m); // loop interrupt poll
        // Each of the 14 passes pairs a start pointer from the table at A3 with a target pointer
        // from the table at +13776, indexed by the counter at SP+160. Each pass writes one 8-byte
        // vector (x, y, z, 0) to base+32368 + 8*i.
        c.V0 = 2148139008u;
        c.V0 = c.V0 + 13776u;
        c.T3 = psm.ReadU32(c.SP + 160u);
        c.V1 = psm.ReadU32(c.A3);
        c.A1 = c.T3 << 2;
        c.A1 = c.A1 + c.V0;
        c.V0 = psm.ReadU32(c.A1);
        c.A0 = (uint)(int)(short)(psm.ReadU16(c.V1));
        c.V0 = (uint)(int)(short)(psm.ReadU16(c.V0));
        c.T2 = psm.ReadU32(c.SP + 152u);
        // Computes delta = target - start and multiplies it by the progress argument. The high
        // word of that product times T0 is shifted right by 4, and the product's sign bit is
        // subtracted so negative results round toward zero. The result is added to the start
        // component, so at progress 0 the vector equals the start vector.
        c.V0 = c.V0 - c.A0;
    {
        long @__t = (long)(int)c.V0 * (long)(int)c.T2;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.V1 = (uint)(int)c.LO;
        {
        long @__t = (long)(int)c.V1 * (long)(int)c.T0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = (uint)c.HI;
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 - c.V1;
        c.A0 = c.A0 + c.V0;
        c.At = 2148728832u;
        c.At = c.At + c.A2;
        psm.WriteU16(c.At + 32368u, (ushort)c.A0);
        c.V0 = psm.ReadU32(c.A1);
        c.V1 = psm.ReadU32(c.A3);
        c.V0 = (uint)(int)(short)(psm.ReadU16(c.V0 + 2u));
        c.A0 = (uint)(int)(short)(psm.ReadU16(c.V1 + 2u));
        c.V0 = c.V0 - c.A0;
        {
        long @__t = (long)(int)c.V0 * (long)(int)c.T2;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.V1 = (uint)(int)c.LO;
        {
        long @__t = (long)(int)c.V1 * (long)(int)c.T0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = (uint)c.HI;
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 - c.V1;
        c.A0 = c.A0 + c.V0;
        c.At = 2148728832u;
        c.At = c.At + c.A2;
        psm.WriteU16(c.At + 32370u, (ushort)c.A0);
        c.V0 = psm.ReadU32(c.A1);
        c.V1 = psm.ReadU32(c.A3);
        c.V0 = (uint)(int)(short)(psm.ReadU16(c.V0 + 4u));
        c.A0 = (uint)(int)(short)(psm.ReadU16(c.V1 + 4u));
        c.V0 = c.V0 - c.A0;
        {
        long @__t = (long)(int)c.V0 * (long)(int)c.T2;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.V1 = (uint)(int)c.LO;
        {
        long @__t = (long)(int)c.V1 * (long)(int)c.T0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.T3 = c.T3 + 1u;
        c.A3 = c.A3 + 4u;
        psm.WriteU32(c.SP + 160u, c.T3);
        c.At = 2148728832u;
        c.At = c.At + c.A2;
        // The fourth halfword of every output vector is always zero.
        psm.WriteU16(c.At + 32374u, (ushort)(0u));
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = (uint)c.HI;
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 - c.V1;
        c.A0 = c.A0 + c.V0;
        c.At = 2148728832u;
        c.At = c.At + c.A2;
        psm.WriteU16(c.At + 32372u, (ushort)c.A0);
        // The loop stops after index 13, so 14 vectors are built.
        c.V0 = ((int)c.T3 < 14) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto L5;
        }
        c.A2 = c.A2 + 8u;
        goto L4;
    L5:
        c.A2 = c.A2 + 8u;
    L3:
        c.S7 = 2148139008u;
        c.S7 = c.S7 + 14120u;
        // Three 8-byte stack vectors at SP+64, +72 and +80 receive each entry's vertices. Their
        // addresses are kept at SP+208, +216 and +224 for the RotAverageNclip3 argument lists.
        c.T3 = c.SP + 64u;
        c.T2 = c.SP + 72u;
        psm.WriteU32(c.SP + 208u, c.T3);
        c.T3 = c.SP + 80u;
        // SP+160 is the entry counter. SP+232 and SP+240 are the output and source vector cursors,
        // both advanced at L7.
        psm.WriteU32(c.SP + 160u, 0u);
        psm.WriteU32(c.SP + 216u, c.T2);
        psm.WriteU32(c.SP + 224u, c.T3);
        psm.WriteU32(c.SP + 232u, c.S3);
        psm.WriteU32(c.SP + 240u, c.S2);
    L6:
        Interrupts.Poll(c, m); // loop interrupt poll
        c.T2 = psm.ReadU32(c.SP + 160u);
        c.T3 = psm.ReadU32(c.SP + 168u);
        // Entries past the live count (with selector 0, indices 20–23) only get halfword 8 at
        // offset 50. The list is still walked and the cursors still advanced up to 24 entries.
        c.V0 = ((int)c.T2 < (int)c.T3) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = 8u;
        }
        else
        {
            c.V0 = 8u;
            psm.WriteU16(c.S1 + 50u, (ushort)c.V0);
            goto L7;
        }
        c.S0 = 2148728832u;
        c.S0 = c.S0 + 32256u;
        c.A1 = 2148728832u;
        c.A1 = c.A1 + 31184u;
        c.A0 = c.S0;
        c.RA = 2148551316u;
        // Writes the translation at base+31184 into the matrix at base+32256, then loads that
        // matrix as the current rotation and translation. This is redone for every entry.
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2148551324u;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2148551332u;
        SoTN_main.SetTransMatrix(c, m);
        // Sets the defaults for the offset step. The multipliers A0 (for x and z) and V1 (for y)
        // are the progress value, and the additive offsets A1, A3 and A2 are zero.
        c.A1 = 0u;
        c.A3 = 0u;
        c.A2 = 0u;
        c.A0 = psm.ReadU32(c.SP + 152u);
        c.V1 = psm.ReadU32(c.SP + 152u);
        c.T2 = psm.ReadU32(c.SP + 136u);
        c.V0 = 2u;
        if (c.T2 != c.V0)
        {
            psm.WriteU32(c.SP + 124u, 0u);
            goto L8;
        }
        psm.WriteU32(c.SP + 124u, 0u);
        // Selector 2 uses no multiplier. Instead a push grows with index and progress: v = 4*index
        // - 92 + progress, clamped to 0..127, then shifted left by 12. For example, index 10 with
        // progress 60 gives 8, so 32768. The x and z offsets take the sign of the source vector's
        // x and z, and y gets -4 times the value (-131072).
        c.T3 = psm.ReadU32(c.SP + 160u);
        c.V1 = c.T3 << 2;
        c.T2 = psm.ReadU32(c.SP + 152u);
        c.V1 = c.V1 - 92u;
        c.V1 = c.V1 + c.T2;
        if ((int)c.V1 >= (int)0)
        {
            goto L9;
        }
        c.V1 = 0u;
    L9:
        c.V0 = ((int)c.V1 < (int)128) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A2 = c.V1 << 12;
        }
        else
        {
            c.A2 = c.V1 << 12;
            c.V1 = 127u;
            c.A2 = c.V1 << 12;
        }
        c.A1 = c.A2;
        c.T3 = psm.ReadU32(c.SP + 240u);
        c.V1 = 0u - c.A2;
        c.V0 = (uint)(int)(short)(psm.ReadU16(c.T3));
        if ((int)c.V0 >= (int)0)
        {
            c.A3 = c.V1 << 2;
        }
        else
        {
            c.A3 = c.V1 << 2;
            c.A1 = c.V1;
        }
        c.T2 = psm.ReadU32(c.SP + 240u);
        c.V0 = (uint)(int)(short)(psm.ReadU16(c.T2 + 4u));
        if ((int)c.V0 >= (int)0)
        {
            c.A0 = 0u;
        }
        else
        {
            c.A0 = 0u;
            c.A2 = c.V1;
        }
        c.V1 = 0u;
    L8:
        c.T3 = psm.ReadU32(c.SP + 136u);
        c.V0 = 3u;
        if (c.T3 != c.V0)
        {
            c.S0 = 0u;
            goto L10;
        }
        c.S0 = 0u;
        c.A0 = 0u;
        c.V1 = 0u;
    L10:
        c.T2 = psm.ReadU32(c.SP + 240u);
        c.V0 = (uint)(int)(short)(psm.ReadU16(c.T2));
    {
        long @__t = (long)(int)c.V0 * (long)(int)c.A0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.T3 = psm.ReadU32(c.SP + 232u);
        c.V0 = (uint)c.LO;
        c.V0 = c.V0 + c.A1;
        psm.WriteU32(c.T3, c.V0);
        c.V0 = (uint)(int)(short)(psm.ReadU16(c.T2 + 2u));
    {
        long @__t = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.V0 = (uint)c.LO;
        c.V0 = c.V0 + c.A3;
        psm.WriteU32(c.T3 + 4u, c.V0);
        c.V0 = (uint)(int)(short)(psm.ReadU16(c.T2 + 4u));
    {
        long @__t = (long)(int)c.V0 * (long)(int)c.A0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.S3 = psm.ReadU32(c.SP + 232u);
        c.S2 = psm.ReadU32(c.SP + 176u);
        c.V0 = (uint)c.LO;
        c.V0 = c.V0 + c.A2;
        psm.WriteU32(c.T3 + 8u, c.V0);
    L11:
        Interrupts.Poll(c, m); // loop interrupt poll
        // For each of the entry's three vertex pointers, each component is short*scale >> 8 plus
        // the matching output word >> 12. For example, 100 with scale 256, plus 40960, gives 100 +
        // 10 = 110. The truncated short goes to the stack vertex, and the sign-extended value goes
        // to the word vector at SP+40.
        c.V0 = psm.ReadU32(c.S2);
        c.T2 = psm.ReadU32(c.SP + 144u);
        c.V0 = (uint)(int)(short)(psm.ReadU16(c.V0));
    {
        long @__t = (long)(int)c.V0 * (long)(int)c.T2;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.A1 = c.S0 << 3;
        c.T3 = psm.ReadU32(c.SP + 208u);
        c.V1 = psm.ReadU32(c.S3);
        c.A2 = c.T3 + c.A1;
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = (uint)c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 + c.V1;
        psm.WriteU16(c.A2, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        psm.WriteU32(c.SP + 40u, c.V0);
        c.V0 = psm.ReadU32(c.S2);
        c.V0 = (uint)(int)(short)(psm.ReadU16(c.V0 + 2u));
    {
        long @__t = (long)(int)c.V0 * (long)(int)c.T2;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.V1 = psm.ReadU32(c.S3 + 4u);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = (uint)c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 + c.V1;
        psm.WriteU16(c.A2 + 2u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        psm.WriteU32(c.SP + 44u, c.V0);
        c.V0 = psm.ReadU32(c.S2);
        c.V0 = (uint)(int)(short)(psm.ReadU16(c.V0 + 4u));
    {
        long @__t = (long)(int)c.V0 * (long)(int)c.T2;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
        c.A0 = c.SP + 40u;
        c.S0 = c.S0 + 1u;
        c.V1 = psm.ReadU32(c.S3 + 8u);
        c.S2 = c.S2 + 4u;
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = c.SP + 88u;
        c.A1 = c.V0 + c.A1;
        c.V0 = (uint)c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 + c.V1;
        psm.WriteU16(c.A2 + 4u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        psm.WriteU32(c.SP + 48u, c.V0);
        c.RA = 2148551812u;
        // VectorNormalS normalizes the word vector at SP+40 into the short vector at SP+88 + 8*i.
        SoTN_main.VectorNormalS(c, m);
        c.V0 = ((int)c.S0 < 3) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto L12;
        }
        c.S5 = c.S1 + 8u;
        goto L11;
    L12:
        c.S5 = c.S1 + 8u;
        // RotAverageNclip3 takes the three stack vertices and writes into the record at offsets 8,
        // 20 and 32. Its extra outputs go to SP+120, +124 and +128, passed on the stack. Its
        // return value is kept in FP.
        c.A3 = c.S5;
        c.S6 = c.S1 + 20u;
        c.S3 = c.S1 + 32u;
        c.S4 = c.SP + 120u;
        c.S2 = c.SP + 124u;
        c.A0 = psm.ReadU32(c.SP + 208u);
        c.A1 = psm.ReadU32(c.SP + 216u);
        c.A2 = psm.ReadU32(c.SP + 224u);
        c.S0 = c.SP + 128u;
        psm.WriteU32(c.SP + 16u, c.S6);
        psm.WriteU32(c.SP + 20u, c.S3);
        psm.WriteU32(c.SP + 24u, c.S4);
        psm.WriteU32(c.SP + 28u, c.S2);
        psm.WriteU32(c.SP + 32u, c.S0);
        c.RA = 2148551884u;
        SoTN_main.RotAverageNclip3(c, m);
        c.FP = c.V0;
        // A negative result repeats the call with the second and third vertices, and their output
        // slots, swapped. FP keeps the first result, so the later sign tests still see that the
        // entry was swapped.
        if ((int)c.FP >= (int)0)
        {
            c.A3 = c.S5;
            goto L13;
        }
        c.A3 = c.S5;
        c.A0 = psm.ReadU32(c.SP + 208u);
        c.A1 = psm.ReadU32(c.SP + 224u);
        c.A2 = psm.ReadU32(c.SP + 216u);
        psm.WriteU32(c.SP + 16u, c.S3);
        psm.WriteU32(c.SP + 20u, c.S6);
        psm.WriteU32(c.SP + 24u, c.S4);
        psm.WriteU32(c.SP + 28u, c.S2);
        psm.WriteU32(c.SP + 32u, c.S0);
        c.RA = 2148551932u;
        SoTN_main.RotAverageNclip3(c, m);
    L13:
        c.A0 = c.S1;
        c.RA = 2148551940u;
        func_801072DC(c, m);
        // Byte 5 is written at offset 7 of the record.
        c.V0 = 5u;
        psm.WriteU8(c.S1 + 7u, (byte)(c.V0));
        c.V0 = psm.ReadU32(c.SP + 124u);
        // Only entries whose value at SP+124 is below 240 get their remaining fields set; the
        // others go straight to L7.
        c.V0 = ((int)c.V0 < (int)240) ? 1u : 0u;
        if (c.V0 != 0)
        {
            // Offset 38 gets a global halfword plus 4 when FP is non-negative, or minus 4 when it
            // is negative.
            if ((int)c.FP >= (int)0)
            {
                c.V0 = 2148073472u;
                c.V0 = psm.ReadU16(c.V0 + 29704u);
                c.V0 = c.V0 + 4u;
            }
            else
            {
                c.V0 = 2148073472u;
                c.V0 = psm.ReadU16(c.V0 + 29704u);
                c.V0 = c.V0 - 4u;
            }
            psm.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V1 = 2148728832u;
            c.V1 = psm.ReadU32(c.V1 + 32332u);
            c.V0 = 4u;
            psm.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.V0 = 6u;
            // L16 is taken only when the global at +32332 equals 6 or the word at +32480 is
            // non-zero. Even then it applies only to selectors 1 and 2, or to selector 3 with
            // progress of at least 64; every other case takes L15.
            if (c.V1 != c.V0)
            {
                c.V0 = 2148728832u;
                c.V0 = psm.ReadU32(c.V0 + 32480u);
                if (c.V0 == 0)
                {
                    goto L15;
                }
            }
            c.T2 = psm.ReadU32(c.SP + 136u);
            c.V0 = c.T2 - 1u;
            // An unsigned compare of selector - 1 against 2 matches exactly selectors 1 and 2.
            c.V0 = ((uint)(c.V0) < 2u) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L16;
            }
            c.V0 = 3u;
            if (c.T2 != c.V0)
            {
                goto L15;
            }
            c.T3 = psm.ReadU32(c.SP + 152u);
            c.V0 = ((int)c.T3 < (int)64) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L15;
            }
        L16:
            c.V0 = 2148728832u;
            c.V0 = psm.ReadU32(c.V0 + 32480u);
            // Offset 14 is set to 2*global + 496. Six table bytes, each plus 128, fill offsets 12,
            // 13, 24, 25, 36 and 37.
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 496u;
            psm.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = psm.ReadU8(c.S7);
            c.S7 = c.S7 + 1u;
            c.V0 = c.V0 + 128u;
            psm.WriteU8(c.S1 + 12u, (byte)(c.V0));
            c.V0 = psm.ReadU8(c.S7);
            c.S7 = c.S7 + 1u;
            c.V0 = c.V0 + 128u;
            psm.WriteU8(c.S1 + 13u, (byte)(c.V0));
            c.V0 = psm.ReadU8(c.S7);
            c.S7 = c.S7 + 1u;
            c.V0 = c.V0 + 128u;
            psm.WriteU8(c.S1 + 24u, (byte)(c.V0));
            c.V0 = psm.ReadU8(c.S7);
            c.S7 = c.S7 + 1u;
            c.V0 = c.V0 + 128u;
            psm.WriteU8(c.S1 + 25u, (byte)(c.V0));
            c.V0 = psm.ReadU8(c.S7);
            c.S7 = c.S7 + 1u;
            c.V0 = c.V0 + 128u;
            psm.WriteU8(c.S1 + 36u, (byte)(c.V0));
            c.V0 = psm.ReadU8(c.S7);
            c.S7 = c.S7 + 1u;
            c.V0 = c.V0 + 128u;
            // For an entry whose FP is negative, these six bytes are then replaced by fixed
            // values.
            if ((int)c.FP >= (int)0)
            {
                psm.WriteU8(c.S1 + 37u, (byte)(c.V0));
                goto L17;
            }
            psm.WriteU8(c.S1 + 37u, (byte)(c.V0));
            c.V1 = 209u;
            c.V0 = 241u;
            psm.WriteU8(c.S1 + 13u, (byte)(c.V0));
            c.V0 = 222u;
            psm.WriteU8(c.S1 + 24u, (byte)(c.V0));
            c.V0 = 254u;
            psm.WriteU8(c.S1 + 12u, (byte)(c.V1));
            psm.WriteU8(c.S1 + 25u, (byte)(c.V0));
            psm.WriteU8(c.S1 + 36u, (byte)(c.V1));
            psm.WriteU8(c.S1 + 37u, (byte)(c.V0));
            goto L17;
        L15:
            c.A0 = 2148728832u;
            // L15 writes fixed bytes to the same six offsets and sets offset 14 to the global's
            // low halfword plus 497.
            c.A0 = psm.ReadU16(c.A0 + 32480u);
            c.V0 = 219u;
            psm.WriteU8(c.S1 + 12u, (byte)(c.V0));
            c.V0 = 168u;
            psm.WriteU8(c.S1 + 13u, (byte)(c.V0));
            c.V0 = 188u;
            c.V1 = 222u;
            psm.WriteU8(c.S1 + 24u, (byte)(c.V0));
            c.V0 = 250u;
            psm.WriteU8(c.S1 + 25u, (byte)(c.V1));
            psm.WriteU8(c.S1 + 36u, (byte)(c.V0));
            psm.WriteU8(c.S1 + 37u, (byte)(c.V1));
            c.A0 = c.A0 + 497u;
            psm.WriteU16(c.S1 + 14u, (ushort)c.A0);
        L17:
            c.T2 = psm.ReadU32(c.SP + 136u);
            c.V0 = 3u;
            if (c.T2 != 0)
            {
                goto L18;
            }
            c.T3 = psm.ReadU32(c.SP + 152u);
            c.V0 = ((int)c.T3 < (int)16) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 3u;
                goto L18;
            }
            c.V0 = psm.ReadU16(c.S1 + 38u);
            c.V0 = c.V0 - 16u;
            psm.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.T2 = psm.ReadU32(c.SP + 136u);
            c.V0 = 3u;
        L18:
            if (c.T2 != c.V0)
            {
                c.V0 = 2u;
                goto L19;
            }
            c.T3 = psm.ReadU32(c.SP + 152u);
            c.V0 = ((int)c.T3 < (int)48) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 4u;
                goto L20;
            }
            c.V0 = psm.ReadU16(c.S1 + 38u);
            c.V0 = c.V0 - 16u;
            psm.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 4u;
        L20:
            psm.WriteU16(c.S1 + 50u, (ushort)c.V0);
            goto L7;
        L19:
            c.T2 = psm.ReadU32(c.SP + 136u);
            if (c.T2 == c.V0)
            {
                goto L7;
            }
            c.T3 = psm.ReadU32(c.SP + 152u);
            c.V0 = ((int)c.T3 < (int)64) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 127u;
                goto L7;
            }
            c.V0 = 127u;
            c.V1 = psm.ReadU8(c.S1 + 4u);
            c.S0 = c.V0 - c.T3;
        {
        long @__t = (long)(int)c.V1 * (long)(int)c.S0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
            c.V1 = (uint)(int)c.LO;
            c.V0 = psm.ReadU8(c.S1 + 5u);
        {
        long @__t = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
            c.T0 = (uint)(int)c.LO;
            c.V0 = psm.ReadU8(c.S1 + 6u);
        {
        long @__t = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
            c.T1 = (uint)(int)c.LO;
            c.V0 = psm.ReadU8(c.S1 + 16u);
        {
        long @__t = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
            c.A3 = (uint)(int)c.LO;
            c.V0 = psm.ReadU8(c.S1 + 17u);
        {
        long @__t = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
            c.A2 = (uint)(int)c.LO;
            c.V0 = psm.ReadU8(c.S1 + 18u);
        {
        long @__t = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
            c.A1 = (uint)(int)c.LO;
            c.V0 = psm.ReadU8(c.S1 + 28u);
        {
        long @__t = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
            c.A0 = (uint)(int)c.LO;
            c.V0 = psm.ReadU8(c.S1 + 29u);
        {
        long @__t = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
            // Every byte is read before any of them is stored, so each is scaled from its value on
            // entry to this block.
            c.V1 = (uint)((int)c.V1 >> 6);
            psm.WriteU8(c.S1 + 4u, (byte)(c.V1));
            c.T0 = (uint)((int)c.T0 >> 6);
            psm.WriteU8(c.S1 + 5u, (byte)(c.T0));
            c.V0 = 53u;
            psm.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.V1 = (uint)(int)c.LO;
            c.V0 = psm.ReadU8(c.S1 + 30u);
            c.T1 = (uint)((int)c.T1 >> 6);
        {
        long @__t = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)@__t;
        c.HI = (uint)(@__t >> 32);
    }
            psm.WriteU8(c.S1 + 6u, (byte)(c.T1));
            c.A3 = (uint)((int)c.A3 >> 6);
            psm.WriteU8(c.S1 + 16u, (byte)(c.A3));
            c.A2 = (uint)((int)c.A2 >> 6);
            psm.WriteU8(c.S1 + 17u, (byte)(c.A2));
            c.A1 = (uint)((int)c.A1 >> 6);
            psm.WriteU8(c.S1 + 18u, (byte)(c.A1));
            c.A0 = (uint)((int)c.A0 >> 6);
            psm.WriteU8(c.S1 + 28u, (byte)(c.A0));
            c.V1 = (uint)((int)c.V1 >> 6);
            psm.WriteU8(c.S1 + 29u, (byte)(c.V1));
            c.V0 = (uint)c.LO;
            c.V0 = (uint)((int)c.V0 >> 6);
            psm.WriteU8(c.S1 + 30u, (byte)(c.V0));
        }
    L7:
        c.T2 = psm.ReadU32(c.SP + 232u);
        c.T3 = psm.ReadU32(c.SP + 240u);
        c.T2 = c.T2 + 16u;
        psm.WriteU32(c.SP + 232u, c.T2);
        c.T2 = psm.ReadU32(c.SP + 160u);
        c.T3 = c.T3 + 8u;
        psm.WriteU32(c.SP + 240u, c.T3);
        c.T3 = psm.ReadU32(c.SP + 176u);
        c.T2 = c.T2 + 1u;
        c.T3 = c.T3 + 12u;
        psm.WriteU32(c.SP + 160u, c.T2);
        c.S1 = psm.ReadU32(c.S1);
        c.V0 = ((int)c.T2 < (int)24) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto L21;
        }
        psm.WriteU32(c.SP + 176u, c.T3);
        goto L6;
    L21:
        psm.WriteU32(c.SP + 176u, c.T3);
        // Restores the callee-saved registers and releases the 288-byte frame.
        c.RA = psm.ReadU32(c.SP + 284u);
        c.FP = psm.ReadU32(c.SP + 280u);
        c.S7 = psm.ReadU32(c.SP + 276u);
        c.S6 = psm.ReadU32(c.SP + 272u);
        c.S5 = psm.ReadU32(c.SP + 268u);
        c.S4 = psm.ReadU32(c.SP + 264u);
        c.S3 = psm.ReadU32(c.SP + 260u);
        c.S2 = psm.ReadU32(c.SP + 256u);
        c.S1 = psm.ReadU32(c.SP + 252u);
        c.S0 = psm.ReadU32(c.SP + 248u);
        c.SP = c.SP + 288u;
    }
}
