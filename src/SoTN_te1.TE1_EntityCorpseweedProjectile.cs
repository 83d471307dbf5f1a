/*
 * Runs a projectile entity's per-call state machine and projects a centred rectangle through the
 * GTE into a record's four coordinate slots. The entity method reads its state at +44: state 0
 * sets a speed and claims a 52-byte record from a table, state 1 animates and moves the entity,
 * and state 2 reshapes that record until its animation returns zero and the entity is destroyed.
 * The record pointer stored at +124 in state 0 is what state 2 edits, so state 0 must run before
 * state 2. Every surviving path ends at a shared tail that copies four fields from a byte table
 * chosen by the s16 at +86. The helper reads a parameter block through its record's first word and
 * builds rotation, translation and optional scale matrices from it. It loads them into the GTE and
 * writes the four projected corners back into the record.
 */
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_EntityCorpseweedProjectile(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // Register values live in c and memory in a. S0–S2 and RA are saved in a 72-byte stack
        // frame here and restored at L8, because each call below overwrites RA and the callees may
        // change the argument and V registers.
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        c.SP -= 72u;
        a.WriteU32(c.SP + 60u, c.S1);
        // S1 holds the entity pointer for the whole method; unqualified offsets below are relative
        // to it.
        c.S1 = c.A0;
        a.WriteU32(c.SP + 68u, c.RA);
        a.WriteU32(c.SP + 64u, c.S2);
        a.WriteU32(c.SP + 56u, c.S0);
        // A nonzero byte at +72 with bit 7 clear sets flag 0x100 at +52, which the next check
        // turns into spawn-and-destroy on this same call; for example 0x05 sets it and 0x85 does
        // not.
        c.V0 = a.ReadU8(c.S1 + 72u);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU8(c.S1 + 72u);
            c.V0 &= 128u;
            if (c.V0 == 0u)
            {
                c.V0 = a.ReadU32(c.S1 + 52u);
                c.V0 |= 256u;
                a.WriteU32(c.S1 + 52u, c.V0);
            }
        }

        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V0 &= 256u;
        if (c.V0 == 0u)
        {
            // S2 is the constant 1 on both paths and is compared against the state and later the
            // substep.
            c.S2 = 1u;
        }
        else
        {
            c.S2 = 1u;
            // A0 and A1 are the two bounds handed to TE1_AllocEntity. A zero return skips the
            // spawn, but the entity still reaches L2 and is destroyed.
            c.A0 = 2148007936u;
            c.A0 -= 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149428796u;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
                goto L2;
            }
            else
            {
                // The new entity is built from this one with argument 2 and its u16 at +48 is
                // cleared; afterwards this entity is destroyed at L2.
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149428820u;
                TE1_CreateEntityFromEntity(c, m);
                a.WriteU16(c.S0 + 48u, (ushort)0);
                goto L2;
            }
        }

        // The state is read as a u16, so the signed less-than-2 test passes only for 0 and 1.
        // State 1 falls to the animation block after this if, state 0 reaches initialisation,
        // state 2 jumps to L1, and any other value goes straight to L7.
        c.S0 = a.ReadU16(c.S1 + 44u);
        if (c.S0 == c.S2)
        {
            c.V0 = ((int)c.S0 < 2) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.S0 < 2) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.S0 != 0u)
                {
                    goto L7;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.S0 != c.V0)
                {
                    goto L7;
                }

                goto L1;
            }

            c.A0 = 2149056512u;
            c.A0 += 3164u;
            c.RA = 2149428904u;
            TE1_InitializeEntity(c, m);
            c.RA = 2149428912u;
            // The fixed-address call's result becomes a speed. Values 97 or above are clamped to
            // 96; the compare is signed, so negative results are not clamped.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333476u);
            c.V1 = c.V0;
            c.V0 = ((int)c.V1 < 97) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V1 = 96u;
            }

            // The u16 at +20 picks the sign: zero keeps the speed positive and nonzero negates it.
            // The value is then shifted left by 11 into the word at +8; for example 40 gives
            // 81920, or −81920.
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 == 0u)
            {
                c.V0 = 0u - c.V1;
            }
            else
            {
                c.V0 = 0u - c.V1;
                c.V0 <<= 11;
                goto L0;
            }

            c.V0 = c.V1 << 11;
            L0: ;
            a.WriteU32(c.S1 + 8u, c.V0);
            // The table function is called with 4 and 2, and its low 16 bits, sign-extended, form
            // an index. An index of −1 sends the entity to L2 to be destroyed.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14668u);
            c.A1 = 2u;
            c.RA = 2149428988u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L2;
            }
            else
            {
                // Index × 52 is computed as ((i·2 + i)·4 + i)·4; for i = 3 this gives 9, 36, 39
                // and then 156. A3 becomes the record's address, the index goes to +100, the
                // pointer goes to +124 for state 2, and bit 0x800000 is set in +52.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 27292u;
                c.A3 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                a.WriteU32(c.S1 + 100u, c.A0);
                a.WriteU32(c.S1 + 124u, c.A3);
                c.V0 |= c.V1;
                a.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = 19u;
                a.WriteU16(c.A3 + 26u, (ushort)c.V0);
                c.V0 = 575u;
                a.WriteU16(c.A3 + 14u, (ushort)c.V0);
                c.V0 = 64u;
                a.WriteU8(c.A3 + 6u, (byte)c.V0);
                a.WriteU8(c.A3 + 5u, (byte)c.V0);
                a.WriteU8(c.A3 + 4u, (byte)c.V0);
                // The word at +4 is read only after the byte writes, so its three copies at +16,
                // +28 and +40 carry the new 64s, plus whatever byte +7 held. Bytes +12, +13, +25
                // and +36 get 64, and bytes +24, +37, +48 and +49 get 128.
                c.A0 = a.ReadU32(c.A3 + 4u);
                c.A1 = a.ReadU32(c.A3 + 4u);
                c.A2 = a.ReadU32(c.A3 + 4u);
                c.V1 = 128u;
                a.WriteU8(c.A3 + 36u, (byte)c.V0);
                a.WriteU8(c.A3 + 12u, (byte)c.V0);
                a.WriteU8(c.A3 + 48u, (byte)c.V1);
                a.WriteU8(c.A3 + 24u, (byte)c.V1);
                a.WriteU8(c.A3 + 25u, (byte)c.V0);
                a.WriteU8(c.A3 + 13u, (byte)c.V0);
                a.WriteU8(c.A3 + 49u, (byte)c.V1);
                a.WriteU8(c.A3 + 37u, (byte)c.V1);
                a.WriteU32(c.A3 + 16u, c.A0);
                a.WriteU32(c.A3 + 28u, c.A1);
                a.WriteU32(c.A3 + 40u, c.A2);
                // +50 gets 10 and +38 gets the entity's u16 at +36 minus 1. Nothing in this method
                // writes the state at +44.
                c.V0 = a.ReadU16(c.S1 + 36u);
                c.V1 = 10u;
                a.WriteU16(c.A3 + 50u, (ushort)c.V1);
                c.V0 -= 1u;
                a.WriteU16(c.A3 + 38u, (ushort)c.V0);
                goto L7;
            }
        }

        // In state 1 the entity animates with the table at base+12288, then func_801C3A98 runs.
        // Each call then adds 8192 to the word at +12.
        c.A0 = 2149056512u;
        c.A0 += 12288u;
        c.A1 = c.S1;
        c.RA = 2149429192u;
        TE1_AnimateEntity(c, m);
        c.RA = 2149429200u;
        func_801C3A98(c, m);
        // The table function is called with the s16 at +2, the s16 at +6 plus 1, an output buffer
        // at SP+16, and 0. Bit 0 of the buffer's first word decides whether the rest runs this
        // call.
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
        c.V0 = a.ReadU32(c.S1 + 12u);
        c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
        c.V0 += 8192u;
        a.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14664u);
        c.A1 += 1u;
        c.RA = 2149429248u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16u);
        c.V0 &= 1u;
        if (c.V0 == 0u)
        {
            goto L7;
        }

        // When bit 0 is set, another table function is called with 1646. The u16 at SP+40, 24
        // bytes into the output buffer, is added to +6, then the fixed-address routine runs with
        // 2.
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14632u);
        c.A0 = 1646u;
        c.RA = 2149429288u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU16(c.S1 + 6u);
        c.V1 = a.ReadU16(c.SP + 40u);
        c.A0 = 2u;
        c.V0 += c.V1;
        a.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.RA = 2149429312u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440u);
        goto L7;
        // In state 2 the entity animates with the table at base+12296. A zero result falls into L2
        // and destroys the entity; otherwise L3 edits the record.
        L1: ;
        c.A0 = 2149056512u;
        c.A0 += 12296u;
        c.A1 = c.S1;
        c.RA = 2149429336u;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0u)
        {
            goto L3;
        }

        // The destroy exit skips the L7 table copy and jumps straight to the register restore.
        L2: ;
        c.A0 = c.S1;
        c.RA = 2149429352u;
        TE1_DestroyEntity(c, m);
        goto L8;
        L3: ;
        // V1 is the substep at +46 and A3 is the record pointer from +124. Substep 1 falls to the
        // block after this if and substep 0 sets up the record. Substep 2 matches S0, which still
        // holds the state (2 on this path), and takes L5; any other value goes to L7.
        c.V1 = a.ReadU16(c.S1 + 46u);
        c.A3 = a.ReadU32(c.S1 + 124u);
        if (c.V1 == c.S2)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L7;
                }
            }
            else
            {
                if (c.V1 == c.S0)
                {
                    c.A0 = c.A3;
                    goto L5;
                }

                c.A0 = c.A3;
                goto L7;
            }

            // Substep 0 places four coordinate pairs 12 bytes apart, at +8/+10, +20/+22, +32/+34
            // and +44/+46. Their second halves get the entity's +6 minus 4, +6 minus 32, +6 and
            // +6, and +50 gets 55.
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V0 -= 4u;
            a.WriteU16(c.A3 + 10u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V0 -= 32u;
            a.WriteU16(c.A3 + 22u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S1 + 6u);
            c.V0 = 55u;
            a.WriteU16(c.A3 + 50u, (ushort)c.V0);
            a.WriteU16(c.A3 + 46u, (ushort)c.V1);
            a.WriteU16(c.A3 + 34u, (ushort)c.V1);
            // A zero u16 at +20 sets substep 1 and puts +2 plus 32 at record +20 and +44. A
            // nonzero value sets substep 2 and uses +2 minus 32. For example, +2 = 100 gives 132
            // or 68, with 100 at +8 and +32.
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 == 0u)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                c.V1 = a.ReadU16(c.S1 + 2u);
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                a.WriteU16(c.A3 + 32u, (ushort)c.V1);
                a.WriteU16(c.A3 + 8u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S1 + 2u);
                c.V0 -= 32u;
                goto L4;
            }

            c.V1 = a.ReadU16(c.S1 + 2u);
            c.V0 = 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            a.WriteU16(c.A3 + 32u, (ushort)c.V1);
            a.WriteU16(c.A3 + 8u, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S1 + 2u);
            c.V0 += 32u;
            L4: ;
            a.WriteU16(c.A3 + 44u, (ushort)c.V0);
            a.WriteU16(c.A3 + 20u, (ushort)c.V0);
            goto L7;
        }

        // Substep 1 shifts the record each call by +1 at +8, +8 at +20, −1 at +32 and +6 at +44.
        // L5 applies the opposite deltas for substep 2, and both branches join at L6.
        c.A0 = c.A3;
        c.A1 = 7u;
        c.V0 = a.ReadU16(c.A0 + 8u);
        c.V1 = a.ReadU16(c.A0 + 20u);
        c.V0 += 1u;
        a.WriteU16(c.A0 + 8u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A0 + 32u);
        c.V1 += 8u;
        a.WriteU16(c.A0 + 20u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.A0 + 44u);
        c.V0 -= 1u;
        a.WriteU16(c.A0 + 32u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A0 + 10u);
        c.V1 += 6u;
        goto L6;
        L5: ;
        c.A1 = 7u;
        c.V0 = a.ReadU16(c.A0 + 8u);
        c.V1 = a.ReadU16(c.A0 + 20u);
        c.V0 -= 1u;
        a.WriteU16(c.A0 + 8u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A0 + 32u);
        c.V1 -= 8u;
        a.WriteU16(c.A0 + 20u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.A0 + 44u);
        c.V0 += 1u;
        a.WriteU16(c.A0 + 32u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A0 + 10u);
        c.V1 -= 6u;
        // Both substeps then apply −3 at +10, −10 at +22, +1 at +34 and −1 at +46, and call
        // TE1_PrimDecreaseBrightness with the record and 7. None of this changes the substep; the
        // entity ends when the state-2 animation returns zero.
        L6: ;
        a.WriteU16(c.A0 + 44u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.A0 + 22u);
        c.V0 -= 3u;
        a.WriteU16(c.A0 + 10u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A0 + 34u);
        c.V1 -= 10u;
        a.WriteU16(c.A0 + 22u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.A0 + 46u);
        c.V0 += 1u;
        c.V1 -= 1u;
        a.WriteU16(c.A0 + 34u, (ushort)c.V0);
        a.WriteU16(c.A0 + 46u, (ushort)c.V1);
        c.RA = 2149429720u;
        TE1_PrimDecreaseBrightness(c, m);
        L7: ;
        // The s16 at +86 selects a byte at base+12368, and that byte × 4 selects a 4-byte row at
        // base+12324; a byte of 3 picks the row 12 bytes in. The row's first two bytes are
        // sign-extended into +16 and +18, and its last two are copied to +70 and +71.
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 86u);
        c.At = 2149056512u;
        c.At += c.V0;
        c.V0 = a.ReadU8(c.At + 12368u);
        c.V1 = 2149056512u;
        c.V1 += 12324u;
        c.V0 <<= 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = a.ReadU8(c.V1);
        c.V1 += 1u;
        c.V0 <<= 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S1 + 16u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        c.V1 += 1u;
        c.V0 <<= 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S1 + 18u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        a.WriteU8(c.S1 + 70u, (byte)c.V0);
        c.V0 = a.ReadU8(c.V1 + 1u);
        a.WriteU8(c.S1 + 71u, (byte)c.V0);
        L8: ;
        // The saved registers are restored in the frame order used on entry, then the 72 bytes are
        // released.
        c.RA = a.ReadU32(c.SP + 68u);
        c.S2 = a.ReadU32(c.SP + 64u);
        c.S1 = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP += 72u;
        return;
    }
    /// <summary>
    /// The record's first word points at a parameter block, called P below. The helper turns P's
    /// angles, depth, offset and size into GTE state and projects four corners into the record.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_UnkPrimHelper(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // S0 keeps the record pointer across all library calls; a 144-byte frame holds the saved
        // registers, the matrix and the vectors.
        c.SP -= 144u;
        a.WriteU32(c.SP + 128u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 140u, c.RA);
        a.WriteU32(c.SP + 136u, c.S2);
        a.WriteU32(c.SP + 132u, c.S1);
        // The paired left and right word loads and stores copy 8 bytes of constant data to SP+120
        // regardless of alignment. That copy is the angle vector RotMatrix reads.
        c.A1 = 2149318656u;
        c.A1 -= 4496u;
        c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = a.ReadWordRight(c.V0, c.A1);
        c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = a.ReadWordRight(c.V1, c.A1 + 4u);
        a.WriteWordLeft(c.SP + 123u, c.V0);
        a.WriteWordRight(c.SP + 120u, c.V0);
        a.WriteWordLeft(c.SP + 127u, c.V1);
        a.WriteWordRight(c.SP + 124u, c.V1);
        // Bit 8 of byte +43 advances P's position. P+20 (high half) and P+22 (low half) are joined
        // at SP+16, the word at P+12 is added, and the halves are written back; for example 5 and
        // 0x8000 plus 0x8000 become 6 and 0. The word at P+8 gets P+16 added directly.
        c.V0 = a.ReadU8(c.S0 + 43u);
        c.V0 &= 8u;
        if (c.V0 == 0u)
        {
            c.A1 = c.SP + 120u;
        }
        else
        {
            c.A1 = c.SP + 120u;
            c.V0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.V0 + 20u);
            a.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.V0 + 22u);
            a.WriteU16(c.SP + 16u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V1 = a.ReadU32(c.V1 + 12u);
            c.V0 += c.V1;
            a.WriteU32(c.SP + 16u, c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.SP + 18u);
            a.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.SP + 16u);
            a.WriteU16(c.V1 + 22u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU32(c.V1 + 8u);
            c.A0 = a.ReadU32(c.V1 + 16u);
            c.V0 += c.A0;
            a.WriteU32(c.V1 + 8u, c.V0);
        }

        // Byte P+42 becomes a grey level. (v<<8)|v fills two bytes and the byte write fills the
        // third in each 12-byte group at +4, +16, +28 and +40; for example 0x50 gives 0x50, 0x50,
        // 0x50.
        c.V0 = a.ReadU32(c.S0);
        c.A0 = c.A1;
        c.V1 = a.ReadU8(c.V0 + 42u);
        c.S1 = c.SP + 88u;
        c.V0 = c.V1 << 8;
        c.V0 |= c.V1;
        a.WriteU16(c.S0 + 40u, (ushort)c.V0);
        a.WriteU16(c.S0 + 28u, (ushort)c.V0);
        a.WriteU16(c.S0 + 16u, (ushort)c.V0);
        a.WriteU16(c.S0 + 4u, (ushort)c.V0);
        a.WriteU8(c.S0 + 42u, (byte)c.V1);
        a.WriteU8(c.S0 + 30u, (byte)c.V1);
        a.WriteU8(c.S0 + 18u, (byte)c.V1);
        a.WriteU8(c.S0 + 6u, (byte)c.V1);
        // The vector at SP+40 becomes (0, 0, 1024 − s16 P+24) and serves as the translation after
        // the rotation is built.
        a.WriteU32(c.SP + 40u, 0u);
        a.WriteU32(c.SP + 44u, 0u);
        c.V0 = a.ReadU32(c.S0);
        c.A1 = c.S1;
        c.V1 = (uint)(short)a.ReadU16(c.V0 + 24u);
        c.V0 = 1024u;
        c.V0 -= c.V1;
        a.WriteU32(c.SP + 48u, c.V0);
        // RotMatrix fills the matrix at SP+88 (S1) from the angles at SP+120.
        c.RA = 2149430144u;
        SoTN_main.RotMatrix(c, m);
        c.V0 = a.ReadU8(c.S0 + 43u);
        c.V0 &= 32u;
        // Bit 32 of +43 adds X and Y rotations from the sign-extended P+44 and P+46; the Z
        // rotation from P+26 below runs in every case.
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU32(c.S0);
            c.A0 = a.ReadU16(c.V0 + 44u);
            c.A1 = c.S1;
            a.WriteU16(c.SP + 32u, (ushort)c.A0);
            c.V0 = a.ReadU32(c.S0);
            c.A0 <<= 16;
            c.V0 = a.ReadU16(c.V0 + 46u);
            c.A0 = (uint)((int)c.A0 >> 16);
            a.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.RA = 2149430208u;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)a.ReadU16(c.SP + 34u);
            c.A1 = c.S1;
            c.RA = 2149430220u;
            SoTN_main.RotMatrixY(c, m);
        }

        c.V0 = a.ReadU32(c.S0);
        c.V0 = a.ReadU16(c.V0 + 26u);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        a.WriteU16(c.SP + 36u, (ushort)c.V0);
        c.RA = 2149430252u;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = c.SP + 40u;
        c.A1 = c.S2;
        c.RA = 2149430268u;
        SoTN_main.TransMatrix(c, m);
        // Bit 16 of +43 reuses SP+40 as a scale vector (s16 P+32, s16 P+34, 4096) after
        // TransMatrix has already read it. 4096 is 1.0 in the library's 4.12 fixed point, so the
        // third axis keeps its scale.
        c.V0 = a.ReadU8(c.S0 + 43u);
        c.V0 &= 16u;
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = a.ReadU32(c.S0);
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 32u);
            a.WriteU32(c.SP + 40u, c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)a.ReadU16(c.V0 + 34u);
            c.V0 = 4096u;
            a.WriteU32(c.SP + 48u, c.V0);
            a.WriteU32(c.SP + 44u, c.V1);
            c.RA = 2149430336u;
            SoTN_main.ScaleMatrix(c, m);
        }

        // The matrix, a projection distance of 1024 and the screen offset (s16 P+20, s16 P+10) are
        // loaded into the GTE. All of this must happen before the Rtps calls below, which use that
        // state.
        c.A0 = c.S1;
        c.RA = 2149430344u;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 2149430352u;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 1024u;
        c.RA = 2149430360u;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = a.ReadU32(c.S0);
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 20u);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 10u);
        c.RA = 2149430384u;
        SoTN_main.SetGeomOffset(c, m);
        // The four corners of a rectangle centred on the origin are built at SP+56, +64, +72 and
        // +80 as x, y and a zero z, with w = s16 P+28 and h = s16 P+30. Their order is (−w/2,
        // −h/2), (w/2, −h/2), (−w/2, h/2), (w/2, h/2). Adding the sign bit before the arithmetic
        // shift halves toward zero, so w = 5 gives −5, then −4, then −2, not −3.
        c.V0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 28u);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.SP + 56u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 30u);
        a.WriteU16(c.SP + 60u, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.SP + 58u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        c.V0 = a.ReadU16(c.V0 + 28u);
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.SP + 64u, (ushort)c.V1);
        c.V0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 30u);
        a.WriteU16(c.SP + 68u, (ushort)0);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.SP + 66u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 28u);
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.SP + 72u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        c.V1 = a.ReadU16(c.V0 + 30u);
        a.WriteU16(c.SP + 76u, (ushort)0);
        c.V1 <<= 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.SP + 74u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0);
        c.V0 = a.ReadU16(c.V0 + 28u);
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.SP + 80u, (ushort)c.V1);
        c.V0 = a.ReadU32(c.S0);
        c.V1 = a.ReadU16(c.V0 + 30u);
        a.WriteU16(c.SP + 84u, (ushort)0);
        c.V1 <<= 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.SP + 82u, (ushort)c.V0);
        // Each corner is written to VXY0 (register 0) and VZ0 (register 1) and transformed by
        // Rtps. The screen position read from SXY2 (register 14) is stored at record +8, +20, +32
        // and +44, in that order.
        c.V0 = c.SP + 56u;
        uint gteWriteVXY0_v0_56;
        gteWriteVXY0_v0_56 = a.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, gteWriteVXY0_v0_56);
        uint gteWriteVZ0_v0_60;
        gteWriteVZ0_v0_60 = a.ReadU32(c.V0 + 4u);
        ZalriVel.Runtime.Gte.Write(1, gteWriteVZ0_v0_60);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 8u;
        uint gteReadSXY2_v0_8;
        gteReadSXY2_v0_8 = ZalriVel.Runtime.Gte.Read(14);
        a.WriteU32(c.V0, gteReadSXY2_v0_8);
        c.V0 = c.SP + 64u;
        uint gteWriteVXY0_v0_64;
        gteWriteVXY0_v0_64 = a.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, gteWriteVXY0_v0_64);
        uint gteWriteVZ0_v0_68;
        gteWriteVZ0_v0_68 = a.ReadU32(c.V0 + 4u);
        ZalriVel.Runtime.Gte.Write(1, gteWriteVZ0_v0_68);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 20u;
        uint gteReadSXY2_v0_20;
        gteReadSXY2_v0_20 = ZalriVel.Runtime.Gte.Read(14);
        a.WriteU32(c.V0, gteReadSXY2_v0_20);
        c.V0 = c.SP + 72u;
        uint gteWriteVXY0_v0_72;
        gteWriteVXY0_v0_72 = a.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, gteWriteVXY0_v0_72);
        uint gteWriteVZ0_v0_76;
        gteWriteVZ0_v0_76 = a.ReadU32(c.V0 + 4u);
        ZalriVel.Runtime.Gte.Write(1, gteWriteVZ0_v0_76);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 32u;
        uint gteReadSXY2_v0_32;
        gteReadSXY2_v0_32 = ZalriVel.Runtime.Gte.Read(14);
        a.WriteU32(c.V0, gteReadSXY2_v0_32);
        c.V0 = c.SP + 80u;
        uint gteWriteVXY0_v0_80;
        gteWriteVXY0_v0_80 = a.ReadU32(c.V0);
        ZalriVel.Runtime.Gte.Write(0, gteWriteVXY0_v0_80);
        uint gteWriteVZ0_v0_84;
        gteWriteVZ0_v0_84 = a.ReadU32(c.V0 + 4u);
        ZalriVel.Runtime.Gte.Write(1, gteWriteVZ0_v0_84);
        ZalriVel.Runtime.Gte.Rtps(12, false);
        c.V0 = c.S0 + 44u;
        uint gteReadSXY2_v0_44;
        gteReadSXY2_v0_44 = ZalriVel.Runtime.Gte.Read(14);
        a.WriteU32(c.V0, gteReadSXY2_v0_44);
        c.RA = a.ReadU32(c.SP + 140u);
        c.S2 = a.ReadU32(c.SP + 136u);
        c.S1 = a.ReadU32(c.SP + 132u);
        c.S0 = a.ReadU32(c.SP + 128u);
        c.SP += 144u;
        return;
    }
    }
}
