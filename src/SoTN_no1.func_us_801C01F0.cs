/*
 * Three per-frame update routines for entity records. Each takes a record address in A0, keeps it
 * in a saved register, and branches on the 16-bit step counter at offset 44. They use an emulated
 * stack frame, and each loads RA with a return address before calling a helper. The first routine
 * builds a polygon for its record, adds 8192 to the word at +12 on every update, and tests for a
 * hit through a function pointer; on a hit it negates and halves that word, and it may spawn a
 * child before destroying itself. The second spawns child entities according to step, frame and a
 * global counter, then writes two runs of 16-bit values into a buffer reached through a global
 * pointer. The third copies a 6 by 4 block of 16-bit values into that same buffer once and then
 * parks at step 3.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_no1
{
    /// <summary>
    /// Step 0 sets the record up, step 1 claims a polygon slot and fills it, and step 2 runs every
    /// frame until the hit test ends the record. Any other step value only unwinds the 72-byte
    /// frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C01F0(CpuContext c, IMemory m)
    {
        PSMemory a = ((PSMemory)m);
        // S0, S1 and RA are saved in the frame and restored at label_L5, which every path reaches.
        // The words from SP+16 up serve as the result buffer for the second function-pointer call.
        c.SP = (uint)(c.SP -72);
        a.WriteU32((uint)(c.SP + (int)((uint)56)), c.S0);
        c.S0 = c.A0;
        a.WriteU32((uint)(c.SP + (int)((uint)64)), c.RA);
        a.WriteU32((uint)(c.SP + (int)((uint)60)), c.S1);
        // The step counter is a 16-bit value read without sign extension, so it can never be
        // negative. Only 0, 1 and 2 do work here.
        c.V1 = a.ReadU16((uint)(c.S0 + (int)((uint)44)));
        c.V0 = ((uint)1);
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < (int)2 ? 1U : 0U;
        }
        else
        {
            // Step 1 was taken by the equality test above, so the "less than 2 and non-zero" exit
            // can never fire. Step 0 falls through to the setup block, and steps 3 and up leave at
            // once.
            c.V0 = (int)c.V1 < (int)2 ? 1U : 0U;
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto label_L5;
                }
            }
            else
            {
                c.V0 = ((uint)2);
                if (c.V1 != c.V0)
                {
                    goto label_L5;
                }
                goto label_L2;
            }
            // Step 0 calls InitializeEntity_no1 with a fixed table address, then writes 8 to +84,
            // 0 to +86 and 32772 to +22. The step counter is not advanced here.
            c.A0 = ((uint)2149056512);
            c.A0 = (uint)(c.A0 + (int)((uint)2384));
            c.RA = ((uint)2149319248);
            InitializeEntity_no1(c, m);
            c.V0 = ((uint)8);
            a.WriteU16((uint)(c.S0 + (int)((uint)84)), (ushort)c.V0);
            c.V0 = ((uint)32772);
            a.WriteU16((uint)(c.S0 + (int)((uint)86)), ((ushort)(0)));
            a.WriteU16((uint)(c.S0 + (int)((uint)22)), (ushort)c.V0);
            goto label_L5;
        }
        // The function pointer is read from a global word and called with A0 = 4 and A1 = 2. Its
        // 16-bit result is a slot index, or -1 when none is free.
        c.A0 = ((uint)4);
        c.V0 = ((uint)2147745792);
        c.V0 = a.ReadU32((uint)(c.V0 - (int)((uint)14408)));
        c.A1 = ((uint)2);
        c.RA = ((uint)2149319296);
        Dispatcher.Call(c, m, c.V0);
        // The shift pair sign-extends the low 16 bits. A result of 0xFFFF therefore becomes -1,
        // which matches the test and sends the record straight to DestroyEntity_no1.
        c.V0 = c.V0 << (int)((uint)16);
        c.A1 = (uint)((int)c.V0 >> (int)((uint)16));
        c.V0 = ((uint)4294967295);
        if (c.A1 == c.V0)
        {
            c.V0 = c.A1 << (int)((uint)1);
            goto label_L4;
        }
        // The shifts and adds give 52 × index, the stride of a 52-byte slot array. For index 3:
        // 3×2=6, +3=9, ×4=36, +3=39, ×4=156 bytes past the array base.
        c.V0 = c.A1 << (int)((uint)1);
        c.V0 = (uint)(c.V0 + c.A1);
        c.V0 = c.V0 << (int)((uint)2);
        c.V0 = (uint)(c.V0 + c.A1);
        c.V0 = c.V0 << (int)((uint)2);
        c.V1 = ((uint)2148007936);
        c.V1 = (uint)(c.V1 + (int)((uint)28652));
        c.S1 = (uint)(c.V0 + c.V1);
        c.A0 = c.S1;
        // The slot index is stored at +100 and the slot address at +124, for step 2 to use. Bit
        // 0x800000 is OR-ed into the flag word at +52 without clearing other bits.
        c.V0 = a.ReadU32((uint)(c.S0 + (int)((uint)52)));
        c.V1 = ((uint)8388608);
        a.WriteU32((uint)(c.S0 + (int)((uint)100)), c.A1);
        a.WriteU32((uint)(c.S0 + (int)((uint)124)), c.S1);
        c.V0 = c.V0 | c.V1;
        a.WriteU32((uint)(c.S0 + (int)((uint)52)), c.V0);
        c.RA = ((uint)2149319376);
        // UnkPolyFunc2_no1 receives the slot address in A0. The stores that follow fill fixed
        // offsets of the slot. Bytes 12 and 24 are written and then read back, so the copies at 36
        // and 48 get the same 112 and 120.
        UnkPolyFunc2_no1(c, m);
        c.V0 = 14;
        c.A1 = 2;
        a.WriteU16((uint)(c.S1 + (int)((uint)26)), (ushort)c.V0);
        c.V0 = 112;
        a.WriteU8((uint)(c.S1 + (int)((uint)12)), (byte)c.V0);
        c.V1 = a.ReadU8((uint)(c.S1 + (int)((uint)12)));
        c.V0 = 120;
        a.WriteU8((uint)(c.S1 + (int)((uint)24)), (byte)c.V0);
        c.A0 = a.ReadU8((uint)(c.S1 + (int)((uint)24)));
        c.V0 = 246;
        a.WriteU8((uint)(c.S1 + (int)((uint)13)), (byte)c.V0);
        a.WriteU8((uint)(c.S1 + (int)((uint)25)), (byte)c.V0);
        c.V0 = 253;
        a.WriteU16((uint)(c.S1 + (int)((uint)14)), (ushort)c.A1);
        a.WriteU8((uint)(c.S1 + (int)((uint)37)), (byte)c.V0);
        a.WriteU8((uint)(c.S1 + (int)((uint)49)), (byte)c.V0);
        a.WriteU8((uint)(c.S1 + (int)((uint)36)), (byte)c.V1);
        a.WriteU8((uint)(c.S1 + (int)((uint)48)), (byte)c.A0);
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)36)));
        // The word at slot+0 is itself an address. Offsets 20 and 10 of the structure it points to
        // receive the record's halfwords at +2 and +6, and step 2 repeats this copy every frame.
        c.V1 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
        a.WriteU16((uint)(c.S1 + (int)((uint)50)), (ushort)c.A1);
        a.WriteU16((uint)(c.S1 + (int)((uint)38)), (ushort)c.V0);
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)2)));
        a.WriteU16((uint)(c.V1 + (int)((uint)20)), (ushort)c.V0);
        c.V1 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)6)));
        a.WriteU16((uint)(c.V1 + (int)((uint)10)), (ushort)c.V0);
        // The value for +28 comes from the parameter at +48. If it is non-zero, it indexes a
        // halfword table (stride 2); if it is zero, the value is 4. The value is then copied to
        // +30.
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)48)));
        if (c.V0 != 0)
        {
            c.V0 = c.V0 << (int)((uint)1);
        }
        else
        {
            c.V0 = c.V0 << (int)((uint)1);
            c.V1 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
            c.V0 = ((uint)4);
            goto label_L0;
        }
        c.V1 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
        c.At = ((uint)2149056512);
        c.At = (uint)(c.At + c.V0);
        c.V0 = a.ReadU16((uint)(c.At + (int)((uint)6504)));

        label_L0:;
        a.WriteU16((uint)(c.V1 + (int)((uint)28)), (ushort)c.V0);
        c.V1 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
        c.V0 = a.ReadU16((uint)(c.V1 + (int)((uint)28)));
        a.WriteU16((uint)(c.V1 + (int)((uint)30)), (ushort)c.V0);
        c.V1 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
        c.V0 = ((uint)128);
        a.WriteU8((uint)(c.V1 + (int)((uint)42)), (byte)c.V0);
        // With a non-zero parameter, +8 and +12 are loaded from a table of word pairs with an
        // 8-byte stride. For parameter 2, that is the words at 6472+16 and 6476+16 past the table
        // base. With parameter 0, both are cleared.
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)48)));
        if (c.V0 != 0)
        {
            c.V0 = c.V0 << (int)((uint)3);
        }
        else
        {
            c.V0 = c.V0 << (int)((uint)3);
            a.WriteU32((uint)(c.S0 + (int)((uint)8)), ((uint)0));
            a.WriteU32((uint)(c.S0 + (int)((uint)12)), ((uint)0));
            goto label_L1;
        }
        c.At = ((uint)2149056512);
        c.At = (uint)(c.At + c.V0);
        c.V1 = a.ReadU32((uint)(c.At + (int)((uint)6472)));
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)48)));
        c.V0 = c.V0 << (int)((uint)3);
        a.WriteU32((uint)(c.S0 + (int)((uint)8)), c.V1);
        c.At = ((uint)2149056512);
        c.At = (uint)(c.At + c.V0);
        c.V0 = a.ReadU32((uint)(c.At + (int)((uint)6476)));
        a.WriteU32((uint)(c.S0 + (int)((uint)12)), c.V0);

        label_L1:;
        // Advancing from 1 to 2 makes the next update take the label_L2 path.
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)44)));
        c.V0 = (uint)(c.V0 + (int)((uint)1));
        a.WriteU16((uint)(c.S0 + (int)((uint)44)), (ushort)c.V0);
        goto label_L5;

        label_L2:;
        // Only records with a non-zero parameter animate. When AnimateEntity_no1 returns 0, +86 is
        // cleared.
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)48)));
        if (c.V0 != 0)
        {
            c.A0 = ((uint)2149056512);
            c.A0 = (uint)(c.A0 + (int)((uint)6520));
            c.A1 = c.S0;
            c.RA = ((uint)2149319704);
            AnimateEntity_no1(c, m);
            if (c.V0 == 0)
            {
                a.WriteU16((uint)(c.S0 + (int)((uint)86)), ((ushort)(0)));
            }
        }
        c.RA = ((uint)2149319724);
        MoveEntity_no1(c, m);
        // The slot address saved in step 1 is reloaded from +124, because S1 is not kept across
        // updates.
        c.S1 = a.ReadU32((uint)(c.S0 + (int)((uint)124)));
        c.V0 = a.ReadU32((uint)(c.S0 + (int)((uint)12)));
        c.V1 = a.ReadU16((uint)(c.S0 + (int)((uint)48)));
        // The word at +12 grows by 8192 each frame before it is tested. The polygon's +26 halfword
        // shrinks by 512 when the parameter is 0, or by a per-parameter table entry otherwise.
        c.V0 = (uint)(c.V0 + (int)((uint)8192));
        if (c.V1 != 0)
        {
            a.WriteU32((uint)(c.S0 + (int)((uint)12)), c.V0);
        }
        else
        {
            a.WriteU32((uint)(c.S0 + (int)((uint)12)), c.V0);
            c.V1 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
            c.V0 = a.ReadU16((uint)(c.V1 + (int)((uint)26)));
            c.V0 = (uint)(c.V0 - (int)((uint)512));
            a.WriteU16((uint)(c.V1 + (int)((uint)26)), (ushort)c.V0);
            goto label_L3;
        }
        c.V1 = c.V1 << (int)((uint)1);
        c.A0 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
        c.At = ((uint)2149056512);
        c.At = (uint)(c.At + c.V1);
        c.V1 = a.ReadU16((uint)(c.At + (int)((uint)6512)));
        c.V0 = a.ReadU16((uint)(c.A0 + (int)((uint)26)));
        c.V0 = (uint)(c.V0 - c.V1);
        a.WriteU16((uint)(c.A0 + (int)((uint)26)), (ushort)c.V0);

        label_L3:;
        // The record's +2 and +6 are copied into the polygon again before UnkPrimHelper_no1 is
        // called with the slot address.
        c.V1 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)2)));
        a.WriteU16((uint)(c.V1 + (int)((uint)20)), (ushort)c.V0);
        c.V1 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)6)));
        c.A0 = c.S1;
        a.WriteU16((uint)(c.V1 + (int)((uint)10)), (ushort)c.V0);
        c.RA = ((uint)2149319848);
        UnkPrimHelper_no1(c, m);
        // While +12 is negative there is no hit test; the routine just returns.
        c.V0 = a.ReadU32((uint)(c.S0 + (int)((uint)12)));
        if ((int)c.V0 < (int)0)
        {
            c.A2 = (uint)(c.SP + (int)((uint)16));
            goto label_L5;
        }
        c.A2 = (uint)(c.SP + (int)((uint)16));
        c.A3 = ((uint)0);
        // A0 is +2, sign-extended. A1 is +6 minus 2 plus half of the signed +28, truncated to 16
        // bits. Adding the sign bit before the arithmetic shift rounds the halving toward zero: -7
        // gives (-7+1)>>1 = -3, and 7 gives 3.
        c.A0 = (uint)(uint)(short)(a.ReadU16((uint)(c.S0 + (int)((uint)2))));
        c.V0 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
        c.A1 = a.ReadU16((uint)(c.S0 + (int)((uint)6)));
        c.V1 = a.ReadU16((uint)(c.V0 + (int)((uint)28)));
        c.A1 = (uint)(c.A1 - (int)((uint)2));
        c.V1 = c.V1 << (int)((uint)16);
        c.V0 = (uint)((int)c.V1 >> (int)((uint)16));
        c.V1 = (uint)(int)c.V1 >> (int)((uint)31);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> (int)((uint)1));
        c.A1 = (uint)(c.A1 + c.V0);
        c.A1 = c.A1 << (int)((uint)16);
        c.V0 = ((uint)2147745792);
        c.V0 = a.ReadU32((uint)(c.V0 - (int)((uint)14404)));
        c.A1 = (uint)((int)c.A1 >> (int)((uint)16));
        c.RA = ((uint)2149319936);
        Dispatcher.Call(c, m, c.V0);
        // The call fills the frame buffer at SP+16. Only bit 0 of its first word is tested; when
        // that bit is clear the record returns unchanged.
        c.V0 = a.ReadU32((uint)(c.SP + (int)((uint)16)));
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            goto label_L5;
        }
        // On a hit, the halfword at SP+40 (offset 24 of the buffer) is added to +6.
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)6)));
        c.V1 = a.ReadU16((uint)(c.SP + (int)((uint)40)));
        c.V0 = (uint)(c.V0 + c.V1);
        c.V1 = a.ReadU32((uint)(c.S0 + (int)((uint)8)));
        a.WriteU16((uint)(c.S0 + (int)((uint)6)), (ushort)c.V0);
        // +8 loses 4096 only while it is greater than -65536 as a signed value. At -65536 or
        // below, the difference is computed but not stored.
        c.V0 = ((uint)4294901760);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.V1 - (int)((uint)4096));
        }
        else
        {
            c.V0 = (uint)(c.V1 - (int)((uint)4096));
            a.WriteU32((uint)(c.S0 + (int)((uint)8)), c.V0);
        }
        // +12 is negated and halved toward zero. For example, 40000 becomes -20000, which is below
        // -16383, so the record keeps running. 20000 becomes -10000, which falls through to the
        // spawn check and then to destruction.
        c.V0 = a.ReadU32((uint)(c.S0 + (int)((uint)12)));
        c.V0 = (uint)(0 - c.V0);
        c.V1 = (uint)(int)c.V0 >> (int)((uint)31);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> (int)((uint)1));
        a.WriteU32((uint)(c.S0 + (int)((uint)12)), c.V0);
        c.V0 = (int)c.V0 < (int)-16383 ? 1U : 0U;
        if (c.V0 != 0)
        {
            goto label_L5;
        }
        // A child is spawned only when the polygon's signed +28 is 7 or more.
        // CreateEntityFromEntity_no1 gets 6, this record and the new one, and the child's +48 is
        // set to 16. AllocEntity_no1 returning 0 skips the creation, and in every case the record
        // is then destroyed.
        c.V0 = a.ReadU32((uint)(c.S1 + (int)((uint)0)));
        c.V0 = (uint)(uint)(short)(a.ReadU16((uint)(c.V0 + (int)((uint)28))));
        c.V0 = (int)c.V0 < (int)7 ? 1U : 0U;
        if (c.V0 == 0)
        {
            c.A0 = ((uint)2147942400);
            c.A0 = (uint)(c.A0 + (int)((uint)25304));
            c.A1 = ((uint)2148007936);
            c.A1 = (uint)(c.A1 - (int)((uint)4136));
            c.RA = ((uint)2149320092);
            AllocEntity_no1(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = ((uint)6);
            }
            else
            {
                c.A0 = ((uint)6);
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = ((uint)2149320116);
                CreateEntityFromEntity_no1(c, m);
                c.V0 = ((uint)16);
                a.WriteU16((uint)(c.S1 + (int)((uint)48)), (ushort)c.V0);
            }
        }

        // label_L4 is also reached when no slot index was available in step 1.
        label_L4:;
        c.A0 = c.S0;
        c.RA = ((uint)2149320132);
        DestroyEntity_no1(c, m);

        label_L5:;
        // The register restores must match the stores made at the start, at SP+56, +60 and +64.
        c.RA = a.ReadU32((uint)(c.SP + (int)((uint)64)));
        c.S1 = a.ReadU32((uint)(c.SP + (int)((uint)60)));
        c.S0 = a.ReadU32((uint)(c.SP + (int)((uint)56)));
        c.SP = (uint)(c.SP + (int)((uint)72));
    }

    /// <summary>
    /// S2 carries a count of 0 to 255 from the step logic into the second fill loop at the end. A2
    /// is the starting index for both loops. S3 and S4 hold the two fixed arguments given to
    /// AllocEntity_no1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C05DC(CpuContext c, IMemory m)
    {
        PSMemory a = ((PSMemory)m);
        c.SP = (uint)(c.SP -48);
        a.WriteU32((uint)(c.SP + (int)((uint)28)), c.S1);
        c.S1 = c.A0;
        a.WriteU32((uint)(c.SP + (int)((uint)32)), c.S2);
        a.WriteU32((uint)(c.SP + (int)((uint)44)), c.RA);
        a.WriteU32((uint)(c.SP + (int)((uint)40)), c.S4);
        a.WriteU32((uint)(c.SP + (int)((uint)36)), c.S3);
        a.WriteU32((uint)(c.SP + (int)((uint)24)), c.S0);
        // Steps 0 to 3 each have a path. Any other value skips to label_L5 with S2 = 0, so only
        // the four-entry fill runs.
        c.V1 = a.ReadU16((uint)(c.S1 + (int)((uint)44)));
        c.V0 = ((uint)1);
        if (c.V1 == c.V0)
        {
            c.S2 = ((uint)0);
        }
        else
        {
            c.S2 = ((uint)0);
            c.V0 = (int)c.V1 < (int)2 ? 1U : 0U;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.A2 = ((uint)111);
                    goto label_L0;
                }
                c.A2 = ((uint)111);
                goto label_L5;
            }
            c.V0 = ((uint)2);
            if (c.V1 == c.V0)
            {
                c.V0 = ((uint)3);
                goto label_L1;
            }
            c.V0 = ((uint)3);
            if (c.V1 == c.V0)
            {
                c.A2 = ((uint)111);
                goto label_L3;
            }
            c.A2 = ((uint)111);
            goto label_L5;

            // Step 0 initializes the record. If the global byte is non-zero, it clears +86, sets
            // the step to 3 and sets the count to 4. If the byte is zero, it leaves the count at 0
            // and does not write the step here.
            label_L0:;
            c.A0 = ((uint)2149056512);
            c.A0 = (uint)(c.A0 + (int)((uint)2576));
            c.RA = ((uint)2149320276);
            InitializeEntity_no1(c, m);
            c.V0 = ((uint)2147745792);
            c.V0 = a.ReadU8((uint)(c.V0 - (int)((uint)16899)));
            if (c.V0 == 0)
            {
                c.V0 = ((uint)3);
                goto label_L4;
            }
            c.V0 = ((uint)3);
            c.S2 = ((uint)4);
            a.WriteU16((uint)(c.S1 + (int)((uint)86)), ((ushort)(0)));
            a.WriteU16((uint)(c.S1 + (int)((uint)44)), (ushort)c.V0);
            goto label_L4;
        }
        // Step 1 does nothing while the global byte is zero. Otherwise it advances the step to 2
        // and lowers +36 by 8 in the same update.
        c.V0 = ((uint)2147745792);
        c.V0 = a.ReadU8((uint)(c.V0 - (int)((uint)16899)));
        if (c.V0 == 0)
        {
            c.A2 = ((uint)111);
            goto label_L5;
        }
        c.A2 = ((uint)111);
        c.S4 = ((uint)2147942400);
        c.S4 = (uint)(c.S4 + (int)((uint)25304));
        c.A0 = c.S4;
        c.S3 = ((uint)2148007936);
        c.S3 = (uint)(c.S3 - (int)((uint)4136));
        c.A1 = c.S3;
        c.V1 = a.ReadU16((uint)(c.S1 + (int)((uint)44)));
        c.V0 = a.ReadU16((uint)(c.S1 + (int)((uint)36)));
        c.V1 = (uint)(c.V1 + (int)((uint)1));
        c.V0 = (uint)(c.V0 - (int)((uint)8));
        a.WriteU16((uint)(c.S1 + (int)((uint)36)), (ushort)c.V0);
        a.WriteU16((uint)(c.S1 + (int)((uint)44)), (ushort)c.V1);
        c.RA = ((uint)2149320384);
        // Two children of type 48 are requested. A failed allocation skips only that child, and
        // the second child is also moved 64 units lower on +6.
        AllocEntity_no1(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = ((uint)48);
        }
        else
        {
            c.A0 = ((uint)48);
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = ((uint)2149320408);
            CreateEntityFromEntity_no1(c, m);
        }
        c.A0 = c.S4;
        c.A1 = c.S3;
        c.RA = ((uint)2149320420);
        AllocEntity_no1(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = ((uint)48);
            goto label_L4;
        }
        c.A0 = ((uint)48);
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = ((uint)2149320444);
        CreateEntityFromEntity_no1(c, m);
        c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)6)));
        c.V0 = (uint)(c.V0 - (int)((uint)64));
        a.WriteU16((uint)(c.S0 + (int)((uint)6)), (ushort)c.V0);
        goto label_L4;

        // Step 2 animates with its own table. When AnimateEntity_no1 returns 0 in its low byte,
        // +86 is cleared, the step goes to 3 and the count becomes 4.
        label_L1:;
        c.A0 = ((uint)2149056512);
        c.A0 = (uint)(c.A0 + (int)((uint)6552));
        c.A1 = c.S1;
        c.RA = ((uint)2149320480);
        AnimateEntity_no1(c, m);
        c.V0 = c.V0 & 255;
        if (c.V0 != 0)
        {
            c.S2 = ((uint)4);
        }
        else
        {
            c.S2 = ((uint)4);
            c.V0 = a.ReadU16((uint)(c.S1 + (int)((uint)44)));
            a.WriteU16((uint)(c.S1 + (int)((uint)86)), ((ushort)(0)));
            c.V0 = (uint)(c.V0 + (int)((uint)1));
            a.WriteU16((uint)(c.S1 + (int)((uint)44)), (ushort)c.V0);
            goto label_L4;
        }
        // The count is frame byte +80 minus 2. The unsigned test zeroes it when the low byte is
        // 129 or more, which happens when the frame is below 2: frame 1 gives 255, which becomes
        // 0, while frame 5 gives 3.
        c.V0 = a.ReadU8((uint)(c.S1 + (int)((uint)80)));
        c.S2 = (uint)(c.V0 - (int)((uint)2));
        c.V0 = c.S2 & 255;
        c.V0 = (uint)(c.V0 < (int)129 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.S2 = ((uint)0);
        }
        // Children of types 48 and 49 are spawned only when the signed halfword at +82 is 0 and
        // the frame is at least 2. Both are placed with an extra 16 × count on +6; with count 3,
        // type 48 ends up at the parent's +6 (−48 + 48).
        c.V0 = (uint)(uint)(short)(a.ReadU16((uint)(c.S1 + (int)((uint)82))));
        if (c.V0 == 0)
        {
            c.V0 = a.ReadU16((uint)(c.S1 + (int)((uint)80)));
            c.V0 = (uint)(c.V0 < (int)2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S4 = ((uint)2147942400);
                c.S4 = (uint)(c.S4 + (int)((uint)25304));
                c.A0 = c.S4;
                c.S3 = ((uint)2148007936);
                c.S3 = (uint)(c.S3 - (int)((uint)4136));
                c.A1 = c.S3;
                c.RA = ((uint)2149320608);
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = ((uint)48);
                }
                else
                {
                    c.A0 = ((uint)48);
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = ((uint)2149320632);
                    CreateEntityFromEntity_no1(c, m);
                    c.V0 = c.S2 & 255;
                    c.V1 = a.ReadU16((uint)(c.S0 + (int)((uint)6)));
                    c.V0 = c.V0 << (int)((uint)4);
                    c.V1 = (uint)(c.V1 - (int)((uint)48));
                    c.V1 = (uint)(c.V1 + c.V0);
                    a.WriteU16((uint)(c.S0 + (int)((uint)6)), (ushort)c.V1);
                }
                c.A0 = c.S4;
                c.A1 = c.S3;
                c.RA = ((uint)2149320668);
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = ((uint)49);
                }
                else
                {
                    c.A0 = ((uint)49);
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = ((uint)2149320692);
                    CreateEntityFromEntity_no1(c, m);
                    c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)2)));
                    c.V1 = a.ReadU16((uint)(c.S0 + (int)((uint)6)));
                    c.V0 = (uint)(c.V0 + (int)((uint)7));
                    c.V1 = (uint)(c.V1 - (int)((uint)56));
                    a.WriteU16((uint)(c.S0 + (int)((uint)2)), (ushort)c.V0);
                    c.V0 = c.S2 & 255;
                    c.V0 = c.V0 << (int)((uint)4);
                    c.V1 = (uint)(c.V1 + c.V0);
                    a.WriteU16((uint)(c.S0 + (int)((uint)6)), (ushort)c.V1);
                }
            }
        }
        // The substate at +46 goes from 0 to 1 on one update. After that, state 1 runs the timed
        // spawns on each update, and any other value skips them.
        c.V1 = a.ReadU16((uint)(c.S1 + (int)((uint)46)));
        if (c.V1 == 0)
        {
            c.V0 = ((uint)1);
        }
        else
        {
            c.V0 = ((uint)1);
            if (c.V1 == c.V0)
            {
                c.A2 = ((uint)111);
                goto label_L2;
            }
            c.A2 = ((uint)111);
            goto label_L5;
        }
        c.V0 = a.ReadU16((uint)(c.S1 + (int)((uint)46)));
        c.V0 = (uint)(c.V0 + (int)((uint)1));
        a.WriteU16((uint)(c.S1 + (int)((uint)46)), (ushort)c.V0);
        goto label_L4;

        // A type 47 child is spawned on every eighth tick of the global counter. Its +6 is lowered
        // by 61. Its +2 is moved by 4 minus 8 × (r & 3), where r is the low bits of the
        // fixed-address call's result, so the offset is one of 4, -4, -12 or -20.
        label_L2:;
        c.V0 = ((uint)2147745792);
        c.V0 = a.ReadU32((uint)(c.V0 - (int)((uint)13928)));
        c.V0 = c.V0 & 7;
        if (c.V0 != 0)
        {
            c.V0 = ((uint)2863267840);
        }
        else
        {
            c.V0 = ((uint)2863267840);
            c.A0 = ((uint)2147942400);
            c.A0 = (uint)(c.A0 + (int)((uint)25304));
            c.A1 = ((uint)2148007936);
            c.A1 = (uint)(c.A1 - (int)((uint)4136));
            c.RA = ((uint)2149320828);
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = ((uint)47);
            }
            else
            {
                c.A0 = ((uint)47);
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = ((uint)2149320852);
                CreateEntityFromEntity_no1(c, m);
                c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)6)));
                c.V0 = (uint)(c.V0 - (int)((uint)61));
                a.WriteU16((uint)(c.S0 + (int)((uint)6)), (ushort)c.V0);
                c.RA = ((uint)2149320872);
                Dispatcher.Call(c, m, 2149325296);
                c.V0 = c.V0 & 3;
                c.V1 = a.ReadU16((uint)(c.S0 + (int)((uint)2)));
                c.V0 = c.V0 << (int)((uint)3);
                c.V1 = (uint)(c.V1 + (int)((uint)4));
                c.V1 = (uint)(c.V1 - c.V0);
                a.WriteU16((uint)(c.S0 + (int)((uint)2)), (ushort)c.V1);
            }
            c.V0 = ((uint)2863267840);
        }
        // The multiply by 0xAAAAAAAB keeps HI = floor(2n/3), and shifting right by 4 gives
        // floor(n/24). Multiplying back by 24 and comparing tests n % 24 == 0. For n = 48, HI is
        // 32, shifted gives 2, and 2 × 24 = 48, so a type 6 child is spawned with +48 = 16 and +2
        // lowered by 4.
        c.A0 = ((uint)2147745792);
        c.A0 = a.ReadU32((uint)(c.A0 - (int)((uint)13928)));
        c.V0 = c.V0 | (int)((uint)43691);
        ulong product = (ulong)c.A0 * (ulong)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.HI;
        c.V1 = c.V1 >> (int)((uint)4);
        c.V0 = c.V1 << (int)((uint)1);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = c.V0 << (int)((uint)3);
        if (c.A0 == c.V0)
        {
            c.A0 = ((uint)2147942400);
            c.A0 = (uint)(c.A0 + (int)((uint)25304));
            c.A1 = ((uint)2148007936);
            c.A1 = (uint)(c.A1 - (int)((uint)4136));
            c.RA = ((uint)2149320968);
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = ((uint)6);
            }
            else
            {
                c.A0 = ((uint)6);
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = ((uint)2149320992);
                CreateEntityFromEntity_no1(c, m);
                c.V0 = a.ReadU16((uint)(c.S0 + (int)((uint)2)));
                c.V1 = ((uint)16);
                a.WriteU16((uint)(c.S0 + (int)((uint)48)), (ushort)c.V1);
                c.V0 = (uint)(c.V0 - (int)((uint)4));
                a.WriteU16((uint)(c.S0 + (int)((uint)2)), (ushort)c.V0);
            }
        }
        // A type 2 child with +48 = 17 is spawned when the counter's low five bits are zero, that
        // is, every 32 ticks.
        c.V0 = ((uint)2147745792);
        c.V0 = a.ReadU32((uint)(c.V0 - (int)((uint)13928)));
        c.V0 = c.V0 & 31;
        if (c.V0 != 0)
        {
            c.A2 = ((uint)111);
            goto label_L5;
        }
        c.A2 = ((uint)111);
        c.A0 = ((uint)2147942400);
        c.A0 = (uint)(c.A0 + (int)((uint)25304));
        c.A1 = ((uint)2148007936);
        c.A1 = (uint)(c.A1 - (int)((uint)4136));
        c.RA = ((uint)2149321060);
        AllocEntity_no1(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = ((uint)2);
            goto label_L4;
        }
        c.A0 = ((uint)2);
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = ((uint)2149321084);
        CreateEntityFromEntity_no1(c, m);
        c.V0 = ((uint)17);
        a.WriteU16((uint)(c.S0 + (int)((uint)48)), (ushort)c.V0);
        goto label_L4;

        // Step 3 sets the count to 4 when the global byte is non-zero and to 0 otherwise, each
        // update.
        label_L3:;
        c.V0 = ((uint)2147745792);
        c.V0 = a.ReadU8((uint)(c.V0 - (int)((uint)16899)));
        c.V0 = (uint)((uint)(uint)0 < (uint)c.V0 ? 1 : 0);
        c.S2 = c.V0 << (int)((uint)2);

        label_L4:;
        c.A2 = ((uint)111);

        label_L5:;
        // Four halfwords from the table at base+6536 go to buffer indices 111, 127, 143 and 159
        // (byte offsets 222 to 318). The buffer address is read again from the global pointer on
        // each pass.
        c.A1 = ((uint)0);
        c.A3 = ((uint)2149056512);
        c.A3 = (uint)(c.A3 + (int)((uint)6536));

        __loop_0_:
        Interrupts.Poll(c, m);
        c.V1 = c.A2 << (int)((uint)1);
        c.A2 = (uint)(c.A2 + (int)((uint)16));
        c.A0 = a.ReadU16((uint)(c.A3 + (int)((uint)0)));
        c.A3 = (uint)(c.A3 + (int)((uint)2));
        c.V0 = ((uint)2147942400);
        c.V0 = a.ReadU32((uint)(c.V0 + (int)((uint)12420)));
        c.A1 = (uint)(c.A1 + (int)((uint)1));
        c.V1 = (uint)(c.V1 + c.V0);
        c.V0 = (uint)((int)c.A1 < (int)((uint)4) ? 1U : 0U);
        if (c.V0 != 0)
        {
            a.WriteU16((uint)(c.V1 + (int)((uint)0)), (ushort)c.A0);
            goto __loop_0_;
        }
        a.WriteU16((uint)(c.V1 + (int)((uint)0)), (ushort)c.A0);
        c.A2 = ((uint)111);
        // The second loop starts again at index 111 with 16-step spacing. It copies count entries
        // from the table at base+6544, overwriting the first loop's entries for as many steps as
        // the count allows. A count of 0 skips it.
        c.T0 = c.S2 & 255;
        if ((int)c.T0 <= 0)
        {
            c.A1 = ((uint)0);
        }
        else
        {
            c.A1 = ((uint)0);
            c.A3 = ((uint)2149056512);
            c.A3 = (uint)(c.A3 + (int)((uint)6544));

            __loop_1_:
            Interrupts.Poll(c, m);
            c.V1 = c.A2 << (int)((uint)1);
            c.A2 = (uint)(c.A2 + (int)((uint)16));
            c.A0 = a.ReadU16((uint)(c.A3 + (int)((uint)0)));
            c.A3 = (uint)(c.A3 + (int)((uint)2));
            c.V0 = ((uint)2147942400);
            c.V0 = a.ReadU32((uint)(c.V0 + (int)((uint)12420)));
            c.A1 = (uint)(c.A1 + (int)((uint)1));
            c.V1 = (uint)(c.V1 + c.V0);
            c.V0 = (uint)((int)c.A1 < (int)((uint)c.S2 & 255) ? 1U : 0U);
            if (c.V0 != 0)
            {
                a.WriteU16((uint)(c.V1 + (int)((uint)0)), (ushort)c.A0);
                goto __loop_1_;
            }
            a.WriteU16((uint)(c.V1 + (int)((uint)0)), (ushort)c.A0);
        }
        c.RA = a.ReadU32((uint)(c.SP + (int)((uint)44)));
        c.S4 = a.ReadU32((uint)(c.SP + (int)((uint)40)));
        c.S3 = a.ReadU32((uint)(c.SP + (int)((uint)36)));
        c.S2 = a.ReadU32((uint)(c.SP + (int)((uint)32)));
        c.S1 = a.ReadU32((uint)(c.SP + (int)((uint)28)));
        c.S0 = a.ReadU32((uint)(c.SP + (int)((uint)24)));
        c.SP = (uint)(c.SP + (int)((uint)48));
    }

    /// <summary>
    /// Step 0 initializes the record and clears +86. It then either fills the block right away from
    /// one table and sets step 3 (global byte non-zero), or sets step 2 (byte zero). Step 1 fills
    /// from that same table, and step 2 fills from a second table; both then set step 3. Step 3 and
    /// higher do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C0A40(CpuContext c, IMemory m)
    {
        PSMemory a = ((PSMemory)m);
        c.SP = (uint)(c.SP -24);
        a.WriteU32((uint)(c.SP + (int)((uint)16)), c.S0);
        c.S0 = c.A0;
        a.WriteU32((uint)(c.SP + (int)((uint)20)), c.RA);
        c.V1 = a.ReadU16((uint)(c.S0 + (int)((uint)44)));
        c.V0 = ((uint)1);
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < (int)2 ? 1U : 0U;
        }
        else
        {
            c.V0 = (int)c.V1 < (int)2 ? 1U : 0U;
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto label_L3;
                }
            }
            else
            {
                c.V0 = ((uint)2);
                if (c.V1 == c.V0)
                {
                    c.A3 = ((uint)5616);
                    goto label_L1;
                }
                c.A3 = ((uint)5616);
                goto label_L3;
            }
            c.A0 = ((uint)2149056512);
            c.A0 = (uint)(c.A0 + (int)((uint)2576));
            c.RA = ((uint)2149321372);
            InitializeEntity_no1(c, m);
            a.WriteU16((uint)(c.S0 + (int)((uint)86)), ((ushort)(0)));
            c.V0 = ((uint)2147745792);
            c.V0 = a.ReadU8((uint)(c.V0 - (int)((uint)16899)));
            if (c.V0 != 0)
            {
                c.A3 = ((uint)5616);
                goto label_L0;
            }
            c.A3 = ((uint)5616);
            c.V0 = ((uint)2);
            goto label_L2;
        }
        c.A3 = ((uint)5616);

        // The nested loops copy 24 consecutive halfwords, read in order with A2 counting 0 to 23.
        // They go to 6 rows of 4 buffer entries, with rows 48 entries apart starting at 5616. For
        // example, row 1, column 2 lands at index 5666 and takes source entry 6.
        label_L0:;
        c.A2 = ((uint)0);
        c.T0 = ((uint)0);
        c.T1 = ((uint)2149056512);
        c.T1 = (uint)(c.T1 + (int)((uint)6612));

        __loop_0_:
        Interrupts.Poll(c, m);
        c.A1 = ((uint)0);

        __loop_1_:
        Interrupts.Poll(c, m);
        c.V0 = c.A2 & 255;
        c.V1 = (uint)(c.A3 + c.A1);
        c.A1 = (uint)(c.A1 + (int)((uint)1));
        c.V1 = c.V1 << (int)((uint)1);
        c.V0 = c.V0 << (int)((uint)1);
        c.V0 = (uint)(c.V0 + c.T1);
        c.A0 = ((uint)2147942400);
        c.A0 = a.ReadU32((uint)(c.A0 + (int)((uint)12420)));
        c.V0 = a.ReadU16((uint)(c.V0 + (int)((uint)0)));
        c.V1 = (uint)(c.V1 + c.A0);
        a.WriteU16((uint)(c.V1 + (int)((uint)0)), (ushort)c.V0);
        c.V0 = (uint)((int)c.A1 < (int)((uint)4) ? 1U : 0U);
        if (c.V0 != 0)
        {
            c.A2 = (uint)(c.A2 + (int)((uint)1));
            goto __loop_1_;
        }
        c.A2 = (uint)(c.A2 + (int)((uint)1));
        c.T0 = (uint)(c.T0 + (int)((uint)1));
        c.V0 = (uint)((int)c.T0 < (int)((uint)6) ? 1U : 0U);
        if (c.V0 != 0)
        {
            c.A3 = (uint)(c.A3 + (int)((uint)48));
            goto __loop_0_;
        }
        c.A3 = (uint)(c.A3 + (int)((uint)48));
        c.V0 = ((uint)3);
        goto label_L2;

        // This is the same 6 by 4 copy, with the source table at base+6564. A3 was reset to 5616
        // before the jump.
        label_L1:;
        c.A2 = ((uint)0);
        c.T0 = ((uint)0);
        c.T1 = ((uint)2149056512);
        c.T1 = (uint)(c.T1 + (int)((uint)6564));

        __loop_11_:
        Interrupts.Poll(c, m);
        c.A1 = ((uint)0);

        __loop_12_:
        Interrupts.Poll(c, m);
        c.V0 = c.A2 & 255;
        c.V1 = (uint)(c.A3 + c.A1);
        c.A1 = (uint)(c.A1 + (int)((uint)1));
        c.V1 = c.V1 << (int)((uint)1);
        c.V0 = c.V0 << (int)((uint)1);
        c.V0 = (uint)(c.V0 + c.T1);
        c.A0 = ((uint)2147942400);
        c.A0 = a.ReadU32((uint)(c.A0 + (int)((uint)12420)));
        c.V0 = a.ReadU16((uint)(c.V0 + (int)((uint)0)));
        c.V1 = (uint)(c.V1 + c.A0);
        a.WriteU16((uint)(c.V1 + (int)((uint)0)), (ushort)c.V0);
        c.V0 = (uint)((int)c.A1 < (int)((uint)4) ? 1U : 0U);
        if (c.V0 != 0)
        {
            c.A2 = (uint)(c.A2 + (int)((uint)1));
            goto __loop_12_;
        }
        c.A2 = (uint)(c.A2 + (int)((uint)1));
        c.T0 = (uint)(c.T0 + (int)((uint)1));
        c.V0 = (uint)((int)c.T0 < (int)((uint)6) ? 1U : 0U);
        if (c.V0 != 0)
        {
            c.A3 = (uint)(c.A3 + (int)((uint)48));
            goto __loop_11_;
        }
        c.A3 = (uint)(c.A3 + (int)((uint)48));
        c.V0 = ((uint)3);

        // This single store writes the new step, 2 or 3, for every path that changes it.
        label_L2:;
        a.WriteU16((uint)(c.S0 + (int)((uint)44)), (ushort)c.V0);

        label_L3:;
        c.RA = a.ReadU32((uint)(c.SP + (int)((uint)20)));
        c.S0 = a.ReadU32((uint)(c.SP + (int)((uint)16)));
        c.SP = (uint)(c.SP + (int)((uint)24));
    }
}
